/// <summary>Marks a summon: it dies after its duration, or with its actor when destroyWhenActorDie.</summary>
public class Summoned : HeroEffect
{
    /// <summary>
    /// Seconds of match time before the summon dies. Zero or less starts no timer, so the summon
    /// then dies only with its actor or by other means.
    /// </summary>
    public float duration;
    public bool destroyWhenActorDie;
    public Hero actor;
    Hero _owner;

    protected override void _Start()
    {
        _owner = mHero;
        // WaitForSuperAction calls _End only if this effect still exists once the span has passed,
        // so a timer left over from a destroyed effect kills nothing.
        if (duration > 0) WaitForSuperAction.Do(this, duration, _End);
        // Subscribes even when destroyWhenActorDie is false, in which case actor_die does nothing.
        // _Destroy unsubscribes so the actor's event no longer calls into this effect.
        if (actor != null) actor.die += actor_die;
    }

    void actor_die() { if (destroyWhenActorDie) _End(); }

    void _End() { if (_owner) _owner.SummonDie(); }

    protected override void _Destroy()
    {
        if (actor != null) actor.die -= actor_die;
        base._Destroy();
    }
}

public class ImunityArmor : HeroEffect
{
    public string fx;
    public float lifeTime;
    public bool isMagic, isPhy, isNoDuration;
    public int[] extImunity;
    public Hero actor;
}

public class RateArmor : HeroEffect
{
    public string armorFX;
    public float rate, lifeTime;
    public bool influentMagic, influentPhy;
    public Hero actor;
}

public class OnDieResurrect : HeroEffect
{
    public string fx;
    public int delay, probability, health;
    public HeroAnimation onDieSpawnAnimation;
}

public class OnPreDieDoAction : HeroEffect
{
    public HeroAction action;
}

public class NirvanaWatch : HeroEffect
{
    public EffectPos stunFxPos, bornFxPos;
    public string stunFx, bornFx, fx;
    public float stunRadius, stunDelay, stunTime, lifeTime;
    public SkillPos nextSkill;
    public int offsetTimes, maxAttackNum, maxCount, baseHealty, deltaHealtyByLv, levelIndex;
    public bool isMagic, hideObject;
}

public class ActionWatch : HeroEffect
{
    public SkillPos watchAction;
    public int maxCount;
}
