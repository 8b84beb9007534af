/*
 * Components that only hold scene references for the town, download-gift and reward-info panels,
 * filled in as serialized fields. None has behaviour of its own, and WebChatPanel holds nothing.
 */
using UnityEngine;

public class Layout_WebTownUI : MonoBehaviour
{
    public UISprite m_spSound;
    public UIButton btnHero, btnBackPack, btnActivity, btnMail, btnTask, btnSound, btnSystemSeting, firstRechargeBtn;
    public GameObject goShowActivity, goShowHero, goShowTask, goShowSign;
    public GameObject bottom, chat, activityShow, firstRechargeFx, shineShow;
}

public class Layout_DownGiftPanel : MonoBehaviour
{
    public UIButton _btnClose, _btnDownload;
    public UILabel message, txtProcess;
    public UIProgressBar progressBar;
    public UISprite _goldBoxClose, _goldBoxOpen;
}

public class Layout_WipeRewardInfo : MonoBehaviour
{
    public UILabel txtItemName, txtItemDes, txtItemPrice;
    public UISprite pngItemIcon, pngItemGrade, imgPart;
}

//主城聊天条
public class WebChatPanel : MonoBehaviour
{
}
