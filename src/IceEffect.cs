/*
 * Holds a property bonus on the actor for up to lifeTime and shows an effect on it. Every half
 * second of scaled match time, it checks whether the actor's health has fallen below deathPercent
 * of its maximum. When it has, the action adds icefx on the actor and the component destroys
 * itself. It also ends when lifeTime expires, or when the actor dies if isDestroyWhenActorDie is
 * set.
 */
using UnityEngine;
using System.Collections;

public class IceEffect : HeroEffect
{
	public Hero attacker;
	
	public Hero actor;

    public float deathPercent;
	
	public string fx;
    public string icefx;

	public HeroProperty property;
	
	public int value;
	
    public bool isDestroyWhenActorDie;
	
	WaitForSuperAction waiter;
	
	public HeroAction HeroAction;
	
	float time = 0;
	
	public float lifeTime = -1;
	

	protected override void _Start()
    {
        base._Start();
		
		if(lifeTime > 0)
		{
			WaitForSuperAction.Do(this, lifeTime, _Dispose);
		}
		
		actor.AddHeroFX(fx, fxPos, attacker, true);
		
		StartCoroutine(IceToDeath());
		
		if (actor != null)
		{
            actor.die += actor_die;
		}
	}

    System.Collections.IEnumerator IceToDeath()
    {
        // time counts in half-second steps, so with lifeTime 2 the health check runs at most five
        // times.
        while (time <= lifeTime)
        {
            var timer = 0f;
            while (true)
            {
                yield return null;
                // Time advances by match delta scaled by the hero's animation speed, so a slower
                // animation delays each check.
                timer += MatchManager.instance.deltaTime * mHero.animationTimeScale;
                if (timer > 0.5f)
                {
                    break;
                }
            }

            time += 0.5f;
            // Example: health 150 of maxHealth 1000 gives 15, which is below a deathPercent of 20
            // and triggers icefx.
            if (actor.health * 100 / actor.maxHealth < deathPercent)
            {
                this.HeroAction.addFx(icefx, actor);
                _Dispose();
            }
        } 
    }

    void actor_die()
    {
        if (isDestroyWhenActorDie)
        {
            Destroy(this);
        }
    }

	void _Dispose()
	{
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
		
	protected override void _Destroy()
	{
		if (actor != null)
		{
			actor.die -= actor_die;
		}
		actor = null;
        base._Destroy();
    }
}
