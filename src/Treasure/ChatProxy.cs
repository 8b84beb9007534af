using PureMVC.Patterns;

/// <summary>聊天: the treasure invite goes out through 28001 (Send_msg_updateUp) from TreasureInviteAlert.</summary>
public class ChatProxy : Proxy
{
    public new const string NAME = "ChatProxy";
    public ChatProxy() : base(NAME) { }
}
