/*
 * One shared account record: platform and user ids are read live from GameConfig and the current
 * player. The Facebook bind flag goes through GamePrefs, so each set is saved to disk.
 */
using System;
using System.Security.Cryptography;
using System.Text;

// 账号信息；fbBinded 存在 GamePrefs 的 "fb_BINDED"
public class AccountManager
{
    public static readonly AccountManager instance = new AccountManager();

    // 主账号：当前平台 + 游戏服给的玩家 id
    public long mainPlatformId { get { return (long)GameConfig.platformData.platform; } }
    public string mainUserId { get { return PlayerManager.me.playerId.ToString(); } }
    public int gameServerNo = 1;
    public string BindedUserId;

    public int fbBinded
    {
        get { return GamePrefs.GetInt("fb_BINDED"); }
        set { GamePrefs.SetInt("fb_BINDED", value); }
    }
}

public static class MD5Util
{
    public static string Encrypt(string text, bool upper)
    {
        // Convert.ToHexString yields uppercase, so upper returns it unchanged; the 16-byte hash
        // gives 32 characters.
        string hex = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text)));
        return upper ? hex : hex.ToLowerInvariant();
    }
}
