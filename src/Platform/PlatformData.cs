/*
 * Defines one platform configuration row and the enums its fields use. Numeric enum values reach
 * other code: GameConfig stores the PlatformDataEnum value as PLATFORM_GAMEID and an SDKPlatform
 * value as FACEBOOKID, and AccountManager returns SDKPlatform as mainPlatformId. settings.json
 * names a row by its PlatformDataEnum member name, so renaming a member breaks that lookup.
 */
using System;

// 平台表的一行（PlatformDataAll.all）
public class PlatformData
{
    /// <summary>
    /// GameConfig.Load compares this with the parsed settings name to select the row.
    /// </summary>
    public PlatformDataEnum id;
    public SDKPlatform platform;
    public SDKChannelLabel channelLabel;
    public VersionType versionType;
    public Language language;
    /// <summary>
    /// GameConfig.Load takes address, game port and host from settings.json rather than from these
    /// fields.
    /// </summary>
    public string ip;
    public string defaultIp;
    public int port;
    /// <summary>
    /// Copied to GameConfig.BINDPORT.
    /// </summary>
    public int bindPort;
    public string host;
    public string payCallbackUrl;
    public string payCallbackUrlSandBox;
    public string version;
    public string bundleVersion;
    public string platform_gameKey;
    public bool isJailbreak;
    public PlatformDataOther[] other;
}

[Serializable]
public class PlatformDataOther { }

public enum PlatformDataEnum
{
    /// <summary>
    /// Numbering starts at 1 and each later member adds one, so inserting or reordering members
    /// shifts every later id.
    /// </summary>
    lorvara_facebook_android_release = 1, lorvara_facebook_ios_release, lorvara_facebook_web_release,
    lorvara_kongregate_web_release, lorvara_xplay_android_develop, lorvara_xplay_android_release,
    lorvara_facebook_android_develop, lorvara_facebook_ios_develop, lorvara_facebook_web_develop,
    lorvara_kongregate_web_develop,
    jaltelin_uc_android_release, jaltelin_uc_dg_android_release, jaltelin_lengjing_android_release,
    jaltelin_4399_android_release, jaltelin_muzhiwan_android_release, jaltelin_leju_android_release,
    jaltelin_one_sdk_pp_ios_release, jaltelin_one_sdk_xy_ios_release, jaltelin_one_sdk_91_ios_release,
    jaltelin_one_sdk_aisi_ios_release, jaltelin_one_sdk_itools_ios_release, jaltelin_one_sdk_kuaiyong_ios_release,
    jaltelin_one_sdk_tongbutui_ios_release, jaltelin_haima_ios_release, jaltelin_vivo_android_release,
    jaltelin_fanyue_android_release, jaltelin_yxd_a422_android_release, jaltelin_yxd_a423_android_release,
    jaltelin_yxd_baidu_android_release, jaltelin_le8_ios_release, jaltelin_yxq_android_release,
    jaltelin_qixiazi_android_release, jaltelin_aiyouxi_android_release, jaltelin_liantong_android_release,
    dorvevia_qzone_web_release, dorvevia_russia_web_develop, dorvevia_qzone_web_develop,
    dorvevia_russia_android_release, dorvevia_russia_android_debug, dorvevia_russia_ios_debug,
    Debug_ZH_CN, Debug_EN_US, Debug_lorvara, Debug_jaltelin, Debug_dorvevia, Debug_dorvevia_lorvara,
    Debug_fanyue, Debug_youlu,
}

public enum SDKPlatform
{
    /// <summary>
    /// Numbered from 0: zalmerio is 0 and lorvara_facebook is 1, the value GameConfig.FACEBOOKID
    /// holds.
    /// </summary>
    zalmerio, lorvara_facebook, lorvara_kongregate, lorvara_xplay,
    uc, uc_donggu, jaltelin_lengjing, jaltelin_4399, jaltelin_muzhiwan, jaltelin_leju, jaltelin_onesdk,
    jaltelin_haima, jaltelin_vivo, jaltelin_fanyue, jaltelin_yxd_a422, jaltelin_yxd_a423, jaltelin_yxd_baidu,
    jaltelin_le8, jaltelin_yxq, jaltelin_qixiazi, jaltelin_aiyouxi, jaltelin_liantong,
    dorvevia_qzone, dorvevia_russia_appstore, dorvevia_russia_googleplay,
}

public enum SDKChannelLabel
{
    NONE, CHANNEL_kongregate, CHANNEL_xplay, CHANNEL_4399, CHANNEL_muzhiwan, CHANNEL_leju, CHANNEL_ppzhushou,
    CHANNEL_xyyouxizhushou, CHANNEL_91, CHANNEL_aisi, CHANNEL_itools, CHANNEL_kuaiyong, CHANNEL_tongbutui,
    CHANNEL_vivo, CHANNEL_fanyue, CHANNEL_yxd_a422, CHANNEL_yxd_a423, CHANNEL_yxd_baidu, CHANNEL_le8,
    CHANNEL_yxq, CHANNEL_qixiazi, CHANNEL_aiyouxi, CHANNEL_liantong, CHANNEL_qzone,
}

public enum VersionType { release }

public enum Language { ZH_CN, EN_US, ES_ES, RU_RU, JA }

public enum JZBuildTarget { }
