/*
 * Caps how many summoned partners one skill slot keeps alive for a hero. summonPartner first drops
 * entries that are null, dead or no longer summoned. If the list is then at maxCount, it makes the
 * oldest summon die before adding the new one, so the list stays ordered oldest first. On destroy,
 * every tracked summon is made to die.
 */
using UnityEngine;
using System.Collections.Generic;

public class SummonMaxAmount : HeroEffect
{
    public SkillPos skillPos;
    public int maxCount = 1;

    public int count
    {
        get
        {
            return _summonedPartner.Count;
        }
    }

    List<Hero> _summonedPartner = new List<Hero>();
    List<Hero> _autoDiePartner = new List<Hero>();
    protected override void _Start()
    {
        base._Start();
        destroyWhenHeroDie = true;
        oneTurn = true;
    }

    public void summonPartner(Hero hero)
    {
        _FilterHero();
        _CheckAmount(hero);

        _summonedPartner.Add(hero);
    }

    void _CheckAmount(Hero hero)
    {
        if (count >= maxCount)
        {
            // Example: with maxCount 2 and two live summons, a third call kills the first and
            // keeps the second and the new one.
            _summonedPartner[0].SummonDie();
            _autoDiePartner.Add(_summonedPartner[0]);
            _summonedPartner.RemoveAt(0);
        }
    }

    void _FilterHero()
    {
        // Walks backward so that RemoveAt does not shift entries that have not been checked yet.
        for (int i = count - 1; i >= 0; i--)
        {
            if (_summonedPartner[i] == null)
            {
                _summonedPartner.RemoveAt(i);
            }
            else
            {
                if (_summonedPartner[i].state == HeroState.DIE || _summonedPartner[i].GetComponent<Summoned>() == null)
                {                    
                    _autoDiePartner.Add(_summonedPartner[i]);
                    _summonedPartner.RemoveAt(i);
                }
            }
        }
    }

    protected override void _Destroy()
    {
        // summoned die when summonmaxamount destroyed
        for (int i = 0; i < _summonedPartner.Count; i++)
        {
            _summonedPartner[i].SummonDie();
        }
        _summonedPartner.Clear();

        _autoDiePartner.Clear();
        base._Destroy();
    }

}
