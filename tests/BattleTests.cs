/*
 * Checks hero battle rules on the stub engine: most tests reset shared state with Fresh, build
 * heroes from templates with Build, advance time with Frames, then read components, properties,
 * frame data and the summon record. Frames steps Engine.Frame in 0.05-second ticks, so an effect
 * with a lifetime or delay is judged after a known number of simulated frames. Static state such
 * as Hero.allHeros, the effect lists, MatchManager and the replay flag lives on between tests in
 * one process, so Fresh clears it before each battle test. The last two tests drive the whole
 * client through TestHost instead, booting it, resetting the server game, pressing UI paths and
 * checking log lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
    /// <summary>
    /// Runs one frame per step while t is below seconds, so 0.05 gives one frame and 0.1 gives two;
    /// longer spans are about seconds / 0.05 frames.
    /// </summary>
    static void Frames(float seconds) { for (float t = 0; t < seconds; t += 0.05f) Engine.Frame(0.05f); }

    /// <summary>
    /// Templates are loaded only on the first call in a process; two frames are run before the
    /// static hero list, both effect lists and the match are cleared and replay is turned off.
    /// </summary>
    static void Fresh()
    {
        if (HeroManager.instance.templates.Count == 0) HeroManager.instance.LoadTemplates();
        Frames(0.1f);
        Hero.allHeros.Clear();
        AllHeroPropertyEffect.allEffects.Clear();
        PartnerPropertyEffect.allEffects.Clear();
        MatchManager.Reset();
        DotaProxy.Get().isReplay = false;
    }

    /// <summary>
    /// Overwrites the data's dynamicData, so each call needs its own copy of the data; team 0 gets
    /// short id 1 and any other team -1, and the data's skill levels are replaced only when some
    /// are passed.
    /// </summary>
    static Hero Build(HeroData data, int grade, int team = 0, int level = 1, params int[] skillLvs)
    {
        data.dynamicData = new HeroDynamicData { tplID = data.tplID, grade = grade, level = level, id = (short)(team == 0 ? 1 : -1) };
        data.dynamicData.other.teamID = team;
        if (skillLvs.Length > 0) data.dynamicData.skillLvs = skillLvs;
        return HeroUtil.BulidHero(new MatchObject((GameObject)null), data, true);
    }

    /// <summary>
    /// Always builds at level 1; the HeroData overload takes a level.
    /// </summary>
    static Hero Build(int tplID, int grade, int team = 0, params int[] skillLvs)
    {
        return Build(HeroManager.instance.GetHeroDataClone(tplID), grade, team, 1, skillLvs);
    }

    /// <summary>
    /// Maps each passive spawner type to the component it should leave on the hero; the passive
    /// test looks up every template passive here, so a type missing from this map throws
    /// KeyNotFoundException.
    /// </summary>
    static readonly Dictionary<string, Type> effectOf = new Dictionary<string, Type>
    {
        { "SpawnHeroPropertyEffect", typeof(HeroPropertyEffect) }, { "SpawnMultiHeroPropertyEffect", typeof(HeroPropertyEffect) },
        { "SpawnAllHeroPropertyEffect", typeof(AllHeroPropertyEffect) }, { "SpawnMultiAllHeroPropertyEffect", typeof(AllHeroPropertyEffect) },
        { "SpawnPartnerPropertyEffect", typeof(PartnerPropertyEffect) }, { "SpawnRateArmor", typeof(RateArmor) },
        { "SpawnImunityArmor", typeof(ImunityArmor) }, { "SpawnOnDieResurrect", typeof(OnDieResurrect) },
        { "SpawnOnPreDieDoAction", typeof(OnPreDieDoAction) }, { "SpawnNirvanaWatch", typeof(NirvanaWatch) },
        { "SpawnActionWatch", typeof(ActionWatch) },
    };

    // 13: every passive of the templates, one below and one at its spawnGrade; the spawner goes either way
    [Fact]
    public void Passive_SpawnsOnlyAtItsGrade_AndRemovesItself()
    {
        Fresh();
        // Pairs each template with each of its passives, so a template with three passives is
        // tested three times.
        var passives = HeroManager.instance.templates.Values.SelectMany(t => t.passives.Select(p => new { t, p })).ToList();
        Assert.Equal(effectOf.Count, passives.Select(x => x.p.type).Distinct().Count());
        foreach (var x in passives)
        {
            // For a spawnGrade of 5 the hero is built at grade 4, where the effect must be absent,
            // and then at 5, where it must be present.
            int grade = x.p.GetInt("spawnGrade");
            foreach (var g in new[] { grade - 1, grade })
            {
                var data = x.t.Clone();
                // Only the one passive under test is kept, so no other passive can add the
                // component being checked.
                data.passives = new List<Dynamic_MonoBehaviour> { x.p };
                var hero = Build(data, g);
                Frames(0.05f);
                Assert.Equal(g >= grade, hero.gameObject.GetComponent(effectOf[x.p.type]) != null);
                Assert.Empty(hero.gameObject.GetComponents<SpawnPassiveAbility>());
            }
        }
    }

    [Fact]
    public void Passive_ValuesScaleWithSkillLevel()
    {
        Fresh();
        var axe = Build(1001, 4, 0, 1, 3, 2);      // skill 1 at level 3, skill 2 at level 2
        var ally = Build(1004, 1);
        // Single also checks that exactly one HeroPropertyEffect was spawned on the caster.
        var e = axe.GetComponents<HeroPropertyEffect>().Single();
        Assert.Equal(10 + 5 * 2, e.value);
        Assert.False(e.isOneTurn);
        Assert.All(Build(1004, 3).GetComponents<HeroPropertyEffect>(), m => Assert.False(m.isOneTurn));   // multi passive too
        // team armor: on every hero of the side, caster as actor; rate 1000+500 per lv in 1/10000, life 300+50 in 1/100 s
        var armor = ally.GetComponents<RateArmor>();
        Assert.Empty(armor);                        // the ally was built after the armor spawned
        var a = axe.GetComponents<RateArmor>().Single();
        // 1000 + 500 = 1500 of 10000 gives 0.15, and 300 + 50 = 350 hundredths gives 3.5 s: one
        // level step above the base for both.
        Assert.Equal(0.15f, a.rate, 4);
        Assert.Equal(3.5f, a.lifeTime, 4);
        var mage = Build(1002, 5, 0, 1, 1, 3);
        var im = mage.GetComponents<ImunityArmor>().Single();
        Assert.Equal(2.5f, im.lifeTime, 4);
        Assert.Equal(new[] { 1, 2 }, im.extImunity);
        var knight = Build(1006, 7, 0, 1, 1, 1, 2);
        var nw = knight.GetComponents<NirvanaWatch>().Single();
        Assert.Equal(3, nw.maxAttackNum);           // base at level 1: (int)(2 + 1 * 150 * 0.01)
        Assert.Equal(2.5f, nw.stunRadius, 4);
        Assert.Null(knight.GetComponents<OnPreDieDoAction>().Single().action);   // no action in that slot
    }

    // 14: the property effects, read through Hero.GetProperty
    [Fact]
    public void HeroPropertyEffect_ChangesOnlyItsProperty_AndEndsWithLifetimeOrActorDeath()
    {
        Fresh();
        var hero = Build(1004, 1);
        var other = Build(1004, 1);
        // Read before the test's own effects are added, so the baseline already holds whatever the
        // template gives at grade 1.
        int atk = hero.GetProperty(HeroProperty.ATTACK);
        var e = hero.AddEffect<HeroPropertyEffect>();
        e.property = HeroProperty.ATTACK; e.value = 7; e.actor = hero; e.fx = "fx_a"; e.lifeTime = 1; e.color = Color.red;
        var e2 = hero.AddEffect<HeroPropertyEffect>();
        e2.property = HeroProperty.DEFENSE; e2.value = 3; e2.actor = hero; e2.fx = "fx_a"; e2.isDestroyWhenActorDie = true; e2.color = Color.black;
        var e3 = other.AddEffect<HeroPropertyEffect>();
        e3.property = HeroProperty.DEFENSE; e3.value = 4; e3.actor = other; e3.isDestroyWhenActorDie = true;
        Frames(0.05f);
        Assert.Equal(atk + 7, hero.GetProperty(HeroProperty.ATTACK));
        // SPEED is not this effect's property, so the 5 passes through unchanged.
        Assert.Equal(5, e.Change(HeroProperty.SPEED, 5));
        Assert.Equal(Color.red, hero.animationColor);
        Assert.Equal(new[] { "fx_a" }, hero.fx.Values.ToArray());   // the same fx is not shown twice
        Assert.Equal(hero.baseDefense + 3, hero.GetProperty(HeroProperty.DEFENSE));
        Assert.Equal(other.baseDefense + 4, other.GetProperty(HeroProperty.DEFENSE));
        // e3 has other as actor and is set to end with its actor, so other's death removes it,
        // while e2, whose actor hero is alive, must stay.
        other.Die();
        Frames(0.05f);
        Assert.False(e3);
        Assert.True(e2);
        // With the earlier frames this passes the one-second lifetime of e, so the attack bonus
        // ends and the animation colour goes back to white.
        Frames(1.1f);
        Assert.False(e);
        Assert.Equal(Color.white, hero.animationColor);
        Assert.Equal(atk, hero.GetProperty(HeroProperty.ATTACK));
        Assert.Contains(MatchManager.instance.frameData, f => f is FFXDie);
    }

    [Fact]
    public void AllHeroPropertyEffect_AddsOnlyForLegalTargets()
    {
        Fresh();
        var mage = Build(1002, 3);                  // speed -10 on enemies
        var friend = Build(1004, 1);
        var enemy = Build(1004, 1, 1);
        Frames(0.05f);
        var e = mage.GetComponents<AllHeroPropertyEffect>().Single();
        Assert.Equal(-10, enemy.GetProperty(HeroProperty.SPEED));
        Assert.Equal(0, friend.GetProperty(HeroProperty.SPEED));
        Assert.Equal(0, mage.GetProperty(HeroProperty.SPEED));
        // A friend is not a legal target, so 4 stays 4; for the enemy 4 - 10 gives -6; ATTUP is
        // not this effect's property, so 4 passes through.
        Assert.Equal(4, e.Change(HeroProperty.SPEED, 4, friend));
        Assert.Equal(-6, e.Change(HeroProperty.SPEED, 4, enemy));
        Assert.Equal(4, e.Change(HeroProperty.ATTUP, 4, enemy));
        Assert.Contains(MatchManager.instance.frameData, f => f is FFloatText t && t.type == FloatTextType.DEBUFF && t.text == "Speed down");
        // Destroy only queues the effect in Engine.pendingDestroy, so a frame is run before the
        // enemy's speed is read again.
        UnityEngine.Object.Destroy(e);
        Frames(0.05f);
        Assert.Equal(0, enemy.GetProperty(HeroProperty.SPEED));
    }

    [Fact]
    public void PartnerPropertyEffect_AddsForActorAndItsSummonsOnly()
    {
        Fresh();
        var caller = Build(1003, 2);                // attack +8 for itself and its summons
        var friend = Build(1004, 1);
        var enemy = Build(1004, 1, 1);
        caller.actions[0].Do(enemy);
        // The first action of template 1003 summons, and Single checks that exactly one summoned
        // hero exists.
        var wolf = Hero.allHeros.Single(h => h.isSummoned);
        var e = caller.GetComponents<PartnerPropertyEffect>().Single();
        Assert.Equal(caller.baseAttack + 8, caller.GetProperty(HeroProperty.ATTACK));
        Assert.Equal(wolf.baseAttack + 8, wolf.GetProperty(HeroProperty.ATTACK));
        Assert.Equal(friend.baseAttack, friend.GetProperty(HeroProperty.ATTACK));
        // The enemy is neither the actor nor one of its summons, so the value passes through
        // unchanged.
        Assert.Equal(1, e.Change(HeroProperty.ATTACK, 1, enemy));
    }

    [Fact]
    public void IceEffect_ChangesItsProperty_AndEndsBelowDeathPercent()
    {
        Fresh();
        var frost = Build(1002, 1);
        var hero = Build(1004, 1, 1);
        var ice = hero.AddEffect<IceEffect>();
        ice.actor = hero; ice.attacker = frost; ice.property = HeroProperty.SPEED; ice.value = -30; ice.deathPercent = 30;
        // Falls back to a new HeroAction for frost when the template has no actions.
        ice.lifeTime = 3; ice.fx = "fx_ice"; ice.icefx = "fx_ice_break"; ice.HeroAction = frost.actions.FirstOrDefault() ?? new HeroAction { hero = frost };
        Frames(0.05f);
        Assert.Equal(-30, hero.GetProperty(HeroProperty.SPEED));
        Assert.Equal(2, ice.Change(HeroProperty.ATTACK, 2));
        Frames(0.6f);
        Assert.True(ice);                           // full health: still frozen
        // A quarter of full health, 25%, is below the deathPercent of 30, so the next frames must
        // end the ice and show its break fx.
        hero.health = hero.maxHealth / 4;
        Frames(0.6f);
        Assert.False(ice);
        Assert.Contains("fx_ice_break", hero.fx.Values);
        Assert.Equal(0, hero.GetProperty(HeroProperty.SPEED));
    }

    // 15: the two stat formulas
    [Fact]
    public void HeroStats_IntelligenceAndStrengthFormulas()
    {
        Fresh();
        var tpl = new HeroData { name = "t", health = 100, attack = 10, magic = 10, defense = 10, antiMagic = 10, phyCrit = 10, strength = 10, intelligence = 5, agility = 3 };
        tpl.type = HeroType.Intelligence;
        // Each hero gets a clone because Build overwrites dynamicData and tpl.type is changed
        // between builds.
        var i = Build(tpl.Clone(), 1);
        tpl.type = HeroType.Strength;
        var s = Build(tpl.Clone(), 1);
        Assert.IsType<IntelligenceHero>(i);
        Assert.IsType<StrengthHero>(s);
        // 280 is 100 + 10 strength × 18, the same factor the grown hero checks below with strength
        // 20.
        Assert.Equal(280, i.maxHealth); Assert.Equal(280, s.maxHealth);
        Assert.Equal(16, i.baseAttack); Assert.Equal(21, s.baseAttack);     // int 5 + agi 1.2 / str 10 + 1.2
        Assert.Equal(22, i.baseMagic); Assert.Equal(10, i.baseAntiMagic);  // 12, 0.5 truncated
        Assert.Equal(11, i.baseDefense); Assert.Equal(11, s.baseDefense);  // 3/14 + 10/7
        Assert.Equal(11, i.basePhyCrit);
        Assert.Equal(280, i.health);
        // Set after i and s were built from earlier clones, so only the grown hero uses the
        // growth.
        tpl.strengthGrow = 1;
        var grown = Build(tpl.Clone(), 1, 0, 11);                           // level 11: strength 10 + 10
        Assert.Equal(100 + 20 * 18, grown.maxHealth);
    }

    // 16: summons live (cap per skill slot) and from the record
    [Fact]
    public void SummonPartner_CapsLiveSummons_AndReplaysTheRecord()
    {
        Fresh();
        var caller = Build(1003, 5, 0, 1, 1, 2);    // skill 2 at level 2: summons grade 2, level 3
        var enemy = Build(1004, 1, 1);
        var action = caller.actions.Single(a => a.skillPos == SkillPos.SKILL2);
        int before = HeroManager.instance.summonAmount;
        // Three casts against a cap of two live summons.
        for (int n = 0; n < 3; n++) action.Do(enemy);
        Frames(0.05f);
        var live = Hero.allHeros.Where(h => h.isSummoned).ToList();
        Assert.Equal(2, live.Count);                // maxAmount 2: the oldest was dismissed
        Assert.Equal(2, caller.GetComponents<SummonMaxAmount>().Single().count);
        // The summon counter counts every cast summon, including the one dismissed.
        Assert.Equal(before + 3, HeroManager.instance.summonAmount);
        Assert.All(live, h => { Assert.Equal(2, h.grade); Assert.Equal(3, h.dynamicData.level); Assert.Equal(new Vector3(-1, 0, 1), h.position); });
        var rec = MatchManager.instance.match.record;
        Assert.Equal(3, rec.Count);
        // rec[2] is the third cast, so its id holds the counter value before + 2 from when it was
        // made.
        Assert.Equal(1 + 10000 + 100 * (before + 2), rec[2].id);   // short ids: on the owner's side (positive)

        // replay: the same ids and positions come from the record, without the cap
        var replay = new Match();
        // A fresh Match holds the three records, and the replay flag set below makes the casts
        // read from it.
        foreach (var r in rec) replay.PushSummonedPartner(r);
        MatchManager.instance.match = replay;
        DotaProxy.Get().isReplay = true;
        for (int n = 0; n < 3; n++) action.Do(enemy);
        // The two live summons from the first round stay ahead in Hero.allHeros, so skipping two
        // leaves the three replayed ones.
        var replayed = Hero.allHeros.Where(h => h.isSummoned).Skip(2).ToList();
        Assert.Equal(rec.Select(r => r.id), replayed.Select(h => h.dynamicData.id));
        // Replayed summons take ids from the record and leave the live counter unchanged.
        Assert.Equal(0, HeroManager.instance.summonAmount - before - 3);
        action.Do(enemy);                           // record used up: nothing more
        // Two from the live round plus three replayed; the fourth replay cast adds none.
        Assert.Equal(5, Hero.allHeros.Count(h => h.isSummoned));
        Frames(0.05f);

        caller.Die();                               // summons die with their actor
        Frames(0.1f);
        Assert.DoesNotContain(Hero.allHeros, h => h.isSummoned);
        DotaProxy.Get().isReplay = false;
        Build(1003, 5, 1, 1, 1, 2).actions.Single(a => a.skillPos == SkillPos.SKILL2).Do(enemy);
        // The counter now stands at before + 3, and this caster is on team 1.
        Assert.Equal(-1 - 10000 - 100 * (before + 3), MatchManager.instance.match.record.Last().id);   // the other side: negative
    }

    [Fact]
    public void SummonCap_OverTheCapInOneCastSummonsNothing_AndASummonThatLostItsMarkDoesNotCount()
    {
        Fresh();
        var data = HeroManager.instance.GetHeroDataClone(1003);
        // Round-trips the first effect's data through JSON to get an editable copy, then asks for
        // 3 summons in one cast, above the cap of 2.
        var layout = LitJson.JsonMapper.ToObject(data.effects[0].data.ToJson());
        layout["amount"] = 3;
        data.effects = new List<Dynamic_MonoBehaviour> { new Dynamic_MonoBehaviour(layout) };
        var over = Build(data, 1);
        // Casting on itself: with the amount over the cap, no summon appears and no
        // SummonMaxAmount is added.
        over.actions[0].Do(over);
        Assert.DoesNotContain(Hero.allHeros, h => h.isSummoned);
        Assert.Empty(over.GetComponents<SummonMaxAmount>());

        var caller = Build(1003, 1);
        caller.actions[0].Do(caller);
        caller.actions[0].Do(caller);               // at the cap of 2
        // DestroyImmediate removes the Summoned mark at once, unlike the queued Destroy, so the
        // next cast already sees it gone.
        UnityEngine.Object.DestroyImmediate(Hero.allHeros.First(h => h.isSummoned).GetComponent<Summoned>());
        caller.actions[0].Do(caller);
        // The stripped hero still reports isSummoned, so three stand, yet the cap count stays at 2
        // because it no longer counts.
        Assert.Equal(3, Hero.allHeros.Count(h => h.isSummoned && h.state == HeroState.NORMAL));
        Assert.Equal(2, caller.GetComponents<SummonMaxAmount>().Single().count);
    }

    [Fact]
    public void Summoned_DiesAfterItsDuration()
    {
        Fresh();
        var caller = Build(1003, 5);
        caller.actions[0].Do(caller);
        var wolf = Hero.allHeros.Single(h => h.isSummoned);
        // Alive after 14.5 s and dead after 15.5 s, so its duration lies between the two.
        Frames(14.5f);
        Assert.True(wolf);
        Frames(1f);
        Assert.False(wolf);
        Assert.Equal(HeroState.DIE, wolf.state);
    }

    // 17: a finished particle is recycled, a live one is not
    [Fact]
    public void ParticleRecycler_RecyclesWhenParticlesFinish()
    {
        // Reset first, since this test itself sets isQuit at its end.
        DotaProxy.Get().isQuit = false;
        Frames(0.05f);
        var done = new GameObject("fx_done");
        done.AddComponent<ParticleSystem>().duration = 0.2f;
        done.AddComponent<ParticleRecycler>();
        var loop = new GameObject("fx_loop");
        loop.AddComponent<ParticleSystem>().loop = true;
        loop.AddComponent<ParticleRecycler>();
        Frames(1f);
        // Passes whether the recycler destroyed the object or only deactivated it; with a 0.2 s
        // duration the stub particle is dead well within the second.
        Assert.False(done && done.activeSelf);
        Assert.True(loop && loop.activeSelf);
        DotaProxy.Get().isQuit = true;              // the fight quits: every fx goes
        Frames(0.1f);
        Assert.False(loop && loop.activeSelf);
    }

    // 18: damage text and bar against the top score
    [Fact]
    public void HeroStatisticsItem_ShowsDamageAndBar()
    {
        var item = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/HeroStatisticsItem"))).GetComponent<HeroStatisticsItem>();
        item.UpdateContent(300, 1200);
        Assert.Equal("300", item.txtHurt.text);
        Frames(1.2f);
        // 300 of a top score of 1200 gives 0.25, read after 1.2 s of frames.
        Assert.Equal(0.25f, item.barHurt.value, 3);
        item.UpdateContent(50, 0);
        Frames(1.2f);
        Assert.Equal("50", item.txtHurt.text);
        // A top score of 0 leaves the bar at 0.
        Assert.Equal(0f, item.barHurt.value, 3);
        UnityEngine.Object.Destroy(item.gameObject);
    }

    // 12: from the defender panel through 39005, the fight and 39006 to the plunder card
    static string PathOf(string tail)
    {
        // Each line of Show's text is cut at its first space; the first such token ending in tail
        // is returned, and First throws if none does.
        return TestHost.Show().Split('\n').Select(l => l.Split(' ')[0]).First(p => p.EndsWith(tail));
    }

    static void Plunder(NetProtocol.PlunderTreasureData target)
    {
        // The server offers only the target under test before the panel is hidden and shown again.
        Servers.Program.game.treasure.targets = new[] { target };
        TestHost.Notify("HIDE_TREASUREPANEL");
        TestHost.Notify("SHOW_TREASUREPANEL");
        TestHost.Click(PathOf("MenuItem/btnFind"));
        TestHost.Wait(3);
        TestHost.Click(PathOf("plunderObj/btnDefHero1"));
        TestHost.Click("UIRoot/TreasureDefTeamPanel/btnPlunder");
        // Clearing the log just before the confirm click leaves only lines from the fight onward
        // for the Logged checks.
        TestHost.ClearLog();
        TestHost.Click("UIRoot/FormationModule/btnConfirm");
    }

    [Fact]
    public void PlunderFight_BuildsBothSides_ALossShowsNoReward()
    {
        // Boot and a server reset give each of these tests the same starting game.
        TestHost.Boot();
        Servers.Program.game.Reset();
        Plunder(Servers.Program.game.treasure.targets[1]);  // Brann 99000 against our 3300; the win is TreasureTests.WonFightShowsRewardOnPlunderCard
        Assert.True(TestHost.Logged("[dota] Snatch Lorvara (3 heroes) vs Brann (1 heroes)"));
        Assert.True(TestHost.Logged("[dota] Axe Warrior_1 grade 4: HeroPropertyEffect, RateArmor"));
        Assert.True(TestHost.Logged("[dota] fight over, result 0"));
        // A lost fight must leave no treasure reward and no win object on the screen.
        Assert.Empty(TreasureManager.Instance.treasureReward);
        Assert.DoesNotContain("winObj", TestHost.Show());
    }

    [Fact]
    public void EnterTreasureCmd_SendsNothingWithoutHeroesOrMercenary_AndAMercenaryAloneFights()
    {
        TestHost.Boot();
        Servers.Program.game.Reset();
        // Saved so the finally block can put the treasure team back for later tests.
        var team = HeroManager.instance.GetTeamHeroIDs((byte)TeamData.Type.Treasure);
        TreasureManager.Instance.nowPlunderHeroList = new NetProtocol.EnemyHeroList[0];
        TreasureManager.Instance.plunderPlayerId = 20002;
        TreasureManager.Instance.setMineId = 102;
        HeroManager.instance.SetTeam((byte)TeamData.Type.Treasure, new int[0]);
        try
        {
            TestHost.ClearLog();
            TestHost.Notify("ENTER_TREASURE_FIGHT");
            // With no heroes in the team and no mercenary, no 39005 request may be sent.
            Assert.False(TestHost.Logged("send 39005"));

            // A mercenary alone in the treasure slot is enough for the next notify to start the
            // fight.
            HeroManager.instance.mercenaryData[(byte)TeamData.Type.Treasure] = new GuildMercenaryData
            {
                mercenaryData = new GuildMercenaryData.Mercenary { playerId = 20012, heroId = 1006 }
            };
            TestHost.Notify("ENTER_TREASURE_FIGHT");
            Assert.True(TestHost.Logged("[dota] Iron Knight_1 grade 3: OnPreDieDoAction"));
            Assert.True(TestHost.Logged("(1 heroes) vs Vesna (1 heroes) on bg_mine_gold"));   // the background of the mine template
            Assert.True(TestHost.Logged("fight over, result 1"));                 // 1500 against 1500: a tie goes to the plunderer
        }
        finally
        {
            HeroManager.instance.mercenaryData.Clear();
            HeroManager.instance.SetTeam((byte)TeamData.Type.Treasure, team);
        }
    }
}
