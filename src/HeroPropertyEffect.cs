/*
 * Adds a fixed value to one hero property, and shows an effect and a colour tint on the actor. The
 * effect ends on timeout, on the actor's death or on destroy. _Start blanks fx when another
 * HeroPropertyEffect on the same object already uses that effect name, schedules _Dispose when
 * lifeTime is positive, and subscribes to the actor's die event. _Destroy unsubscribes from that
 * event again.
 */
using UnityEngine;

public class HeroPropertyEffect : HeroEffect
{
    public Hero actor;

    public Hero attacker;

    public bool canOverlap;

    public string fx;

    public HeroProperty property;

    public int value;

    public bool isDestroyWhenHeroDie;

    public bool isDestroyWhenActorDie;

    public Color color = Color.white;

    public float lifeTime = -1;

    public bool isOneTurn = true;
	
	public bool canChangeSingleToAoe;
	
    WaitForSuperAction _waiter;
	
	int _fxID;

    protected override void _Start()
    {
        base._Start();
        var list = this.GetComponents<HeroPropertyEffect>();
        foreach(var item in list)
            if(item != this && item.fx == fx)
                fx = string.Empty;
        destroyWhenHeroDie = isDestroyWhenHeroDie;
        oneTurn = isOneTurn;
        // Black is treated as no tint. Any other colour tints the actor's display, and _Dispose
        // sets it back to white.
        if (color != Color.black)
        {
            var hero = DisplayManager.instance.GetHero(actor);
            if (hero != null)
            {
                hero.SetAnimationColor(color);
            }
        }
		
		// A lifeTime of zero or less (the default is -1) schedules no timer, so the effect lasts
		// until it is removed another way.
		if(lifeTime > 0)
		{
			WaitForSuperAction.Do(this, lifeTime, _Dispose);
		}
		
		if (actor != null)
		{
			// The id returned here is what Recycle later uses to end the displayed effect.
			_fxID = actor.AddHeroFX(fx, fxPos, attacker, true);
		}

		if(actor != null)
		{
			actor.die += actor_die;
		}
	}

    /// <summary>
    /// Runs only through the die subscription made in _Start, and removes the effect only when
    /// isDestroyWhenActorDie is set.
    /// </summary>
    void actor_die()
    {
        if (isDestroyWhenActorDie)
        {
            Recycle();
            Destroy(this);
        }
    }


	
	void _Dispose()
	{
        if (color != Color.black)
        {
            var hero = DisplayManager.instance.GetHero(actor);
            if (hero != null)
            {
                hero.SetAnimationColor(Color.white);
            }
        }
		
		Recycle();
        Destroy(this);		
	}
	
	public int Change(HeroProperty property, int value)
	{
		if (this.property == property)
		{
			return value + this.value;
		}
		
		return value;
	}
	
	
	public float Change(HeroProperty property, float value)
	{
		if (this.property == property)
		{
			return value + this.value;
		}
		
		return value;
	}
	
	/// <summary>
	/// Pushes a frame event that ends the effect with the stored id. actor_die, _Dispose and
	/// _Destroy all call it.
	/// </summary>
	void Recycle()
	{
		MatchManager.instance.PushFrameData(new FFXDie(_fxID));
	}
		
	protected override void _Destroy()
	{
		if (actor != null)
		{
			actor.die -= actor_die;
		}
		actor = null;
        Recycle();
        base._Destroy();
    }
}
