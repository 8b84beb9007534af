/*
 * Gives a lasting property bonus that applies only to the actor itself or to heroes summoned by
 * the actor. The legal-target rule must also accept the target. Setting property registers the
 * instance in a static per-property registry, and _Destroy removes it again. Callers pass a value
 * through Change to have it adjusted.
 */
using UnityEngine;
using System.Collections.Generic;

public class PartnerPropertyEffect : HeroEffect
{
	public static Dictionary<HeroProperty, List<PartnerPropertyEffect>> allEffects = new Dictionary<HeroProperty, List<PartnerPropertyEffect>>();
	public string fx;
	
	HeroProperty _property;
    public HeroProperty property
    { 
        get
        {
			return _property;
		}
		
		// Registration happens here rather than in _Start, so the instance is listed as soon as a
		// spawner assigns property.
		set
		{
			_property = value;
			if (!allEffects.ContainsKey(property))
			{
				allEffects.Add(property, new List<PartnerPropertyEffect>());
			}
			allEffects[property].Add(this);			
		}
    }
	
	public int value;
	
    public Hero actor;
	
	public LegalTargetType legalTargetType;
	
	public LegalTargetTypeAdjust legal
	{
		get
		{
			if (_legal == null)
			{
				_legal = new LegalTargetTypeAdjust(legalTargetType);
			}
			return _legal;
		}
	}
	
    LegalTargetTypeAdjust _legal;
    protected override void _Start()
    {
        base._Start();
        oneTurn = false;
		
		AddPersistentFX(fx, actor);
    }
	
	protected override void _Destroy()
	{
		if (allEffects.ContainsKey(property))
		{
			allEffects[property].Remove(this);
		}
		
		base._Destroy();
	}
	
	public int Change(HeroProperty property, int value, Hero target)
	{
        // Example: with value 3, a matching property and the actor as target, an incoming 20
        // becomes 23.
        if (property == this.property && allEffects.ContainsKey(property) && legal.IsLegal(mHero, target) && isPartnerOrSelf(target))
		{
			return value + this.value;
		}
		
		return value;
	}
	
	public float Change(HeroProperty property, float value, Hero target)
	{
        if (property == this.property && allEffects.ContainsKey(property) && legal.IsLegal(mHero, target) && isPartnerOrSelf(target))
		{
			return value + this.value;
		}
		
		return value;
	}

    /// <summary>
    /// A target counts as a partner when it carries a Summoned component whose actor is this
    /// effect's actor.
    /// </summary>
    bool isPartnerOrSelf(Hero target)
    {
        if (target == actor) return true;
        var su = target.GetComponent<Summoned>();
        if (su != null && su.actor == actor) return true;
        return false;
    }
}
