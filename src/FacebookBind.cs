/*
 * Binds or unbinds a Facebook identity to the player's main account. Awake finds the child widgets
 * and labels the button from the GamePrefs key fb_BINDED. A click opens the SDK bind view and
 * registers a success callback, which picks the bind_account or unbind_account path from the pref
 * as read at click time. The callback builds a signed URL from the account ids and sends a
 * blocking HTTP GET. It then cuts a seven-character code out of the response and maps it to a
 * hint, AccountManager flags, a B_HTTP_BIND protocol message and closing the panel. _isOnClickBing
 * blocks further clicks until the SDK callback arrives.
 */
using UnityEngine;
using System;
using Basic.Manager;
using Basic.Data;
using Basic.Protocols;
using Basic.Managers;
using System.Net;
using System.IO;
using LitJson;
using PureMVC.Patterns;

public class FacebookBind : MonoBehaviour
{
    /// <summary>
    /// Appended as the path segment of the request URL.
    /// </summary>
    private const string unBind = "unbind_account";
    private const string bind = "bind_account";

    /// <summary>
    /// Compared with the fb_BINDED pref and used as bindMsg for a successful bind; the unbind
    /// message sends the literal 2 instead.
    /// </summary>
    private const byte BINDSUCCESS = 1;
    private const byte UNBINDSUCCESS = 0;

    UIButton _btnFacebookBinding;
    UIButton _btnFacebook;
    UILabel  _txtBind;

    TweenPosition _tweenBg;

    System.Net.WebRequest _wReq;
    System.Net.WebResponse _wResp;
    System.IO.StreamReader _sr;
    /// <summary>
    /// Set on click and cleared only in AndroidCallBack, so clicks are ignored while no callback
    /// has arrived.
    /// </summary>
    bool _isOnClickBing = false;
    /// <summary>
    /// The field initializers read the singletons when an instance is created, so each instance
    /// holds the ids current at that moment; LitJson serializes it into the params JSON.
    /// </summary>
    class DealAccountHttp
    {
        public long platformId = AccountManager.instance.mainPlatformId;
        public string userId = AccountManager.instance.mainUserId;
        public long bindPlatformId = GameConfig.FACEBOOKID;
        public string bindUserId = FaceBookHelper.instance.BINDFACEBOOKID;
    }

    void Awake()
    {
        _tweenBg = UIUtil.GetChildByName<TweenPosition>(this.gameObject, "BtnFacebookBind", true);
        _btnFacebookBinding = UIUtil.GetChildByName<UIButton>(_tweenBg.gameObject, "BtnBind");
        _txtBind = UIUtil.GetChildByName<UILabel>(_tweenBg.gameObject, "Label");
        _btnFacebook = UIUtil.GetChildByName<UIButton>(this.gameObject, "facebookIcon", true);
        Debug.Log("The fb_Binded is---->" + GamePrefs.GetInt("fb_BINDED"));
        // A pref of 0 shows the text keyed "Binded" and 1 shows "unBind"; any other value leaves
        // the label unchanged.
        if (GamePrefs.GetInt("fb_BINDED") == UNBINDSUCCESS)
        {
            _txtBind.text = OTManager.Get("Binded");
        }
        else if(GamePrefs.GetInt("fb_BINDED") == BINDSUCCESS)
        {
            _txtBind.text = OTManager.Get("unBind");
        }
    }

    void AndroidCallBack(string message)
    {
        _isOnClickBing = false;
        Debug.Log("Run in bind call----->back");
        _GetFacebookBinding(message);
    }

    void Start()
    {
        _tweenBg.PlayForward();
        Pool.GetComponent<UIEventListener>(_btnFacebookBinding).onClick += _OnClickbtnFacebookBinding;
        Pool.GetComponent<UIEventListener>(_btnFacebook).onClick += _OnClickBtnFacebook;
    }

    void OnDestroy()
    {
        // Puts the tweened background back at (385, 0, 0) before the click handlers are removed.
        _tweenBg.transform.localPosition = new Vector3(385,0,0);
        Pool.GetComponent<UIEventListener>(_btnFacebookBinding).onClick -= _OnClickbtnFacebookBinding;
        Pool.GetComponent<UIEventListener>(_btnFacebook).onClick -= _OnClickBtnFacebook;
    }

    void _OnClickBtnFacebook(GameObject go)
    {
        _tweenBg.PlayReverse();
        Facade.Instance.SendNotification(GameEvent.UI.HIDE_FACEBOOK_BIND);
    }

    void _OnClickbtnFacebookBinding(GameObject go)
    {
        if(_isOnClickBing)
        {
            return;
        }
        _isOnClickBing = true;
        Debug.Log("------------------------ run in the _OnClickbtnFacebookBinding : " + _isOnClickBing);
        if (GamePrefs.GetInt("fb_BINDED") == UNBINDSUCCESS)
        {
            Debug.Log("Run in -----------------------> Binded Android");
            // The callback is registered before the view opens so a success reported by the SDK
            // reaches AndroidCallBack.
            SDKHelper.instance.RegistOnBindSuccess(() =>
            {
                AndroidCallBack(bind);
            });
            SDKHelper.instance.ShowBindFBView();
        }
        else if(GamePrefs.GetInt("fb_BINDED") ==BINDSUCCESS)
        {
            Debug.Log("Run in -----------------------> unBinded Android");
            SDKHelper.instance.RegistOnBindSuccess(() =>
            {
                AndroidCallBack(unBind);
            });
            SDKHelper.instance.ShowBindFBView();
        }   
    }
 
