using System;
using UnityEngine;

/// <summary>
/// 时间: the clock the countdowns share. It follows game time (Time.time) from the moment it was first used, so a
/// "wait" of the host moves it as it moves the countdowns.
/// </summary>
public class TimeManager
{
    static TimeManager _instance;
    public static TimeManager instance { get { return _instance ?? (_instance = new TimeManager()); } }

    readonly DateTime _start = DateTime.Now;
    readonly float _startGameTime = Time.time;

    public DateTime GetNowTime()
    {
        return _start.AddSeconds(Time.time - _startGameTime);
    }

    /// <summary>Unix seconds now.</summary>
    public long GetNowSeconds()
    {
        return new DateTimeOffset(GetNowTime()).ToUnixTimeSeconds();
    }

    /// <summary>Seconds from a unix time to now.</summary>
    public long GetTimeInterval(long unixTime)
    {
        return GetNowSeconds() - unixTime;
    }
}
