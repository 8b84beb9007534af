/*
 * Builds and runs a match hero. A hero's property value starts from its base stat and passes in
 * turn through the property effects on its object and the global registries of all-hero and
 * partner effects. HeroUtil.BulidHero adds the Hero type for the template, one component per
 * passive and hit-effect layout, and groups hit effects into HeroAction slots by skill position.
 * Only after that does it call InitData, which fires dataInited. The static allHeros list is
 * shared by every hero: InitData adds to it, and Die or destruction removes from it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A hero in the match: its data, stats, health, state, effects and fx. Property values pass
/// through the property effects on itself and the registries of all-hero and partner effects.
/// </summary>
public class Hero : MatchBehavior
{
    public static List<Hero> allHeros = new List<Hero>();
    static int _fxSeq;
    public HeroData baseData;
    public HeroDynamicData dynamicData;
    public List<HeroAction> actions = new List<HeroAction>();
    public int health;
    public HeroState state;
    public bool isSummoned;
    public Color animationColor = Color.white;
    public float animationTimeScale = 1;
    public Dictionary<int, string> fx = new Dictionary<int, string>();
    public event Action die;
    public event Action<Hero> dataInited;

    public virtual HeroType type { get { return baseData.type; } }
    public int grade { get { return dynamicData.grade; } }
    public int realTeamID { get { return dynamicData.other.teamID; } }
    public bool isRealMine { get { return realTeamID == 0; } }
    public Vector3 position { get { return matchObject.position; } }
    public DotaProxy dotaProxy { get { return DotaProxy.Get(); } }

    // 属性随等级成长
    int _Ex(float b, float grow) { return (int)(b + grow * (dynamicData.level - 1)); }
    /// <summary>
    /// Stats grow linearly from level 1 and are truncated to int. For example, strength 10 with
    /// grow 1.5 at level 5 gives (int)(10 + 1.5 * 4) = 16.
    /// </summary>
    public int strengthex { get { return _Ex(baseData.strength, baseData.strengthGrow); } }
    public int intelligenceex { get { return _Ex(baseData.intelligence, baseData.intelligenceGrow); } }
    public int agilityex { get { return _Ex(baseData.agility, baseData.agilityGrow); } }
    public virtual int maxHealth { get { return baseData.health; } }
    public virtual int baseAttack { get { return baseData.attack; } }
    public virtual int baseMagic { get { return baseData.magic; } }
    public virtual int baseAntiMagic { get { return baseData.antiMagic; } }
    public virtual int baseDefense { get { return baseData.defense; } }
    public virtual int basePhyCrit { get { return baseData.phyCrit; } }

    public int GetProperty(HeroProperty p)
    {
        // Properties with no base stat, such as SPEED or ATTUP, start at 0 and get values only
        // from effects.
        int v = p == HeroProperty.ATTACK ? baseAttack : p == HeroProperty.MAGIC ? baseMagic : p == HeroProperty.DEFENSE ? baseDefense
            : p == HeroProperty.ANTIMAGIC ? baseAntiMagic : p == HeroProperty.PHYCRIT ? basePhyCrit : p == HeroProperty.HEALTH ? maxHealth : 0;
        // Each effect receives the previous result, so the order counts: own property effects,
        // then IceEffect, then the global registries.
        foreach (var e in GetComponents<HeroPropertyEffect>()) v = e.Change(p, v);
        foreach (var e in GetComponents<IceEffect>()) v = e.Change(p, v);
        List<AllHeroPropertyEffect> all;
        // The loop walks a copy of the registry list, so Change can add or remove entries without
        // breaking it.
        if (AllHeroPropertyEffect.allEffects.TryGetValue(p, out all)) foreach (var e in all.ToArray()) v = e.Change(p, v, this);
        List<PartnerPropertyEffect> partner;
        if (PartnerPropertyEffect.allEffects.TryGetValue(p, out partner)) foreach (var e in partner.ToArray()) v = e.Change(p, v, this);
        return v;
    }

    /// <summary>
    /// Returns a new List on each call, so callers can use ConvertAll and iterate while destroying
    /// components.
    /// </summary>
    public new List<T> GetComponents<T>() { return new List<T>(gameObject.GetComponents<T>()); }

    public T AddEffect<T>() where T : HeroEffect { return matchObject.AddComponent<T>(); }

    public void InitData(HeroData data)
    {
        baseData = data;
        dynamicData = data.dynamicData;
        // Health starts full at the virtual maxHealth, not at the HEALTH value from GetProperty.
        health = maxHealth;
        state = HeroState.NORMAL;
        // The guard keeps repeated InitData calls from adding the hero twice.
        if (!allHeros.Contains(this)) allHeros.Add(this);
        // Fires last, so listeners such as spawned passives see the data and state already set.
        if (dataInited != null) dataInited(this);
    }

    /// <summary>
    /// Without force, a dead hero stays DIE.
    /// </summary>
    public void SetState(HeroState s, bool force) { if (force || state != HeroState.DIE) state = s; }
    public void SetAnimationColor(Color c) { animationColor = c; }

    public int AddHeroFX(string name, EffectPos pos, Hero attacker, bool loop)
    {
        if (string.IsNullOrEmpty(name)) return 0;
        // Ids come from one static counter shared by all heroes and start at 1. An empty name
        // returns 0, so 0 means no fx.
        fx[++_fxSeq] = name;
        return _fxSeq;
    }

    public void Die()
    {
        // Makes Die idempotent: a second call neither fires die again nor touches the effects.
        if (state == HeroState.DIE) return;
        state = HeroState.DIE;
        health = 0;
        // Only effects flagged destroyWhenHeroDie go, and Unity carries out Destroy at the end of
        // the frame.
        foreach (var e in GetComponents<HeroEffect>()) if (e.destroyWhenHeroDie) Destroy(e);
        // Listeners run while the hero is still in allHeros.
        if (die != null) die();
        allHeros.Remove(this);
    }

    public void SummonDie()
    {
        Die();
        // Die runs first so listeners and effect cleanup happen. Destroying the object then calls
        // _Destroy, whose second Remove finds nothing.
        Destroy(gameObject);
    }

    protected override void _Destroy() { allHeros.Remove(this); }
}

/// <summary>Base of the effects on a hero; destroyWhenHeroDie: it ends when the hero dies, oneTurn: it ends with the turn.</summary>
public class HeroEffect : MatchBehavior
{
    public EffectPos fxPos;
    public bool destroyWhenHeroDie, oneTurn;
    int _persistentFX;
    Hero _mHero;
    /// <summary>
    /// Cached lookup; Unity's null check fetches it again once the cached hero is destroyed.
    /// </summary>
    protected Hero mHero { get { return _mHero ? _mHero : (_mHero = GetComponent<Hero>()); } }

    protected void AddPersistentFX(string fx, Hero actor)
    {
        // Registers the fx in the actor's table and keeps its id; with no actor the id stays 0.
        if (actor != null) _persistentFX = actor.AddHeroFX(fx, fxPos, mHero, true);
    }

    protected override void _Destroy()
    {
        // Tells the display to end the persistent fx; skipped when none was added.
        if (_persistentFX != 0) MatchManager.instance.PushFrameData(new FFXDie(_persistentFX));
    }
}

/// <summary>One skill slot of a hero with the hit effects it applies.</summary>
public class HeroAction
{
    public Hero hero;
    public SkillPos skillPos;
    public List<PartialHitEffect> effects = new List<PartialHitEffect>();
    public int levelIndex
    {
        get
        {
            var lvs = hero.dynamicData.skillLvs;
            // Levels are 1-based, so level 3 gives index 2, and level 0 is clamped to 0. A skill
            // position past the array also gives 0.
            return (int)skillPos < lvs.Length ? Math.Max(lvs[(int)skillPos] - 1, 0) : 0;
        }
    }
    public void addFx(string fx, Hero target) { if (target != null) target.AddHeroFX(fx, EffectPos.BODY, hero, false); }
    public void Do(Hero target) { foreach (var e in effects) e.Apply(hero, target, 100); }
}

/// <summary>An effect of an action's hit, set up from its layout.</summary>
public class PartialHitEffect : MatchBehavior
{
    public Dynamic_MonoBehaviour layout;
    public HeroAction mHeroAction;
    public HitTargetType hitTargetType { get { return (HitTargetType)layout.GetEnum("hitTargetType"); } }
    protected Hero mHero { get { return GetComponent<Hero>(); } }
    public void Apply(Hero attacker, Hero target, int discount) { _Apply(attacker, target, discount); }
    protected virtual void _Apply(Hero attacker, Hero target, int discount) { }
}

public static class HeroUtil
{
    /// <summary>
    /// Adds the hero of the template's type with its passives and action effects to the object,
    /// then gives it its data, so the passives spawn on dataInited. (live: built in play, not from a replay.)
    /// </summary>
    public static Hero BulidHero(MatchObject mo, HeroData data, bool live)
    {
        var go = mo.gameObject;
        // The suffix is the dynamic id, negative for team 1 as DotaModule assigns it.
        go.name = data.name + "_" + data.dynamicData.id;
        var hero = (Hero)go.AddComponent(data.type == HeroType.Intelligence ? typeof(IntelligenceHero) : data.type == HeroType.Strength ? typeof(StrengthHero) : typeof(Hero));
        // AddComponent runs Awake at once, before layout is set, so a passive can read its layout
        // only from Start or later.
        foreach (var l in data.passives) ((SpawnPassiveAbility)go.AddComponent(Type.GetType(l.type))).layout = l;
        foreach (var l in data.effects)
        {
            var pos = (SkillPos)l.GetEnum("skillPos");
            // Hit effects with the same skillPos share one HeroAction, created at the first.
            var action = hero.actions.Find(a => a.skillPos == pos);
            if (action == null) hero.actions.Add(action = new HeroAction { hero = hero, skillPos = pos });
            var e = (PartialHitEffect)go.AddComponent(Type.GetType(l.type));
            e.layout = l;
            e.mHeroAction = action;
            action.effects.Add(e);
        }
        hero.InitData(data);
        return hero;
    }
}
