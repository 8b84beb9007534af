// Stand-in for the platform store/sign-in SDK (the native plugin behind SDKHelper): the Facebook bind view signs the
// user in at once as the configured Facebook user and reports success to the callback.
using System;

public class SDKUserInfo
{
    public string id;
}

public static class PlatformSDK
{
    public static string fbUserId = "100000000000001";
    public static SDKUserInfo userInfo;

    public static void ShowBindView(Action onSuccess)
    {
        FB.UserId = fbUserId;
        userInfo = new SDKUserInfo { id = fbUserId };
        onSuccess();
    }

    public static SDKUserInfo GetUserInfo() { return userInfo; }
}
