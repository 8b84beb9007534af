/*
 * Declares login and lobby messages: fetching the server list from a central login, choosing a
 * server, recording guide steps and showing server tips. Get_server_listUp carries account,
 * version, channel and token data. The reply lists ServerList entries plus short arrays of
 * previously used and recommended server numbers. Send_enter_server_listUp then sends a short
 * serverNo of the same type as ServerList.serverNo.
 */
using Basic.Net.Protocol;
using Basic.Net.Stream.Utility;
using NetProtocol;
namespace NetProtocol {
    /// <summary>
    /// The flag is false for the hall commands 65000 and 65001 and true for 66001 and 66002.
    /// </summary>
    [Cmd(65000, typeof(Get_server_listDown), "中心登录拉取服务器列表", false)]
    public class Get_server_listCmd : Basic.Net.Protocol.Command {
    }

    public class Get_server_listUp {
        //平台
        public string platform;
        //账户Id
        public long accId;
        //账户名
        public string accName;
        //时间?游戏时间无法进服?
        public int curTime;
        public string md5Tick;
        //中心登录token
        public string token;
        public string clientVersion;
        //渠道id(唯一?)
        public string channelId;
        //版本平台(APP/第三方/WAP)
        public byte versionType;
        //登录方式(system/qq/weixin/google/...)
        public byte loginWay;
        //标识
        public short channelLabel;
    }

    public class Get_server_listDown {
        public long platformId; //账户 ID
        public string userId; //账户 名
        public string gameTick;
        public ServerList[] serverList;
        public int serverTime;
        public string notice; //游戏公告
        //绑定之前的旧账号未绑定为0，绑定新账号为1	
        public byte isBinded;
        //绑定之后老账号的账户 ID
        public long BindedPlatformId;
        //绑定之后老账号的账户名
        public string BindedUserId;
        /// <summary>
        /// Both arrays hold shorts, the same type as ServerList.serverNo, so their entries compare
        /// directly with server numbers.
        /// </summary>
        public short[] hadLoginServerList;
        public short[] adviceServerId;//推荐登录的服务器列表
    }

    //登录列表
    public class ServerList {
        //服务器编号
        public short serverNo;
        //服务名称
        public string serverName;
        //服务器 IP
        public string serverIp;
        //服务器端口
        public int serverPort;
        //服务器状态
        public byte status;
    }

    [Cmd(65001, null, "发送登录哪个服务器", false)]
    public class Send_enter_server_listCmd : Basic.Net.Protocol.Command {
    }

    public class Send_enter_server_listUp {
        public long platformId;
        public string userId;
        //服务器编号
        public short serverNo;
    }

    [Cmd(66001, null, "记录新手引导步骤", true)]
    public class Record_guide_actionCmd : Basic.Net.Protocol.Command {
    }

    public class Record_guide_actionUp {
        /// <summary>
        /// A short, so step values go up to 32767.
        /// </summary>
        public short step;
    }

    //服务器下发的提示
    [Cmd(66002, typeof(ShowServerTipsDown), "服务器下发的提示", true)]
    public class ShowServerTipsCmd : Basic.Net.Protocol.Command {
    }

    public class ShowServerTipsDown {
        public string tips;
    }
}
