/*
 * Base for passives that build their effect once the hero's data is ready. _Awake subscribes to
 * dataInited. The handler calls _Spawned only if the hero's grade reaches spawnGrade, then
 * destroys this component either way.
 */
using UnityEngine;

public abstract class SpawnPassiveAbility : MatchBehavior
{
	public Dynamic_MonoBehaviour layout;
	
	public int levelIndex
	{
		get
		{
			// A skill slot beyond the hero's level array gives 0. Otherwise the stored level is
			// made zero-based, so level 1 gives 0.
			if (layout.GetEnum("skillPos") < mHero.dynamicData.skillLvs.Length)
			{
				return mHero.dynamicData.skillLvs[layout.GetEnum("skillPos")] - 1;
			}

			return 0;
		}
	}
	Hero _mHero;
	protected Hero mHero
	{
		get
		{
			if (_mHero == null)
			{
				_mHero = GetComponent<Hero>();
			}
			return _mHero;
		}
	}
	
	protected abstract void _Spawned();
	
	protected override void _Awake()
	{
        mHero.dataInited += mHero_dataInited;
	}
	
    void mHero_dataInited(Hero hero)
    {
        if (mHero.grade >= layout.GetInt("spawnGrade")) 
        {
            _Spawned();
        }
        Destroy(this);
	}
	
	protected override void _Destroy()
	{
        mHero.dataInited -= mHero_dataInited;
		base._Destroy();
	}
}
