/// <summary>
/// Holds a static table of build-target settings, with one PlatformData entry for each combination
/// of SDK platform, channel, release or develop build, and language. The version constants are
/// copied into the entries' version and bundleVersion fields. Each entry also pairs an
/// account-server address and two ports with a resource host URL and payment callback URLs. An
/// object initializer fills each entry, so a member it leaves out, such as versionType,
/// channelLabel or other, keeps whatever default PlatformData gives it. As a result, other is an
/// empty array only in the entries that assign one.
/// </summary>
public class PlatformDataAll
{
	/// <summary>
	/// This is the game version for the lorvara entries. It is also reused by the dorvevia entries
	/// and most of the Debug entries. The value is also written out literally inside those entries'
	/// host paths, such as ".../android/1.0.0/". Changing this constant does not move the download
	/// folder, so update both together.
	/// </summary>
	public const string LORVARA_VERSION = "1.0.0";
	/// <summary>
	/// This is the bundle version paired with LORVARA_VERSION. It is used as bundleVersion
	/// everywhere LORVARA_VERSION is used as version. It happens to equal LORVARA_VERSION, but
	/// the two are separate so they can diverge.
	/// </summary>
	public const string LORVARA_BUNDLE_VERSION = "1.0.0";
	/// <summary>
	/// The jaltelin entries use this as bundleVersion, not as version. Their host paths also
	/// hard-code "1.0.7", so a bump here leaves every jaltelin download address pointing at the old
	/// folder until each path is edited.
	/// </summary>
	public const string JALTELIN_VERSION = "1.0.7";
	/// <summary>
	/// The jaltelin entries use this as version, while bundleVersion takes JALTELIN_VERSION. For
	/// example, a jaltelin entry reports version 1.0.9 with bundleVersion 1.0.7. The two constants
	/// are meant to differ and should not be merged.
	/// </summary>
	public const string JALTELIN_VERSION_SERVER = "1.0.9";
	/// <summary>
	/// This constant is not referenced by any entry in this table. The dorvevia entries take their
	/// version from the LORVARA constants instead.
	/// </summary>
	public const string DORVEVIA_VERSION = "1.0.0";