    private void _GetFacebookBinding(string bind)
    {
        string fullPath = GetFullPath(bind);
        Debug.Log("the fullPath is:" + fullPath);
        HttpGet(fullPath);
    }

    string GetFullPath(string bind)
    {
        DealAccountHttp dh = new DealAccountHttp();
        string param = JsonMapper.ToJson(dh);
        // Milliseconds since the Unix epoch, truncated to whole seconds, so 1 500 ms gives a time
        // of 1.
        long timeSpan = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        long time = timeSpan / 1000;
        string serverId = AccountManager.instance.gameServerNo.ToString();
        long gameId = GameConfig.PLATFORM_GAMEID;
        string GD_UC_MERCHANTCODE = "MERCHANT_CODE_PLACEHOLDER";

        // The signature input joins time, JSON params, game id, server id and merchant code in
        // exactly this order, then hashes it with MD5Util.Encrypt.
        string HTTP_FLAG = time + param + gameId + serverId + GD_UC_MERCHANTCODE;
        string flag = MD5Util.Encrypt(HTTP_FLAG, true);

        string HTTPURL = "http://"+GameConfig.IP+":" +GameConfig.BINDPORT+ "/" + bind + "?";

        try
        {
            // The JSON text is appended directly as the params value alongside the time, flag,
            // server id and platform.
            HTTPURL += "time=" + time.ToString() + "&flag=" + flag + "&params=" + param + "&server_id=" + serverId + "&platform=" + gameId;
            Debug.Log("the url is: " + HTTPURL);
        }
        catch (Exception ex)
        {
            Debug.Log("The ex is----------->:" + ex);
        }
        return HTTPURL;
    }

    private void HttpGet(string url)
    {
        // GetResponse blocks the calling thread until the server answers.
        _wReq = System.Net.WebRequest.Create(url);
        _wReq.Proxy = new WebProxy();
        _wResp = _wReq.GetResponse();
        _sr = new System.IO.StreamReader(_wResp.GetResponseStream());
        string errorCodeOutSide = _sr.ReadToEnd();
        _sr.Close();
        _wResp.Close();
        Debug.Log("the errorCodeOutSide is:" + errorCodeOutSide);
        if (errorCodeOutSide != null)
        {
            Debug.Log("the errorCodeInSide is:" + errorCodeOutSide);
            // Takes seven characters starting at the first '6', so a body such as {"code":6600001}
            // yields "6600001". A body with no '6', or too few characters after it, makes
            // Substring throw ArgumentOutOfRangeException.
            errorCodeOutSide = errorCodeOutSide.Substring(errorCodeOutSide.IndexOf("6"), 7);
            HintShowError(errorCodeOutSide);
        }
    }

    private void HintShowError(string errorCode)
    {
        // Codes 6600001–6600004 only show their hint and close the panel. 6600000 records the bind
        // and 6600005 records the unbind. Any other code does nothing and leaves the panel open.
        switch (errorCode)
        {
            case "6600000":
                Hint.Show(OTManager.Get("6600000"));
                // Only AccountManager's flag changes here; the fb_BINDED pref read by Awake and
                // the click handler is not written in this method.
                AccountManager.instance.fbBinded = 1;
                AccountManager.instance.BindedUserId = SDKHelper.instance.GetUserInfo().id;
                //发送绑定消息给服务端
                ProtocolManager.Send((short)PROTOCOL.B_HTTP_BIND, new NetProtocol.SendBindMsgUp() { bindMsg = BINDSUCCESS, BindPlatform = GameConfig.FACEBOOKID, BindUserId = FB.UserId });

                Facade.Instance.SendNotification(GameEvent.UI.HIDE_FACEBOOK_BIND);
                break;
            case "6600001":
                Hint.Show(OTManager.Get("6600001"));
                Facade.Instance.SendNotification(GameEvent.UI.HIDE_FACEBOOK_BIND);
                break;
            case "6600002":
                Hint.Show(OTManager.Get("6600002"));
                Facade.Instance.SendNotification(GameEvent.UI.HIDE_FACEBOOK_BIND);
                break;
            case "6600003":
                Hint.Show(OTManager.Get("6600003"));
                Facade.Instance.SendNotification(GameEvent.UI.HIDE_FACEBOOK_BIND);
                break;
            case "6600004":
                Hint.Show(OTManager.Get("6600004"));
                Facade.Instance.SendNotification(GameEvent.UI.HIDE_FACEBOOK_BIND);
                break;
            case "6600005":
                Hint.Show(OTManager.Get("6600005"));
                AccountManager.instance.fbBinded = 0;
                _txtBind.text = OTManager.Get("Binded");
                //发送解绑消息给服务端
                ProtocolManager.Send((short)PROTOCOL.B_HTTP_BIND, new NetProtocol.SendBindMsgUp() { bindMsg = 2, BindPlatform = GameConfig.FACEBOOKID, BindUserId = FB.UserId });
                Facade.Instance.SendNotification(GameEvent.UI.HIDE_FACEBOOK_BIND);
                break;
            default: break;
        }
    }
}
