/*
 * Popup that tells the player how much bread a defence reward gives. It shows atkEnergyRecovery
 * from the first mine common template row. Confirm sends protocol 39011 with recordId and then
 * hides itself through a notification.
 */
using UnityEngine;
using NetProtocol;
using Basic.Managers;
using PureMVC.Patterns;

public class TreasureDefRewardAlert : Panel 
{
	UILabel _txtBreadNum;
	UILabel _txtDes;
	UISprite _imgBread;
	UIButton _btnConfirm;
	/// <summary>
	/// Set by the caller before confirm is pressed; if it is never set, 0 is sent.
	/// </summary>
	public long recordId;

	protected override void _PreStart()
	{
		isPopup = true;
		hasMask = true;
	}

	protected override void _Init()
	{
		_InitReference();
		_InitListener();
		_UpdatePanel();
	}

	void _InitReference()
	{
		// Passing true includes inactive children, so widgets are found even while hidden.
		UILabel[] arrLabel = this.GetComponentsInChildren<UILabel>(true);
		_txtBreadNum = UIUtil.GetComponentByName<UILabel>(arrLabel,"txtBreadNum");
		_txtDes = UIUtil.GetComponentByName<UILabel>(arrLabel,"txtDes");

		UISprite[] arrSprite = this.GetComponentsInChildren<UISprite>(true);
		_imgBread = UIUtil.GetComponentByName<UISprite>(arrSprite,"imgBread");

		UIButton[] arrButton = this.GetComponentsInChildren<UIButton>(true);
		_btnConfirm = UIUtil.GetComponentByName<UIButton>(arrButton,"btnConfirm");
	}

	void _InitListener()
	{
		Pool.GetComponent<UIEventListener>(_btnConfirm).onClick += _OnClickBtnConfirm;
	}

	/// <summary>
	/// Shows the bread a defence reward gives (mine common template).
	/// </summary>
	void _UpdatePanel()
	{
		_txtBreadNum.text = TPLManager.instance.mineCommonTplItem[0].atkEnergyRecovery.ToString();
	}
	
	void _OnClickBtnConfirm(GameObject go)
	{
		ProtocolManager.Send(39011,recordId);
		Facade.Instance.SendNotification("HIDE_TREASUREDEFREWARD");
	}

	protected override void _Dispose()
	{
		Pool.GetComponent<UIEventListener>(_btnConfirm).onClick -= _OnClickBtnConfirm;
	}
}
