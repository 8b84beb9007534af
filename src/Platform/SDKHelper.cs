/*
 * Thin wrappers over the platform SDK and Facebook calls, each reached through a shared instance.
 */
using System;
using System.Collections.Generic;

// 平台 SDK 的封装（替身：stubs/SDK/PlatformSDK）
public class SDKHelper
{
    public static readonly SDKHelper instance = new SDKHelper();
    Action _onBindSuccess;

    /// <summary>
    /// Holds one callback; a new registration replaces the previous one.
    /// </summary>
    public void RegistOnBindSuccess(Action callback) { _onBindSuccess = callback; }

    public void ShowBindFBView()
    {
        // The field is read when binding succeeds, so the registration current at that moment
        // runs, or nothing if none exists.
        PlatformSDK.ShowBindView(() => { if (_onBindSuccess != null) _onBindSuccess(); });
    }

    public SDKUserInfo GetUserInfo() { return PlatformSDK.GetUserInfo(); }
}

public class FaceBookHelper
{
    public static readonly FaceBookHelper instance = new FaceBookHelper();

    public string BINDFACEBOOKID { get { return FB.UserId; } }

    public void logEvent(string name, float? valueToSum = null, Dictionary<string, object> parameters = null)
    {
        FB.LogAppEvent(name, valueToSum, parameters);
    }
}
