/*
 * When the passive spawns, adds an OnPreDieDoAction bound to the hero's action in the skill slot
 * named by the layout.
 */
using UnityEngine;

public class SpawnOnPreDieDoAction : SpawnPassiveAbility
{
    protected override void _Spawned()
    {
        var effect = matchObject.AddComponent<OnPreDieDoAction>();
        effect.action = mHero.actions.Find(a => (int)a.skillPos == layout.GetEnum("action"));
    }
}
