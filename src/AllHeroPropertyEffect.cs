/*
 * Applies a lasting bonus to one hero property for every target that the legal-target rule allows.
 * Each instance joins a static per-property registry at start and leaves it on destroy. Callers
 * pass a value through Change to get it adjusted.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllHeroPropertyEffect : HeroEffect
{
    /// <summary>
    /// Shared by all instances and keyed by property. A list is created the first time a property
    /// is registered.
    /// </summary>
    public static Dictionary<HeroProperty, List<AllHeroPropertyEffect>> allEffects = new Dictionary<HeroProperty, List<AllHeroPropertyEffect>>();
    public string fx;
    public HeroProperty property;
    public int value;
    public Hero actor;
    public LegalTargetType legalTargetType;
	
	/// <summary>
	/// Built from legalTargetType on first read and cached, so legalTargetType must be set before
	/// the first Change call; later changes to it are ignored.
	/// </summary>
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
        if (!allEffects.ContainsKey(property))
        {
            allEffects.Add(property, new List<AllHeroPropertyEffect>());
        }
        allEffects[property].Add(this);
		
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
		// Example: with value 5 and a matching property and legal target, an incoming 10 becomes
		// 15. Any other case returns the input unchanged.
		if (property == this.property && allEffects.ContainsKey(property) && legal.IsLegal(mHero, target))
		{
			return value + this.value;
		}
		
		return value;
	}
	
	public float Change(HeroProperty property, float value, Hero target)
	{
		if (property == this.property && allEffects.ContainsKey(property) && legal.IsLegal(mHero, target))
		{
			return value + this.value;
		}
		
		return value;
	}
}
