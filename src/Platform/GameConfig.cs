/*
 * Load must run before these statics are read. It parses settings.json and maps its platformId
 * name to a row of PlatformDataAll.all. Language, bind port and game id come from that row, while
 * address, game port and CDN host come from the settings.
 */
using System;
using System.IO;
using LitJson;

// 启动配置：Resources/settings.json 指定平台表的一行，地址都由设置覆盖（127.0.0.1）
public static class GameConfig
{
    public static PlatformData platformData;
    public static string IP;
    public static int GAMEPORT;
    public static int BINDPORT;
    public static string HOST;
    public static Language LANGUAGE;
    public static long PLATFORM_GAMEID;
    public static long FACEBOOKID = (long)SDKPlatform.lorvara_facebook;

    public static void Load(string settingsFile = null)
    {
        JsonData s = JsonMapper.ToObject(File.ReadAllText(settingsFile ?? Path.Combine(ResourcesDir(), "settings.json")));
        var id = (PlatformDataEnum)Enum.Parse(typeof(PlatformDataEnum), (string)s["platformId"]);
        // An unknown name throws in Enum.Parse; a name with no row leaves pd null, and the next
        // line throws.
        PlatformData pd = Array.Find(PlatformDataAll.all, p => p.id == id);
        platformData = pd;
        LANGUAGE = pd.language;
        BINDPORT = pd.bindPort;
        PLATFORM_GAMEID = (long)pd.id;
        IP = (string)s["ip"];
        GAMEPORT = (int)s["gamePort"];
        HOST = (string)s["cdnHost"];
    }

    // 与引擎相同（UnityEngine.Resources.root）
    public static string ResourcesDir()
    {
        return UnityEngine.Resources.root;
    }
}
