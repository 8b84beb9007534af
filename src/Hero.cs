/// <summary>
/// Computes hero stats as the Hero base values plus bonuses from strengthex, intelligenceex and
/// agilityex. The two subclasses differ only in type and in which stat feeds attack:
/// IntelligenceHero uses intelligenceex and StrengthHero uses strengthex. Health, magic,
/// anti-magic, defense and crit use the same formulas in both.
/// </summary>
public class IntelligenceHero:Hero
{
	public override HeroType type
	{
		get { return HeroType.Intelligence;}
	}

	public override int maxHealth
	{
		get{
			return base.maxHealth	+	strengthex * 18;
		}
	}

	public override int baseAttack
	{
		get
		{
			// The float sum is truncated once at the end. For example, intelligenceex 10 and
			// agilityex 5 add 10 + 2.0, so the result is base + 12.
			return (int)(base.baseAttack+intelligenceex*1+agilityex*0.4f);
		}
	}
	
	
	public override int baseMagic
	{
		get
		{
			return (int)(base.baseMagic+intelligenceex*2.4f);
		}
	}
	
	public override int baseAntiMagic
	{
		get
		{
			return (int)(base.baseAntiMagic+intelligenceex*0.1f);
		}
	}
	
	public override int baseDefense
	{
		get
		{
			// Integer division drops remainders per term. For example, agilityex 20 gives 1 and
			// strengthex 20 gives 2, so defense rises by 3.
			return base.baseDefense+agilityex/14+strengthex/7;
		}
	}
	public override int basePhyCrit
	{
		get
		{
			return (int)(base.basePhyCrit + agilityex * 0.4f);
		}
	}
}


public class StrengthHero:Hero
{
	public override HeroType type
	{
		get { return HeroType.Strength;}
	}

	public override int maxHealth
	{
		get{
			return base.maxHealth + strengthex * 18;
		}
	}
	
	public override int baseAttack
	{
		get
		{
			// Same as IntelligenceHero.baseAttack except strengthex replaces intelligenceex.
			return (int)(base.baseAttack+strengthex*1+agilityex*0.4f);
		}
	}
	
	
	public override int baseMagic
	{
		get
		{
			return (int)(base.baseMagic+intelligenceex*2.4f);
		}
	}
	
	public override int baseAntiMagic
	{
		get
		{
			return (int)(base.baseAntiMagic+intelligenceex*0.1f);
		}
	}
	
	public override int baseDefense
	{
		get
		{
			return base.baseDefense+agilityex/14+strengthex/7;
		}
	}
	
	public override int basePhyCrit
	{
		get
		{
			return (int)(base.basePhyCrit + agilityex * 0.4f);
		}
	}
}