	/// <summary>
	/// The array is built once, in the order the entries are written, when the class is first
	/// initialised. It is public, static and not readonly, so any code can replace the array or
	/// change an entry's fields, and the change holds for the rest of the run. The version fields
	/// take their values from const members, which are substituted where they are used. Editing a
	/// constant therefore changes only the entries in code that is compiled again. It does not
	/// rewrite the version folders typed into the host strings.
	/// </summary>
	public static PlatformData[] all = new PlatformData[]{new PlatformData(){
		// In each entry, port is the account-system port and bindPort is the account-binding port,
		// as the trailing comments state. The two ports are set independently. The lorvara entries
		// use 7303 and 7304, but the jaltelin release entries pair 10301 with 7302, so the binding
		// port cannot be derived from the account port. In release entries, ip is usually a host
		// name while defaultIp is a numeric address. Every non-empty host here ends with a slash.
		id = PlatformDataEnum.lorvara_facebook_android_release,
		platform = SDKPlatform.lorvara_facebook,
		versionType = VersionType.release,
		language = Language.EN_US,           // 游戏语言包,
		ip = "account-a.example",                           // ip
		defaultIp = "203.0.113.10",// (zalmerio)
		port = 7303,                       // 插件“账号系统”游戏端口
		bindPort = 7304,                   // 插件“账号绑定系统”游戏端口
		host = "https://cdn-a.example/zszb/lorvara/release/en_us/android/1.0.0/",
		payCallbackUrl = "http://203.0.113.10:6005/ps/googleplay.do",   // 支付回调url
		payCallbackUrlSandBox = "http://203.0.113.11:6005/ps/googleplay.do",   // 支付回调url(沙盒)
		version = LORVARA_VERSION,
		bundleVersion = LORVARA_BUNDLE_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.lorvara_facebook_ios_release,
		platform = SDKPlatform.lorvara_facebook,
		versionType = VersionType.release,
		language = Language.EN_US,           // 游戏语言包,
		ip = "account-a.example",                           // ip
		defaultIp = "203.0.113.10",// (zalmerio)
		port = 7303,                       // 插件“账号系统”游戏端口
		bindPort = 7304,                   // 插件“账号绑定系统”游戏端口
		host = "https://cdn-a.example/zszb/lorvara/release/en_us/ios/1.0.0/",
		payCallbackUrl = "http://203.0.113.10:6005/ps/appstore.do",   // 支付回调url
		payCallbackUrlSandBox = "http://203.0.113.11:6005/ps/appstoreSandbox.do",   // 支付回调url(沙盒)
		version = LORVARA_VERSION,
		bundleVersion = LORVARA_BUNDLE_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.lorvara_facebook_web_release,
		platform = SDKPlatform.lorvara_facebook,
		versionType = VersionType.release,
		language = Language.EN_US,           // 游戏语言包,
		ip = "account-a.example",                           // ip
		defaultIp = "203.0.113.10",// (zalmerio)
		port = 7303,                       // 插件“账号系统”游戏端口
		bindPort = 7304,                   // 插件“账号绑定系统”游戏端口
		host = "https://cdn-a.example/zszb/lorvara/release/en_us/web/1.0.0/",
		payCallbackUrl = "http://account-a.example:6005/ps/facebook.do",   // 支付回调url
		payCallbackUrlSandBox = "http://203.0.113.11:6005/ps/facebookTest.do",   // 支付回调url(沙盒)
		version = LORVARA_VERSION,
		bundleVersion = LORVARA_BUNDLE_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.lorvara_kongregate_web_release,
		platform = SDKPlatform.lorvara_kongregate,
		channelLabel = SDKChannelLabel.CHANNEL_kongregate,
		versionType = VersionType.release,
		language = Language.EN_US,           // 游戏语言包,
		ip = "account-a.example",                           // ip
		defaultIp = "203.0.113.10",// (zalmerio)
		port = 7305,                       // 插件“账号系统”游戏端口
		bindPort = 7306,                   // 插件“账号绑定系统”游戏端口
		host = "https://cdn-a.example/zszb/lorvara/release/en_us/webkgg/1.0.0/",
		payCallbackUrl = "http://account-a.example:6005/ps/kongregateUseItem.do",   // 支付回调url
 		payCallbackUrlSandBox = string.Empty,   // 支付回调url(沙盒)
		version = LORVARA_VERSION,
		bundleVersion = LORVARA_BUNDLE_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
	},new PlatformData(){
		id = PlatformDataEnum.lorvara_xplay_android_develop,
		platform = SDKPlatform.lorvara_xplay,
		channelLabel = SDKChannelLabel.CHANNEL_xplay,
		language = Language.ES_ES,           // 游戏语言包,
		ip = "203.0.113.12",                           // ip
		defaultIp = "203.0.113.12",// (zalmerio)
		port = 7301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = "https://cdn-a.example/develop/zszb/lorvara/es_es/android/1.0.0/",
		payCallbackUrl = "http://203.0.113.12:6005/ps/xplay/callback.do",   // 支付回调url
		payCallbackUrlSandBox = "http://203.0.113.12:6005/ps/xplay/callback.do",   // 支付回调url(沙盒)
		version = LORVARA_VERSION,
		bundleVersion = LORVARA_BUNDLE_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.lorvara_xplay_android_release,
		platform = SDKPlatform.lorvara_xplay,
		channelLabel = SDKChannelLabel.CHANNEL_xplay,
		versionType = VersionType.release,
		language = Language.ES_ES,           // 游戏语言包,
		ip = "203.0.113.13",                           // ip
		defaultIp = "203.0.113.13",// (zalmerio)
		port = 7301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = "https://cdn-a.example/zszb/lorvara/release/es_es/android/1.0.0/",
		payCallbackUrl = "http://203.0.113.13:6005/ps/xplay/callback.do",   // 支付回调url
		payCallbackUrlSandBox = string.Empty,   // 支付回调url(沙盒)
		version = LORVARA_VERSION,
		bundleVersion = LORVARA_BUNDLE_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.lorvara_facebook_android_develop,
		platform = SDKPlatform.lorvara_facebook,
		language = Language.EN_US,           // 游戏语言包,
		ip = "203.0.113.11",                           // ip
		defaultIp = "203.0.113.11",// (zalmerio)
		port = 7303,                       // 插件“账号系统”游戏端口
		bindPort = 7304,                   // 插件“账号绑定系统”游戏端口
		host = "https://cdn-a.example/develop/zszb/lorvara/en_us/android/1.0.0/",
		payCallbackUrl = "http://account-a.example:6005/ps/googleplay.do",   // 支付回调url
		payCallbackUrlSandBox = "http://203.0.113.11:6005/ps/googleplay.do",   // 支付回调url(沙盒)
		version = LORVARA_VERSION,
		bundleVersion = LORVARA_BUNDLE_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.lorvara_facebook_ios_develop,
		platform = SDKPlatform.lorvara_facebook,
		language = Language.EN_US,           // 游戏语言包,
		ip = "203.0.113.11",                           // ip
		defaultIp = "203.0.113.11",// (zalmerio)
		port = 7303,                       // 插件“账号系统”游戏端口
		bindPort = 7304,                   // 插件“账号绑定系统”游戏端口
		host = "https://cdn-a.example/develop/zszb/lorvara/en_us/ios/1.0.0/",
		payCallbackUrl = "http://account-a.example:6005/ps/appstore.do",   // 支付回调url
		payCallbackUrlSandBox = "http://203.0.113.11:6005/ps/appstoreSandbox.do",   // 支付回调url(沙盒)
		version = LORVARA_VERSION,
		bundleVersion = LORVARA_BUNDLE_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.lorvara_facebook_web_develop,
		platform = SDKPlatform.lorvara_facebook,
		language = Language.EN_US,           // 游戏语言包,
		ip = "203.0.113.11",                           // ip
		defaultIp = "203.0.113.11",// (zalmerio)
		port = 7303,                       // 插件“账号系统”游戏端口
		bindPort = 7304,                   // 插件“账号绑定系统”游戏端口
		host = "https://cdn-a.example/develop/zszb/lorvara/en_us/web/1.0.0/",
		payCallbackUrl = "http://account-a.example:6005/ps/facebook.do",   // 支付回调url
		payCallbackUrlSandBox = "http://203.0.113.11:6005/ps/facebookTest.do",   // 支付回调url(沙盒)
		version = LORVARA_VERSION,
		bundleVersion = LORVARA_BUNDLE_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.lorvara_kongregate_web_develop,
		platform = SDKPlatform.lorvara_kongregate,
		channelLabel = SDKChannelLabel.CHANNEL_kongregate,
		language = Language.EN_US,           // 游戏语言包,
		ip = "203.0.113.11",                           // ip
		defaultIp = "203.0.113.11",// (zalmerio)
		port = 7303,                       // 插件“账号系统”游戏端口
		bindPort = 7304,                   // 插件“账号绑定系统”游戏端口
		host = "https://cdn-a.example/develop/zszb/lorvara/en_us/webkgg/1.0.0/",
		payCallbackUrl = "http://203.0.113.11:6005/ps/kongregateUseItem.do",   // 支付回调url
 		payCallbackUrlSandBox = string.Empty,   // 支付回调url(沙盒)
		version = LORVARA_VERSION,
		bundleVersion = LORVARA_BUNDLE_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
	},new PlatformData(){
		id = PlatformDataEnum.jaltelin_uc_android_release,
		platform = SDKPlatform.uc,
		versionType = VersionType.release,
		language = Language.ZH_CN,           // 游戏语言包,
		ip = "account-b.example",                           // ip
		defaultIp = "203.0.113.14",// (zalmerio)
		port = 10301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = "http://resource-b.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_uc/",
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = JALTELIN_VERSION_SERVER,
		bundleVersion = JALTELIN_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.jaltelin_uc_dg_android_release,
		platform = SDKPlatform.uc_donggu,
		versionType = VersionType.release,
		language = Language.ZH_CN,           // 游戏语言包,
		ip = "account-b.example",                           // ip
		defaultIp = "203.0.113.14",// (zalmerio)
		port = 10301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = "http://resource-b.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_uc_donggu/",
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = JALTELIN_VERSION_SERVER,
		bundleVersion = JALTELIN_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.jaltelin_lengjing_android_release,
		platform = SDKPlatform.jaltelin_lengjing,
		versionType = VersionType.release,
		language = Language.ZH_CN,           // 游戏语言包,
		ip = "account-b.example",                           // ip
		defaultIp = "203.0.113.14",// (zalmerio)
		port = 10301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = "http://resource-b.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_lengjing/",
		payCallbackUrl = "http://203.0.113.14:6005/ps/lenjing.do",   // 支付回调url
		payCallbackUrlSandBox = "http://203.0.113.15:6005/ps/lenjing.do",   // 支付回调url(沙盒)
		version = JALTELIN_VERSION_SERVER,
		bundleVersion = JALTELIN_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.jaltelin_4399_android_release,
		platform = SDKPlatform.jaltelin_4399,
		channelLabel = SDKChannelLabel.CHANNEL_4399,
		versionType = VersionType.release,
		language = Language.ZH_CN,           // 游戏语言包,
		ip = "account-b.example",                           // ip
		defaultIp = "203.0.113.14",// (zalmerio)
		port = 10301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = "http://resource-b.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_4399/",
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = JALTELIN_VERSION_SERVER,
		bundleVersion = JALTELIN_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.jaltelin_muzhiwan_android_release,
		platform = SDKPlatform.jaltelin_muzhiwan,
		channelLabel = SDKChannelLabel.CHANNEL_muzhiwan,
		versionType = VersionType.release,
		language = Language.ZH_CN,           // 游戏语言包,
		ip = "account-b.example",                           // ip
		defaultIp = "203.0.113.14",// (zalmerio)
		port = 10301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = "http://resource-b.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_muzhiwan/",
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = JALTELIN_VERSION_SERVER,
		bundleVersion = JALTELIN_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.jaltelin_leju_android_release,
		platform = SDKPlatform.jaltelin_leju,
		channelLabel = SDKChannelLabel.CHANNEL_leju,
		versionType = VersionType.release,
		language = Language.ZH_CN,           // 游戏语言包,
		ip = "account-b.example",                           // ip
		defaultIp = "203.0.113.14",// (zalmerio)
		port = 10301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = "http://resource-b.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_leju/",
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = JALTELIN_VERSION_SERVER,
		bundleVersion = JALTELIN_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.jaltelin_one_sdk_pp_ios_release,
		platform = SDKPlatform.jaltelin_onesdk,
		channelLabel = SDKChannelLabel.CHANNEL_ppzhushou,
		versionType = VersionType.release,
		language = Language.ZH_CN,           // 游戏语言包,
		ip = "account-b.example",                           // ip
		defaultIp = "203.0.113.14",// (zalmerio)
		port = 10301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = "http://resource-b.example:6020/zszb/jaltelin/release/zh_cn/ios/1.0.7/jaltelin_pp/",
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = JALTELIN_VERSION_SERVER,
		bundleVersion = JALTELIN_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.jaltelin_one_sdk_xy_ios_release,
		platform = SDKPlatform.jaltelin_onesdk,
		channelLabel = SDKChannelLabel.CHANNEL_xyyouxizhushou,
		versionType = VersionType.release,
		language = Language.ZH_CN,           // 游戏语言包,
		ip = "account-b.example",                           // ip
		defaultIp = "203.0.113.14",// (zalmerio)
		port = 10301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = "http://resource-b.example:6020/zszb/jaltelin/release/zh_cn/ios/1.0.7/jaltelin_xy/",
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = JALTELIN_VERSION_SERVER,
		bundleVersion = JALTELIN_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.jaltelin_one_sdk_91_ios_release,
		platform = SDKPlatform.jaltelin_onesdk,
		channelLabel = SDKChannelLabel.CHANNEL_91,
		versionType = VersionType.release,
		language = Language.ZH_CN,           // 游戏语言包,
		ip = "account-b.example",                           // ip
		defaultIp = "203.0.113.14",// (zalmerio)
		port = 10301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = "http://resource-b.example:6020/zszb/jaltelin/release/zh_cn/ios/1.0.7/jaltelin_91/",
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = JALTELIN_VERSION_SERVER,
		bundleVersion = JALTELIN_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.jaltelin_one_sdk_aisi_ios_release,
		platform = SDKPlatform.jaltelin_onesdk,
		channelLabel = SDKChannelLabel.CHANNEL_aisi,
		versionType = VersionType.release,
		language = Language.ZH_CN,           // 游戏语言包,
		ip = "account-b.example",                           // ip
		defaultIp = "203.0.113.14",// (zalmerio)
		port = 10301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = "http://resource-b.example:6020/zszb/jaltelin/release/zh_cn/ios/1.0.7/jaltelin_aisi/",
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = JALTELIN_VERSION_SERVER,
		bundleVersion = JALTELIN_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.jaltelin_one_sdk_itools_ios_release,
		platform = SDKPlatform.jaltelin_onesdk,
		channelLabel = SDKChannelLabel.CHANNEL_itools,
		versionType = VersionType.release,
		language = Language.ZH_CN,           // 游戏语言包,
		ip = "account-b.example",                           // ip
		defaultIp = "203.0.113.14",// (zalmerio)
		port = 10301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = "http://resource-b.example:6020/zszb/jaltelin/release/zh_cn/ios/1.0.7/jaltelin_itools/",
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = JALTELIN_VERSION_SERVER,
		bundleVersion = JALTELIN_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.jaltelin_one_sdk_kuaiyong_ios_release,
		platform = SDKPlatform.jaltelin_onesdk,
		channelLabel = SDKChannelLabel.CHANNEL_kuaiyong,
		versionType = VersionType.release,
		language = Language.ZH_CN,           // 游戏语言包,
		ip = "account-b.example",                           // ip
		defaultIp = "203.0.113.14",// (zalmerio)
		port = 10301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = "http://resource-b.example:6020/zszb/jaltelin/release/zh_cn/ios/1.0.7/jaltelin_kuaiyong/",
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = JALTELIN_VERSION_SERVER,
		bundleVersion = JALTELIN_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.jaltelin_one_sdk_tongbutui_ios_release,
		platform = SDKPlatform.jaltelin_onesdk,
		channelLabel = SDKChannelLabel.CHANNEL_tongbutui,
		versionType = VersionType.release,
		language = Language.ZH_CN,           // 游戏语言包,
		ip = "account-b.example",                           // ip
		defaultIp = "203.0.113.14",// (zalmerio)
		port = 10301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = "http://resource-b.example:6020/zszb/jaltelin/release/zh_cn/ios/1.0.7/jaltelin_tongbutui/",
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = JALTELIN_VERSION_SERVER,
		bundleVersion = JALTELIN_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.jaltelin_haima_ios_release,
		platform = SDKPlatform.jaltelin_haima,
		versionType = VersionType.release,
		language = Language.ZH_CN,           // 游戏语言包,
		ip = "account-b.example",                           // ip
		defaultIp = "203.0.113.14",// (zalmerio)
		port = 10301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = "http://resource-b.example:6020/zszb/jaltelin/release/zh_cn/ios/1.0.7/jaltelin_haima/",
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = JALTELIN_VERSION_SERVER,
		bundleVersion = JALTELIN_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.jaltelin_vivo_android_release,
		platform = SDKPlatform.jaltelin_vivo,
		channelLabel = SDKChannelLabel.CHANNEL_vivo,
		language = Language.ZH_CN,           // 游戏语言包,
		ip = "203.0.113.15",                           // ip
		defaultIp = "203.0.113.14",// (zalmerio)
		port = 7301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = "http://resource-b.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_vivo/",
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = JALTELIN_VERSION_SERVER,
		bundleVersion = JALTELIN_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.jaltelin_fanyue_android_release,
		platform = SDKPlatform.jaltelin_fanyue,
		channelLabel = SDKChannelLabel.CHANNEL_fanyue,
		versionType = VersionType.release,
		language = Language.ZH_CN,           // 游戏语言包,
		ip = "account-b.example",                           // ip
		defaultIp = "203.0.113.14",// (zalmerio)
		port = 10302,                       // 插件“账号系统”游戏端口
		bindPort = 7304,                   // 插件“账号绑定系统”游戏端口
		host = "http://resource-b.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_fanyue/",
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = JALTELIN_VERSION_SERVER,
		bundleVersion = JALTELIN_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.jaltelin_yxd_a422_android_release,
		platform = SDKPlatform.jaltelin_yxd_a422,
		channelLabel = SDKChannelLabel.CHANNEL_yxd_a422,
		language = Language.EN_US,           // 游戏语言包,
		ip = "203.0.113.15",                           // ip
		defaultIp = "203.0.113.14",// (zalmerio)
		port = 7301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = "http://resource-b.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_yxd_a422/",
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = JALTELIN_VERSION_SERVER,
		bundleVersion = JALTELIN_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.jaltelin_yxd_a423_android_release,
		platform = SDKPlatform.jaltelin_yxd_a423,
		channelLabel = SDKChannelLabel.CHANNEL_yxd_a423,
		versionType = VersionType.release,
		language = Language.EN_US,           // 游戏语言包,
		ip = "account-b.example",                           // ip
		defaultIp = "203.0.113.14",// (zalmerio)
		port = 10301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = "http://resource-b.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_yxd_a422/",
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = JALTELIN_VERSION_SERVER,
		bundleVersion = JALTELIN_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.jaltelin_yxd_baidu_android_release,
		platform = SDKPlatform.jaltelin_yxd_baidu,
		channelLabel = SDKChannelLabel.CHANNEL_yxd_baidu,
		versionType = VersionType.release,
		language = Language.EN_US,           // 游戏语言包,
		ip = "account-b.example",                           // ip
		defaultIp = "203.0.113.14",// (zalmerio)
		port = 10301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = "http://resource-b.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_yxd_a422/",
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = JALTELIN_VERSION_SERVER,
		bundleVersion = JALTELIN_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.jaltelin_le8_ios_release,
		platform = SDKPlatform.jaltelin_le8,
		channelLabel = SDKChannelLabel.CHANNEL_le8,
		versionType = VersionType.release,
		language = Language.EN_US,           // 游戏语言包,
		isJailbreak = true,
		ip = "account-b.example",                           // ip
		defaultIp = "203.0.113.14",// (zalmerio)
		port = 10301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = "http://resource-b.example:6020/zszb/jaltelin/release/zh_cn/ios/1.0.7/jaltelin_le8/",
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = JALTELIN_VERSION_SERVER,
		bundleVersion = JALTELIN_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.jaltelin_yxq_android_release,
		platform = SDKPlatform.jaltelin_yxq,
		channelLabel = SDKChannelLabel.CHANNEL_yxq,
		language = Language.ZH_CN,           // 游戏语言包,
		isJailbreak = true,
		ip = "203.0.113.15",                           // ip
		defaultIp = "203.0.113.14",// (zalmerio)
		port = 7301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = "http://resource-b.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_yxq/",
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = JALTELIN_VERSION_SERVER,
		bundleVersion = JALTELIN_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.jaltelin_qixiazi_android_release,
		platform = SDKPlatform.jaltelin_qixiazi,
		channelLabel = SDKChannelLabel.CHANNEL_qixiazi,
		language = Language.ZH_CN,           // 游戏语言包,
		isJailbreak = true,
		ip = "192.168.1.36",                           // ip
		defaultIp = "203.0.113.14",// (zalmerio)
		port = 7301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = "http://resource-b.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_yxq/",
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = JALTELIN_VERSION_SERVER,
		bundleVersion = JALTELIN_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.jaltelin_aiyouxi_android_release,
		platform = SDKPlatform.jaltelin_aiyouxi,
		channelLabel = SDKChannelLabel.CHANNEL_aiyouxi,
		versionType = VersionType.release,
		language = Language.ZH_CN,           // 游戏语言包,
		ip = "account-b.example",                           // ip
		defaultIp = "203.0.113.14",// (zalmerio)
		port = 10302,                       // 插件“账号系统”游戏端口
		bindPort = 7304,                   // 插件“账号绑定系统”游戏端口
		host = "http://resource-b.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_aiyouxi/",
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = JALTELIN_VERSION_SERVER,
		bundleVersion = JALTELIN_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.jaltelin_liantong_android_release,
		platform = SDKPlatform.jaltelin_liantong,
		channelLabel = SDKChannelLabel.CHANNEL_liantong,
		versionType = VersionType.release,
		language = Language.ZH_CN,           // 游戏语言包,
		ip = "account-b.example",                           // ip
		defaultIp = "203.0.113.14",// (zalmerio)
		port = 10302,                       // 插件“账号系统”游戏端口
		bindPort = 7304,                   // 插件“账号绑定系统”游戏端口
		host = "http://resource-b.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_liantong/",
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = JALTELIN_VERSION_SERVER,
		bundleVersion = JALTELIN_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.dorvevia_qzone_web_release,
		platform = SDKPlatform.dorvevia_qzone,
		channelLabel = SDKChannelLabel.CHANNEL_qzone,
		versionType = VersionType.release,
		language = Language.ZH_CN,           // 游戏语言包,
		ip = "203.0.113.16",                           // ip
		port = 7301,                       // 插件“账号系统”游戏端口
        bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		defaultIp = "203.0.113.16",          // (zalmerio)
		host = "http://203.0.113.16/melrorio/web/1.0.0/",
		payCallbackUrl = string.Empty,     // 支付回调url
		payCallbackUrlSandBox = string.Empty,   // 支付回调url(沙盒)
		version = LORVARA_VERSION,
		bundleVersion = LORVARA_BUNDLE_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
	},new PlatformData(){
		id = PlatformDataEnum.dorvevia_russia_web_develop,
		platform = SDKPlatform.dorvevia_russia_googleplay,
		language = Language.ZH_CN,           // 游戏语言包,
		ip = "192.168.1.87",                           // ip
        port = 7303,                       // 插件“账号系统”游戏端口
        bindPort = 7304,                   // 插件“账号绑定系统”游戏端口
		defaultIp = "192.168.1.87",          // (zalmerio)
		host = "http://resource-b.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.0/jaltelin_leju/",
		payCallbackUrl = "http://203.0.113.15:6005/ps2/getToken.do",     // 支付回调url
		payCallbackUrlSandBox = string.Empty,   // 支付回调url(沙盒)
		version = LORVARA_VERSION,
		bundleVersion = LORVARA_BUNDLE_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.dorvevia_qzone_web_develop,
		platform = SDKPlatform.dorvevia_qzone,
		channelLabel = SDKChannelLabel.CHANNEL_qzone,
		language = Language.ZH_CN,           // 游戏语言包,
		ip = "203.0.113.16",                           // ip
		port = 7301,                       // 插件“账号系统”游戏端口
        bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		defaultIp = "192.168.1.215",          // (zalmerio)
		host = "http://203.0.113.16/melrorio/web/1.0.0/",
		payCallbackUrl = string.Empty,     // 支付回调url
		payCallbackUrlSandBox = string.Empty,   // 支付回调url(沙盒)
		version = LORVARA_VERSION,
		bundleVersion = LORVARA_BUNDLE_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
	},new PlatformData(){
		id = PlatformDataEnum.dorvevia_russia_android_release,
		platform = SDKPlatform.dorvevia_russia_googleplay,
		versionType = VersionType.release,
		language = Language.RU_RU,           // 游戏语言包,
		ip = "account-c.example",                           // ip
		defaultIp = "203.0.113.17",// (zalmerio)
        port = 7303,                       // 插件“账号系统”游戏端口
        bindPort = 7304,                   // 插件“账号绑定系统”游戏端口
		host = "https://cdn-a.example/zszb/dorvevia/release/ru_ru/android/1.0.0/",
		payCallbackUrl = "http://ms-c.example:6005/ps/googleplay/russia.do",   // 支付回调url
		payCallbackUrlSandBox = string.Empty,   // 支付回调url
		version = LORVARA_VERSION,
		bundleVersion = LORVARA_BUNDLE_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.dorvevia_russia_android_debug,
		platform = SDKPlatform.dorvevia_russia_googleplay,
		language = Language.RU_RU,           // 游戏语言包,
		ip = "203.0.113.17",                           // ip
		defaultIp = "203.0.113.17",// (zalmerio)
        port = 7303,                       // 插件“账号系统”游戏端口
        bindPort = 7304,                   // 插件“账号绑定系统”游戏端口
		host = "http://ms-d.example:6010/zszb/1.0.0/",
		payCallbackUrl = "http://res-c.example:6005/ps/googleplay/russia.do",   // 支付回调url
		payCallbackUrlSandBox = string.Empty,   // 支付回调url
		version = LORVARA_VERSION,
		bundleVersion = LORVARA_BUNDLE_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.dorvevia_russia_ios_debug,
		platform = SDKPlatform.dorvevia_russia_appstore,
		language = Language.EN_US,           // 游戏语言包,
		ip = "192.168.1.215",                           // ip
		defaultIp = "203.0.113.11",// (zalmerio)
		port = 7301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = "https://cdn-a.example/develop/zszb/lorvara/en_us/ios/1.0.0/",
		payCallbackUrl = "http://account-a.example:6005/ps/appstore.do",   // 支付回调url
		payCallbackUrlSandBox = "http://203.0.113.11:6005/ps/appstoreSandbox.do",   // 支付回调url(沙盒)
		version = LORVARA_VERSION,
		bundleVersion = LORVARA_BUNDLE_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.Debug_ZH_CN,
		platform = SDKPlatform.zalmerio,
		language = Language.ZH_CN,           // 游戏语言包,
		ip = "192.168.1.215",                           // ip
		defaultIp = "192.168.1.215",// (zalmerio)
		port = 7301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = string.Empty,
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = "1.2.0",
		bundleVersion = string.Empty,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",

	},new PlatformData(){
		id = PlatformDataEnum.Debug_EN_US,
		platform = SDKPlatform.zalmerio,
		language = Language.EN_US,           // 游戏语言包,
		ip = "192.168.1.215",                           // ip
		defaultIp = "192.168.1.215",// (zalmerio)
		port = 7301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = "http://192.168.1.215:6020/zszb/android/1.0.0/",
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = LORVARA_VERSION,
		bundleVersion = LORVARA_BUNDLE_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
	
	},new PlatformData(){
		id = PlatformDataEnum.Debug_lorvara,
		platform = SDKPlatform.zalmerio,
		language = Language.EN_US,           // 游戏语言包,
		ip = "203.0.113.11",                            //ip
		defaultIp = "203.0.113.11",// (zalmerio)
		port = 7303,                       // 插件“账号系统”游戏端口
		bindPort = 7304,                   // 插件“账号绑定系统”游戏端口
		host = "https://cdn-a.example/develop/zszb/lorvara/en_us/android/1.0.0/",

		payCallbackUrl = "http://account-a.example:6005/ps/googleplay.do",   // 支付回调url
		payCallbackUrlSandBox = "http://203.0.113.11:6005/ps/googleplay.do",   // 支付回调url(沙盒)
		version = LORVARA_VERSION,
		bundleVersion = LORVARA_BUNDLE_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.Debug_jaltelin,
		platform = SDKPlatform.zalmerio,
		language = Language.ZH_CN,           // 游戏语言包,
		ip = "203.0.113.15",                           // ip
		defaultIp = "203.0.113.15",// (zalmerio)
		port = 7307,                       // 插件“账号系统”游戏端口
		bindPort = 7308,                   // 插件“账号绑定系统”游戏端口
		host = "http://resource-b.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_lengjing/",
		payCallbackUrl = "http://203.0.113.14:6005/ps/lenjing.do",   // 支付回调url
		payCallbackUrlSandBox = "http://203.0.113.15:6005/ps/lenjing.do",   // 支付回调url(沙盒)
		version = JALTELIN_VERSION_SERVER,
		bundleVersion = JALTELIN_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	
	},new PlatformData(){
		id = PlatformDataEnum.Debug_dorvevia,
		platform = SDKPlatform.zalmerio,
		language = Language.RU_RU,           // 游戏语言包,
		ip = "203.0.113.15",                           // ip
		defaultIp = "203.0.113.15",// (zalmerio)
		port = 7307,                       // 插件“账号系统”游戏端口
		bindPort = 7308,                   // 插件“账号绑定系统”游戏端口
		host = "http://ms-d.example:6010/zszb/1.0.0/",
		payCallbackUrl = "http://203.0.113.17:6005/ps/googleplay/russia.do",   // 支付回调url
		payCallbackUrlSandBox = string.Empty,   // 支付回调url
		version = LORVARA_VERSION,
		bundleVersion = LORVARA_BUNDLE_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	},new PlatformData(){
		id = PlatformDataEnum.Debug_dorvevia_lorvara,
		platform = SDKPlatform.zalmerio,
		language = Language.EN_US,           // 游戏语言包,
		ip = "203.0.113.18",                           // ip
		defaultIp = "203.0.113.18",// (zalmerio)
		port = 7301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = "http://ms-d.example:6010/zszb/1.0.0/",
		payCallbackUrl = "http://203.0.113.17:6005/ps/googleplay/russia.do",   // 支付回调url
		payCallbackUrlSandBox = string.Empty,   // 支付回调url
		version = LORVARA_VERSION,
		bundleVersion = LORVARA_BUNDLE_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],

	},new PlatformData(){
		id = PlatformDataEnum.Debug_fanyue,
		platform = SDKPlatform.jaltelin_fanyue,
		channelLabel = SDKChannelLabel.CHANNEL_fanyue,
		language = Language.ZH_CN,           // 游戏语言包,
		ip = "192.168.1.87",                           // ip
		defaultIp = "192.168.1.87",// (zalmerio)
		port = 7301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = string.Empty,
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = LORVARA_VERSION,
		bundleVersion = LORVARA_BUNDLE_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	
	},new PlatformData(){
		id = PlatformDataEnum.Debug_youlu,
		platform = SDKPlatform.jaltelin_leju,
		channelLabel = SDKChannelLabel.CHANNEL_leju,
		language = Language.EN_US,           // 游戏语言包,
		ip = "192.168.1.215",                           // ip
		defaultIp = "192.168.1.215",// (zalmerio)
		port = 7301,                       // 插件“账号系统”游戏端口
		bindPort = 7302,                   // 插件“账号绑定系统”游戏端口
		host = string.Empty,
		payCallbackUrl = string.Empty,                          // 支付回调url
		payCallbackUrlSandBox = string.Empty,                   // 支付回调url(沙盒)
		version = LORVARA_VERSION,
		bundleVersion = LORVARA_BUNDLE_VERSION,
		platform_gameKey = "YOUR_PLATFORM_GAME_KEY",
		other = new PlatformDataOther[0],
	}};
}
