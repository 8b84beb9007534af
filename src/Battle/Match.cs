using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public enum HeroProperty { ATTACK, MAGIC, DEFENSE, ANTIMAGIC, PHYCRIT, HEALTH, SPEED, ATTUP, PHYDEFUP, MAGDEFUP }
public enum EffectPos { BODY }
public enum SkillPos { ATTACK, SKILL1, SKILL2 }
public enum HeroAnimation { }
public enum HeroState { NORMAL, DIE }
public enum HeroType { Strength, Intelligence }
public enum FloatTextType { BUFF, DEBUFF }
public enum HitTargetType { TARGET, SELF }
[Flags] public enum LegalTargetType { SELF = 1, FRIEND = 2, ENEMY = 4 }

/// <summary>Decides whether a target is legal for an owner: itself, its own side or the other side.</summary>
public class LegalTargetTypeAdjust
{
    LegalTargetType _type;
    public LegalTargetTypeAdjust(LegalTargetType type) { _type = type; }
    public bool IsLegal(Hero owner, Hero target)
    {
        if (owner == null || target == null) return false;
        if (owner == target) return (_type & LegalTargetType.SELF) != 0;
        return (_type & (owner.realTeamID == target.realTeamID ? LegalTargetType.FRIEND : LegalTargetType.ENEMY)) != 0;
    }
}

public class HeroPropertyData
{
    public EffectPos fxPos;
    public string fxName;
    public HeroProperty property;
    public int baseValue;
    public int deltaByLv;
}

/// <summary>Frame data for the display: a fx ends.</summary>
public class FFXDie
{
    public int id;
    public FFXDie(int id) { this.id = id; }
}

/// <summary>Frame data for the display: a floating text over a hero.</summary>
public class FFloatText
{
    public Hero hero;
    public FloatTextType type;
    public string text;
    public FFloatText(Hero hero, FloatTextType type, string text) { this.hero = hero; this.type = type; this.text = text; }
}

public class MatchSummonPartner
{
    public short id;
    public int tplId;
    public string positionX, positionY, positionZ;
}

/// <summary>One match: the summons it recorded, replayed in the same order.</summary>
public class Match
{
    Queue<MatchSummonPartner> _summons = new Queue<MatchSummonPartner>();
    public List<MatchSummonPartner> record = new List<MatchSummonPartner>();
    public void PushSummonedPartner(MatchSummonPartner sp) { record.Add(sp); _summons.Enqueue(sp); }
    public MatchSummonPartner PopSummonedPartner() { return _summons.Count > 0 ? _summons.Dequeue() : null; }
}

/// <summary>An object of the match: a game object (as the Pool gives it) with its position.</summary>
public class MatchObject
{
    public GameObject gameObject;
    public MatchObject(GameObject go) { gameObject = go ?? new GameObject("MatchObject"); }
    public MatchObject(string name) { gameObject = new GameObject(name); }
    public Vector3 position { get { return gameObject.transform.localPosition; } set { gameObject.transform.localPosition = value; } }
    public T AddComponent<T>() where T : Component { return gameObject.AddComponent<T>(); }
    public void AddChild(MatchObject child) { child.gameObject.transform.SetParent(gameObject.transform, false); }
}

/// <summary>Behaviour of a match object, with the match's own life calls.</summary>
public class MatchBehavior : MonoBehaviour
{
    MatchObject _mo;
    public MatchObject matchObject { get { return _mo ?? (_mo = new MatchObject(gameObject)); } }
    protected void Awake() { _Awake(); }
    protected void Start() { _Start(); }
    protected void OnDestroy() { _Destroy(); }
    protected virtual void _Awake() { }
    protected virtual void _Start() { }
    protected virtual void _Destroy() { }
}

/// <summary>The running match: frame data for the display, match time, both team roots, the summon record.</summary>
public class MatchManager
{
    static MatchManager _instance;
    public static MatchManager instance { get { return _instance ?? (_instance = new MatchManager()); } }
    public static void Reset() { _instance = null; }
    public List<object> frameData = new List<object>();
    public float deltaTime { get { return Time.deltaTime; } }
    public Match match = new Match();
    public MatchObject myTeamMO = new MatchObject("MyTeam");
    public MatchObject oppTeamMO = new MatchObject("OppTeam");
    public void PushFrameData(object data) { frameData.Add(data); }
}

/// <summary>The display side of the match: the shown hero for a match hero (the same object here).</summary>
public class DisplayManager
{
    public static DisplayManager instance = new DisplayManager();
    public Hero GetHero(Hero hero) { return hero; }
}

/// <summary>Calls back after a span of match time while its owner lives.</summary>
public class WaitForSuperAction
{
    public static void Do(MonoBehaviour owner, float time, Action callback) { owner.StartCoroutine(_Wait(owner, time, callback)); }
    static IEnumerator _Wait(MonoBehaviour owner, float time, Action callback)
    {
        for (float t = 0; t < time; t += MatchManager.instance.deltaTime) yield return null;
        if (owner) callback();
    }
}

/// <summary>Layout of a dynamically added behaviour: its type name and its values from the template data.</summary>
public class Dynamic_MonoBehaviour
{
    public string type;
    public JsonData data;
    public Dynamic_MonoBehaviour(JsonData data) { this.data = data; type = GetString("type"); }
    JsonData _Get(string key) { return data.ContainsKey(key) ? data[key] : null; }
    static float _F(JsonData d) { return d.IsInt ? (int)d : d.IsLong ? (long)d : (float)(double)d; }
    public int GetInt(string key) { var d = _Get(key); return d == null ? 0 : (int)_F(d); }
    public int GetEnum(string key) { return GetInt(key); }
    public float GetFloat(string key) { var d = _Get(key); return d == null ? 0 : _F(d); }
    public bool GetBool(string key) { var d = _Get(key); return d != null && (bool)d; }
    public string GetString(string key) { var d = _Get(key); return d == null ? string.Empty : (string)d; }
    public LegalTargetType GetLegalTargetType(string key) { return (LegalTargetType)GetInt(key); }
    public int[] GetEnums(string key)
    {
        var d = _Get(key);
        var r = new int[d == null ? 0 : d.Count];
        for (int i = 0; i < r.Length; i++) r[i] = (int)d[i];
        return r;
    }
    public Vector3 GetVector3(string key) { var d = _Get(key); return d == null ? Vector3.zero : new Vector3(_F(d[0]), _F(d[1]), _F(d[2])); }
    public Color GetColor(string key) { var d = _Get(key); return d == null ? Color.white : new Color(_F(d[0]), _F(d[1]), _F(d[2]), _F(d[3])); }
    public HeroPropertyData[] GetHeroPropertyDatas(string key)
    {
        var d = _Get(key);
        var r = new HeroPropertyData[d == null ? 0 : d.Count];
        for (int i = 0; i < r.Length; i++)
        {
            var l = new Dynamic_MonoBehaviour(d[i]);
            r[i] = new HeroPropertyData { fxPos = (EffectPos)l.GetInt("fxPos"), fxName = l.GetString("fxName"), property = (HeroProperty)l.GetInt("property"), baseValue = l.GetInt("baseValue"), deltaByLv = l.GetInt("deltaByLv") };
        }
        return r;
    }
}
