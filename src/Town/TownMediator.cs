/*
 * Handles notifications in two passes. The first switch serves cases that work with or without a
 * town view and then returns. The second switch runs only when the town view exists, so its
 * notifications are dropped while town is null. Its default branch is reached only by
 * UPDATE_TOWN_PLAYINFO, the one remaining interest, and refreshes the red dots.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 主城: 打开 WebTownUI, 状态栈 push/pop, 右侧栏, 红点刷新; 下载有礼与物品信息的打开/关闭.
/// </summary>
public class TownMediator : Mediator
{
    public new const string NAME = "TownMediator";
    public const string SHOW_TOWNUI = "SHOW_TOWNUI";
    public const string PUSH_TOWNUI_STATE = "PUSH_TOWNUI_STATE";
    public const string POP_TOWNUI_STATE = "POP_TOWNUI_STATE";
    public const string BACK_TO_TOWN = "BACK_TO_TOWN";
    public const string SHOW_DOWN_GIFT_PANEL = "SHOW_DOWN_GIFT_PANEL";
    public const string SHOW_WIPE_REWARD_INFO = "SHOW_WIPE_REWARD_INFO";

    public TownMediator() : base(NAME) { }

    /// <summary>
    /// Null when the view component is unset or is not a WebTownUI.
    /// </summary>
    public WebTownUI town { get { return ViewComponent as WebTownUI; } }
    private DownGiftPanel _gift;

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { SHOW_TOWNUI, PUSH_TOWNUI_STATE, POP_TOWNUI_STATE, BACK_TO_TOWN,
            "SHOW_TOWNUI_RIGHT_BAR", "HIDE_TOWNUI_RIGHT_BAR", GameEvent.UI.UPDATE_TOWN_PLAYINFO,
            SHOW_DOWN_GIFT_PANEL, GameEvent.UI.HIDE_DOWN_GIFT_PANEL, SHOW_WIPE_REWARD_INFO };
    }

    public override void HandleNotification(INotification note)
    {
        WebTownUI t = town;
        switch (note.Name)
        {
            case SHOW_TOWNUI:
                // Reuses an existing view, but the request below is sent every time.
                if (t == null) ViewComponent = Pool.GetUI("WebTownUI").GetComponent<WebTownUI>();
                Basic.Managers.ProtocolManager.Send(35002); //活动红点: 回复在主城 _Init 加监听之后到
                return;
            case SHOW_DOWN_GIFT_PANEL:
                if (_gift == null) _gift = Pool.GetUI("DownGiftPanel").GetComponent<DownGiftPanel>();
                return;
            case GameEvent.UI.HIDE_DOWN_GIFT_PANEL:
                if (_gift != null) _gift.ToClosePanel();
                // Clearing the reference lets the next show fetch a fresh panel.
                _gift = null;
                return;
            case SHOW_WIPE_REWARD_INFO:
                // The body may be a boxed number or a numeric string; an unknown id opens nothing.
                GoodsEntity goods = ItemManager.instance.GetGoods(Convert.ToInt32(note.Body));
                if (goods != null) Pool.GetUI("WipeRewardInfo").GetComponent<WipeRewardInfo>().UpdateWipeRewardInfo(goods);
                return;
        }
        if (t == null) return;
        switch (note.Name)
        {
            case PUSH_TOWNUI_STATE:
                // Accepts a State value or its member name; an unknown name makes Enum.Parse
                // throw.
                t.PushState(note.Body is string s ? (TownUIBase.State)Enum.Parse(typeof(TownUIBase.State), s) : (TownUIBase.State)note.Body);
                break;
            case POP_TOWNUI_STATE: t.PopState(); break;
            case BACK_TO_TOWN: t.CheckBackToTown(); break;
            case "SHOW_TOWNUI_RIGHT_BAR": t.ShowRightBar(true); break;
            case "HIDE_TOWNUI_RIGHT_BAR": t.ShowRightBar(false); break;
            default: t.UpdateRedbo(); break;
        }
    }
}
