/*
 * Base for effects that keep themselves in a shared static list from start until destroy. Each one
 * provides GoOn for callers to advance it.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class RoundEffect : HeroEffect
{
    public static List<RoundEffect> allEffects = new List<RoundEffect>();

    protected override void _Start()
    {
        base._Start();
        allEffects.Add(this);
    }

    public abstract void GoOn();

    protected override void _Destroy()
    {
        allEffects.Remove(this);
        base._Destroy();
    }
}
