/*
 * Popup that offers to buy energy bread with diamonds. On init it finds its child widgets by name,
 * hooks its two buttons and fills the labels from the first mine common template row and the
 * player's bought count. The buy button sends protocol 39007 only while the bought count is below
 * the template limit. Closing sends a PureMVC notification, and _Dispose unhooks the same handlers
 * it added.
 */
using UnityEngine;
using PureMVC.Patterns;

public class ExchangeEnergyBread : Panel
{
	private UILabel _txt_food;
	private UILabel _txt_content;
	private UILabel _txt_diamond;
	private UILabel _txt_title;
	private UISprite _img_arrow;
	private UISprite _img_bg;
	private UISprite _img_food;
	private UISprite _img_diamond;
	private UIButton _btn_buy;
	private UIButton _btn_close;

	protected override void _PreStart()
	{
		isPopup = true;
		hasMask = true;
	}

	protected override void _Init()
	{
		// References must be resolved first, because the listeners and UpdatePanel both use the
		// fields they set.
		_InitReference();
		_InitListener();
		UpdatePanel();
	}

	void _InitReference()
	{
		_txt_food = UIUtil.GetChildByName<UILabel>(gameObject, "txt_food");
		_txt_content = UIUtil.GetChildByName<UILabel>(gameObject, "txt_content");
		_txt_diamond = UIUtil.GetChildByName<UILabel>(gameObject, "txt_diamond");
		_txt_title = UIUtil.GetChildByName<UILabel>(gameObject, "txt_title");
		_img_arrow = UIUtil.GetChildByName<UISprite>(gameObject, "img_arrow");
		_img_bg = UIUtil.GetChildByName<UISprite>(gameObject, "img_bg");
		_img_food = UIUtil.GetChildByName<UISprite>(gameObject, "img_food");
		_img_diamond = UIUtil.GetChildByName<UISprite>(gameObject, "img_diamond");
		_btn_buy = UIUtil.GetChildByName<UIButton>(gameObject, "btn_buy");
		_btn_close = UIUtil.GetChildByName<UIButton>(gameObject, "btn_close");
	}

	void _InitListener()
	{
		Pool.GetComponent<UIEventListener>(_btn_buy).onClick += _OnClickBtn_buy;
		Pool.GetComponent<UIEventListener>(_btn_close).onClick += _OnClickBtn_close;
	}

	/// <summary>
	/// Re-reads the template and the shared treasure data on every call, so calling it again
	/// refreshes all three labels.
	/// </summary>
	public void UpdatePanel()
	{
		_txt_food.text = TPLManager.instance.mineCommonTplItem[0].earchBuyEnergyNum.ToString();
		_txt_diamond.text = TPLManager.instance.mineCommonTplItem[0].energyPrice.ToString();
		// The localized "buy_times" entry gets the bought count and the limit as its two
		// arguments.
		_txt_content.text = string.Format(Basic.Managers.OTManager.Get("buy_times",new string[] { TreasureManager.Instance.meTreasureData.hasBuyTimes.ToString() , TPLManager.instance.mineCommonTplItem[0].buyTimesLimit.ToString() }));
	}

	void _OnClickBtn_buy(GameObject go)
	{
		// When the limit is reached the click does nothing and sends no request.
		if (TreasureManager.Instance.meTreasureData.hasBuyTimes < TPLManager.instance.mineCommonTplItem[0].buyTimesLimit)
		{
			Basic.Managers.ProtocolManager.Send(39007);
		}
	}

	void _OnClickBtn_close(GameObject go)
	{
		Facade.Instance.SendNotification("HIDE_EXCHANGEENERGYBREAD");
	}

	protected override void _Dispose()
	{
		// Removes the same handlers from the listeners that Pool.GetComponent returns for each
		// button, matching _InitListener.
		Pool.GetComponent<UIEventListener>(_btn_buy).onClick -= _OnClickBtn_buy;
		Pool.GetComponent<UIEventListener>(_btn_close).onClick -= _OnClickBtn_close;
	}

}
