using UnityEngine;

/// <summary>
/// 声音开关: 音乐开关存在 GamePrefs "music_active" (1 开, 0 关), 音效跟随界面设置.
/// </summary>
public static class Audio
{
    public static bool sfxActive = true;

    public static bool musicActive
    {
        get { return GamePrefs.GetInt("music_active", 1) == 1; }
        set { GamePrefs.SetInt("music_active", value ? 1 : 0); }
    }

    public static void PlayClickOk()
    {
        if (sfxActive) Debug.Log("[audio] click_ok");
    }
}
