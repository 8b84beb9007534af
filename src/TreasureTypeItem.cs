/*
 * One cell of the treasure type list. UpdateTypeItem fills the labels and sprites from a mine
 * template. A click stores that template's id in TreasureManager and opens the formation module in
 * treasure-mine mode; confirming there hides the type and select panels.
 */
using Basic;
using Basic.Managers;
using PureMVC.Patterns;
using UnityEngine;

/**
 * 宝藏选择子cell
 */
public class TreasureTypeItem : MonoBehaviour
{
	private UILabel _txtType,_txtDes;
    private UISprite _imgBg;

    private MineTplItem _mineData;

    private UIButton _btn;

	private void Awake()
    {
	    _txtType=UIUtil.GetChildByName<UILabel>(gameObject, "txtType");
        _txtDes = UIUtil.GetChildByName<UILabel>(gameObject, "txtDes");
        _btn = gameObject.GetComponent<UIButton>();
        _imgBg = UIUtil.GetChildByName<UISprite>(gameObject, "imgBg");
	}

	private void Start()
    {
	    Pool.GetComponent<UIEventListener>(gameObject).onClick+=new UIEventListener.VoidDelegate(_OnClickTypeBtn);
	}

    private void Destory()
    {
        Pool.GetComponent<UIEventListener>(gameObject).onClick-=new UIEventListener.VoidDelegate(_OnClickTypeBtn);
    }

    public void UpdateTypeItem(MineTplItem data)
    {
        _mineData = data;

        // Integer division truncates. For example, lastTime 7200 gives 2 and the key
        // gui_treasuresize2, while 5400 gives 1.
        int hour = _mineData.lastTime/3600;
        _txtType.text = OTManager.Get("gui_treasuresize" + hour);
        _txtDes.text = OTManager.Get("gui_treasurecantime", hour.ToString());
        _imgBg.spriteName = _mineData.icon;
        // The same icon serves as background sprite and as the button's normal sprite, so the
        // button state does not swap the image away.
        _btn.normalSprite = _mineData.icon;
    }

	/// <summary>
	/// UpdateTypeItem must run first, because _mineData is read here.
	/// </summary>
	private void _OnClickTypeBtn(GameObject go)
    {
        TreasureManager.Instance.isMine = true;
        TreasureManager.Instance.setMineId = _mineData.id;

        ModuleManager.instance.AddAdditionalModule(typeof(FormationModule), new MutualFormation() { type = FormationTabItem.FormationType.TREASURE_MINE, onConfirm = _OnConfirm });
        Hint.Show(OTManager.Get("gui_treasure_mine_ready"));
	}

    private void _OnConfirm()
    {
        Facade.Instance.SendNotification("HIDE_TREASURTYPEPANEL");
        Facade.Instance.SendNotification("HIDE_TREASURESELECTPANEL");
    }
}
