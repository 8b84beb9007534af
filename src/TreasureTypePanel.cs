/*
 * Masked popup listing the mine templates of one type in _phalax. UpdateTypePanel sizes the list
 * and hands one template to each TreasureTypeItem. Back hides only this panel, while close also
 * hides the select panel.
 */
using Basic.Managers;
using PureMVC.Patterns;
using UnityEngine;

/**
 * 宝藏类型选择界面
 */
public class TreasureTypePanel : Panel
{
    private UIButton _btnBack;
    private UIButton _btnClose;
    private PhalanxBox _phalax;
    protected override void _PreStart()
    {
        isPopup = true;
        hasMask = true;
    }

    protected override void _Init()
    {
        _InitReference();
        _InitListener();
    }
    private void _InitReference()
    {
        UIButton[] btns = GetComponentsInChildren<UIButton>(true);
        _btnBack = UIUtil.GetComponentByName<UIButton>(btns, "btnBack");
        _btnClose = UIUtil.GetComponentByName<UIButton>(btns, "btnClose");
        _phalax = UIUtil.GetChildByName<PhalanxBox>(gameObject, "Container");
    }

    private void _InitListener()
    {
        Pool.GetComponent<UIEventListener>(_btnBack).onClick+=_OnClickBtnBack;
        Pool.GetComponent<UIEventListener>(_btnClose).onClick += _OnClickBtnClose;
    }

    private void _OnClickBtnClose(GameObject go)
    {
        Facade.Instance.SendNotification("HIDE_TREASURTYPEPANEL");
        Facade.Instance.SendNotification("HIDE_TREASURESELECTPANEL");
    }

    private void _OnClickBtnBack(GameObject go)
    {
        Facade.Instance.SendNotification("HIDE_TREASURTYPEPANEL");
    }

	public void UpdateTypePanel(int type)
    {
        MineTplItem[] minsTpl = TPLManager.instance.GetMineByType(type);
        // Sized to the template count, and the loop reads minsTpl[i] for each cell, so cell count
        // and template count must match. For example, 3 templates give 3 cells; an empty array
        // gives no cells.
        _phalax.Reset(1, minsTpl.Length, minsTpl.Length);
        for (int i = 0; i < _phalax.items.Count; i++)
        {
            GameObject go = _phalax.items[i];
            MineTplItem data = minsTpl[i];
            go.GetComponent<TreasureTypeItem>().UpdateTypeItem(data);
        }
	}

	protected override void _Dispose()
    {
       
    }
}
