/*
 * Shows a centre-snapping scroll of treasure entries built from _itemDatas through _asynPhalanx,
 * with a matching icon row in _phalanx. The entries are a default entry, the player's mines and at
 * most one plunder entry. Each change to _itemDatas is followed by Build, BuildIcon and
 * onMoveFinished, which keeps both rows in the same order. onMoveFinished also retitles the panel
 * for the centred entry, enlarges its icon and sets the arrow buttons. Buttons send PureMVC
 * notifications, and holding the bread object shows a tips panel. Listeners added during _Init are
 * removed in _Dispose.
 */
using System.Collections.Generic;
using Basic;
using Basic.Managers;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using System.Linq;

/**
 * 金币宝箱界面
 */
public class TreasurePanel : Panel
{
    private UIButton _btnLeft,_btnRight,_btnRecord,_btnRule,_btnBack;

    private UILabel _txtBreadNum;

    private UISprite _redPointIcon;

    private AsynPhalanx _asynPhalanx;

    private PhalanxBox _phalanx;

    private GameObject _breadObj;

    private GameObject _breadTipsPanel;

    /// <summary>
    /// Index of the centred entry, recomputed from centeredObject on each arrow click before being
    /// stepped and clamped.
    /// </summary>
    private int _centerIndex;

    private UICenterOnChild _uiCenterOnChild;

    /// <summary>
    /// Single source for both rows: after a rebuild, entry i here matches _asynPhalanx.items[i] and
    /// _phalanx.items[i].
    /// </summary>
    private List<TreasureItem.ItemData> _itemDatas = new List<TreasureItem.ItemData>();

    private UILabel _txtTitle;

    /// <summary>
    /// These are public, so they are assigned from outside rather than found in _InitReference;
    /// _ShowOrHideEffect toggles both together.
    /// </summary>
    public GameObject yunObj;
    public GameObject magnifierObj;


    protected override void _Init()
    {
        // Order matters: the listeners need the references found first, and _InitData builds on
        // the _asynPhalanx found there.
        _InitReference();
        _InitListener();
        _InitData();
    }

    private void _InitReference()
    {
        // Passing true includes inactive children, so buttons hidden at this moment are still
        // found by name.
        UIButton[] btns = GetComponentsInChildren<UIButton>(true);
        _btnLeft = UIUtil.GetComponentByName<UIButton>(btns, "btnLeft");
        _btnRight = UIUtil.GetComponentByName<UIButton>(btns, "btnRight");
        _btnRecord = UIUtil.GetComponentByName<UIButton>(btns, "btnRecord");
        _btnRule = UIUtil.GetComponentByName<UIButton>(btns, "btnRule");
        _btnBack = UIUtil.GetComponentByName<UIButton>(btns, "btnBack");

        UILabel[] labels = GetComponentsInChildren<UILabel>(true);
        _txtBreadNum = UIUtil.GetComponentByName<UILabel>(labels, "txtBreadNum");
        _txtTitle = UIUtil.GetComponentByName<UILabel>(labels, "txtTitle");

        // Looked up under the record button, so _btnRecord must already be resolved.
        _redPointIcon = UIUtil.GetChildByName<UISprite>(_btnRecord.gameObject, "imgRedIcon");

        AsynPhalanx[] asynpm = GetComponentsInChildren<AsynPhalanx>(true);
        _asynPhalanx = UIUtil.GetComponentByName<AsynPhalanx>(asynpm, "Child");

        _uiCenterOnChild = _asynPhalanx.GetComponent<UICenterOnChild>();

        // Fires when a centring move ends, so drag scrolling also refreshes the title, icon scale
        // and arrows.
        _uiCenterOnChild.onMoveFinished += onMoveFinished;

        Transform commonPanel = UIUtil.GetChildByName<Transform>(gameObject,"CommonPanel");
        
        _breadObj = UIUtil.GetChildByName<Transform>(commonPanel.gameObject, "BreadObj").gameObject;
        _phalanx = UIUtil.GetChildByName<PhalanxBox>(commonPanel.gameObject, "IconObj");
        _breadTipsPanel = UIUtil.GetChildByName<Transform>(commonPanel.gameObject, "BreadTipsPanel").gameObject;
        // Hidden until the bread object is pressed; _OnPressBreadObj shows it while the press is
        // held.
        _breadTipsPanel.SetActive(false);
    }

    private void _InitListener()
    {
        Pool.GetComponent<UIEventListener>(_btnLeft).onClick+=new UIEventListener.VoidDelegate(_OnClickBtnLeft);
        Pool.GetComponent<UIEventListener>(_btnRight).onClick+=new UIEventListener.VoidDelegate(_OnClickBtnRight);
        Pool.GetComponent<UIEventListener>(_btnRecord).onClick+=new UIEventListener.VoidDelegate(_OnClickBtnRecord);
        Pool.GetComponent<UIEventListener>(_btnBack).onClick+=new UIEventListener.VoidDelegate(_OnClickBtnBack);
        Pool.GetComponent<UIEventListener>(_btnRule).onClick+=new UIEventListener.VoidDelegate(_OnClickBtnRule);
        Pool.GetComponent<UIEventListener>(_breadObj).onPress+=new UIEventListener.BoolDelegate(_OnPressBreadObj);

        EventManager.instance.AddEventListener(TreasureManager.Instance, TreasureManager.SHOWORHIDERESEARCHEFFECT, _ShowOrHideEffect);
  
    }

    private void _ShowOrHideEffect(params object[] args)
    {
        // The event's first argument must be a bool; the unboxing cast throws on any other type or
        // on a missing argument.
        bool show = (bool)args[0];
        yunObj.SetActive(show);
        magnifierObj.SetActive(show);
    }

    private void _InitData()
    {

        // This default entry ends up last in the list, because mines are inserted at index 0 and
        // the plunder entry at Count - 1.
        _itemDatas.Add(new TreasureItem.ItemData());
      
        _asynPhalanx.Build<TreasureItem, TreasureItem.ItemData>(1, _itemDatas.Count, _itemDatas.ToArray());

		BuildIcon();
    }

	private void BuildIcon()
	{
		// Resizes the icon row to the entry count so icon i belongs to entry i.
		_phalanx.Reset(1, _itemDatas.Count, _itemDatas.Count);
		MineTplItem mineTpl = null;
		for (int i=0; i<_itemDatas.Count; i++) {
			// The sprite name stays empty when no case sets it and no mine template is found.
			string spriteName = string.Empty;
            mineTpl = null;
			// The child "icon" is shown only for the plunder entry and hidden for every other
			// type.
			GameObject goIcon = _phalanx.items[i].GetComponent<UISprite>().transform.FindChild("icon").gameObject;
			goIcon.SetActive(false);
			switch (_itemDatas[i].type) {
			case TreasureItem.ItemType.MENU:
				spriteName = "New_JL_faguangchutou";
				break;
			case TreasureItem.ItemType.MINE:
				mineTpl = TPLManager.instance.GetMineById(_itemDatas[i].mineData.cfgId);
				break;
            case TreasureItem.ItemType.PLUNDER:
                goIcon.SetActive(true);
                // The plunder entry carries no mine data; its template comes from the current
                // plunder in TreasureManager. When there is no current plunder, the sprite stays
                // empty.
                PlunderTreasureData plunderTreasure = TreasureManager.Instance.nowPlunderTreasure;
                if (plunderTreasure != null)
                {
                    mineTpl = TPLManager.instance.GetMineById(plunderTreasure.cfgId);
                }
                break;
			}

			if (mineTpl != null) {
				// Any template type other than Gold gets the second sprite.
				if(mineTpl.type==(int)TreasureItem.MineType.Gold){
					spriteName = "New_JL_jinbi faguang";
				}else{
					spriteName = "New_JL_yaoji faguang";
				}
			}
		
			_phalanx.items [i].GetComponent<UISprite>().spriteName=spriteName;
		}
	}

    /// <summary>
    /// 显示邀请人所挖掘的宝藏
    /// </summary>
    /// <param name="mineData"></param>
    public void ShowInviteMinePanel(MineData mineData)
    {
        // Replaces every entry, menu and plunder included, with the one invited mine. With a
        // single entry, onMoveFinished then keeps both arrows hidden.
        _itemDatas.Clear();
        _btnLeft.gameObject.SetActive(false);
        _btnRight.gameObject.SetActive(false);
        _itemDatas.Add(new TreasureItem.ItemData() { type = TreasureItem.ItemType.MINE, mineData = mineData ,isInivte = true});
        _asynPhalanx.Build<TreasureItem, TreasureItem.ItemData>(1, _itemDatas.Count, _itemDatas.ToArray());

        BuildIcon();
        onMoveFinished();
    }

    private void _OnPressBreadObj(GameObject go, bool state)
    {
        if (state)
        {
            _breadTipsPanel.SetActive(true);
        }else
        {
            _breadTipsPanel.SetActive(false);
        }
    }

    private void _OnClickBtnRule(GameObject go)
    {
        Facade.Instance.SendNotification("SHOW_TREASURERULEPANEL");
    }

    private void _OnClickBtnBack(GameObject go)
    {
        Facade.Instance.SendNotification("HIDE_TREASUREPANEL");
    }

    private void _OnClickBtnRecord(GameObject go)
    {
        Facade.Instance.SendNotification("SHOW_TREASURERECORDPANEL");
    }
    private void _OnClickBtnRight(GameObject go)
    {
        // If nothing in the list is centred, FindIndex gives -1 and the increment lands on the
        // first entry.
        _centerIndex = _asynPhalanx.items.FindIndex(item => item == _uiCenterOnChild.centeredObject);
        _centerIndex++;
        // Clamped to the last entry. For example, with 3 entries and index 2 centred, 3 becomes 2
        // and the view stays put.
        if (_centerIndex > _asynPhalanx.items.Count - 1)
        {
            _centerIndex = _asynPhalanx.items.Count - 1;
        }
        _uiCenterOnChild.CenterOn(_asynPhalanx.items[_centerIndex].transform);

        // Refreshes the title, icons and arrows directly after requesting the move.
        onMoveFinished();
    }

    private void _OnClickBtnLeft(GameObject go)
    {
        // With nothing centred, -1 becomes -2 and is clamped to 0 below.
        _centerIndex = _asynPhalanx.items.FindIndex(item => item == _uiCenterOnChild.centeredObject);
        _centerIndex--;
        if (_centerIndex < 0)
        {
            _centerIndex = 0;
        }
        _uiCenterOnChild.CenterOn(_asynPhalanx.items[_centerIndex].transform);

        onMoveFinished();
    }

    /// <summary>
    /// 主界面更新 宝藏
    /// </summary>
    public void UpdateTreasurePanel()
    {
        // Without own treasure data the list is left as it is, but it is still rebuilt below.
        MineTreasureData mineTreasureData = TreasureManager.Instance.meTreasureData;
        if (mineTreasureData != null)
        {
            //清理宝藏
            List<TreasureItem.ItemData> removeDatas = new List<TreasureItem.ItemData>();
            foreach (TreasureItem.ItemData itemData in _itemDatas)
            {
                if (itemData.type == TreasureItem.ItemType.MINE)
                {
                    removeDatas.Add(itemData);
                }
            }
            foreach (TreasureItem.ItemData itemData in removeDatas)
            {
                _itemDatas.Remove(itemData);
            }
            removeDatas.Clear();

            // Shown as current/limit, for example "3/10"; the limit is read from the first common
            // template entry.
            _txtBreadNum.text = mineTreasureData.energyBread + "/" + TPLManager.instance.mineCommonTplItem[0].energyLimit;

            //添加
            foreach (MineData mineData in mineTreasureData.mineDatas)
            {
                // All MINE entries were removed above, so this only catches repeated ids within
                // mineDatas. Each new mine goes to index 0, so mines A, B become [B, A, ...].
                TreasureItem.ItemData data = _itemDatas.Find(a => a.mineData != null && a.mineData.id == mineData.id);
                if (data == null)
                {
                    _itemDatas.Insert(0, new TreasureItem.ItemData() { type = TreasureItem.ItemType.MINE, mineData = mineData });
                }
            }
        }
        _asynPhalanx.Build<TreasureItem, TreasureItem.ItemData>(1, _itemDatas.Count, _itemDatas.ToArray());
		BuildIcon();
        onMoveFinished();
    }

    /// <summary>
    /// 面包更新
    /// </summary>
    public void UpdateEnergyBread()
    {
        MineTreasureData mineTreasureData = TreasureManager.Instance.meTreasureData;
        if (mineTreasureData != null)
        {
            _txtBreadNum.text = mineTreasureData.energyBread + "/" + TPLManager.instance.mineCommonTplItem[0].energyLimit;
        }
    }

    private void onMoveFinished()
    {
        // Looks up by position so the icon at the same index in _phalanx can be scaled.
        int centerIndex = _asynPhalanx.items.FindIndex(item => item == _uiCenterOnChild.centeredObject);
        // When nothing is centred, the title and scaling are skipped, but ShowBtnLeftOrRight still
        // runs with -1. With more than one entry, that shows both arrows.
        if (centerIndex != -1)//找到了
        {
			TreasureItem ti = _uiCenterOnChild.centeredObject.GetComponent<TreasureItem>();
			switch (ti.data.type) 
			{
			case TreasureItem.ItemType.MENU:
				_txtTitle.text = OTManager.Get("gui_treasure_title");
				break;
			case TreasureItem.ItemType.MINE:
				// A MINE entry's title is the localized name of the template found by its cfgId.
				MineTplItem mineTpl = TPLManager.instance.GetMineById(ti.data.mineData.cfgId);
				_txtTitle.text = OTManager.Get(mineTpl.name);
				break;
            case TreasureItem.ItemType.PLUNDER:
                PlunderTreasureData plunderTreasure = TreasureManager.Instance.nowPlunderTreasure;
                if (plunderTreasure != null)
                {
                    MineTplItem plunderMineTpl = TPLManager.instance.GetMineById(plunderTreasure.cfgId);
                    _txtTitle.text = OTManager.Get(plunderMineTpl.name);
                }
                break;
            default:
                break;
			}


			// Enlarges the centred icon to 1.2 and returns every other icon to 1, both over 0.05
			// s. This relies on _phalanx.items lining up with _asynPhalanx.items.
			iTweenExtensions.ScaleTo(_phalanx.items[centerIndex], new Vector3(1.2f, 1.2f, 1f), 0.05f, 0f);
			foreach (var go in _phalanx.items) 
			{
				if (go != _phalanx.items[centerIndex]) 
				{
					iTweenExtensions.ScaleTo(go, new Vector3(1f, 1f, 1f), 0.05f, 0f);
				}
			}
        }
        ShowBtnLeftOrRight(centerIndex);
    }

    /// <summary>
    /// 控制往左往右按钮显示
    /// </summary>
    /// <param name="index"></param>
    private void ShowBtnLeftOrRight(int index)
    {
        // With zero or one entry both arrows hide. Index 0 shows only right, the last index shows
        // only left, and anything else shows both.
        if (_asynPhalanx.items.Count > 1)
        {
            if (index == 0)
            {
                _btnLeft.gameObject.SetActive(false);
                _btnRight.gameObject.SetActive(true);
            }
            else if (index == _asynPhalanx.items.Count - 1)
            {
                _btnLeft.gameObject.SetActive(true);
                _btnRight.gameObject.SetActive(false);
            }
            else
            {
                _btnLeft.gameObject.SetActive(true);
                _btnRight.gameObject.SetActive(true);
            }
        }
        else
        {
            _btnLeft.gameObject.SetActive(false);
            _btnRight.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 添加掠夺宝藏
    /// </summary>
    /// <param name="mineData"></param>
    public void AddPlunderTreasureData(PlunderTreasureData mineData)
    {
        // Only a plunder with a non-zero cfgId changes the list; otherwise the panel is just
        // rebuilt and recentred.
        if (mineData != null && mineData.cfgId != 0)
        {
            // Keeps at most one plunder entry by removing the old one before inserting.
            TreasureItem.ItemData data = _itemDatas.Find(a => a.type == TreasureItem.ItemType.PLUNDER);
            if (data != null)
            {
                _itemDatas.Remove(data);
            }

            // Inserts before the last entry, for example [M2, M1, D] becomes [M2, M1, P, D]. On an
            // empty list the index is -1 and Insert throws.
            _itemDatas.Insert(_itemDatas.Count - 1, new TreasureItem.ItemData() { type = TreasureItem.ItemType.PLUNDER});
        }
        _asynPhalanx.Build<TreasureItem, TreasureItem.ItemData>(1, _itemDatas.Count, _itemDatas.ToArray());
        BuildIcon();
        // Count - 2 is the slot the plunder entry was just inserted into; UpdatePlunderPanel and
        // UpdateResearchCost target the same slot.
        if (_asynPhalanx.items.Count >= 2)
        {
            TreasureItem ri = _asynPhalanx.items[_asynPhalanx.items.Count - 2].GetComponent<TreasureItem>();
            _uiCenterOnChild.CenterOn(ri.transform);
        }

        onMoveFinished();
    }

    /// <summary>
    /// 更新掠夺
    /// </summary>
    public void UpdatePlunderPanel(bool isWin)
    {
        // Targets the second-to-last entry, where AddPlunderTreasureData places the plunder entry;
        // with fewer than two entries nothing happens.
        if (_asynPhalanx.items.Count >= 2)
        {
            TreasureItem ri = _asynPhalanx.items[_asynPhalanx.items.Count - 2].GetComponent<TreasureItem>();
            ri.UpdatePlunder(isWin);
        }
    }

    /// <summary>
	/// 太阳石数目更新
	/// </summary>
    public void UpdateResearchCost()
    {
        if (_asynPhalanx.items.Count >= 2)
        {
            TreasureItem ri = _asynPhalanx.items[_asynPhalanx.items.Count - 2].GetComponent<TreasureItem>();
            ri.UpdateResearchCost();
        }
    }

    protected override void _Dispose()
    {
        // Removing a fresh delegate works because C# delegates compare equal when target and
        // method match.
        Pool.GetComponent<UIEventListener>(_btnLeft).onClick-=new UIEventListener.VoidDelegate(_OnClickBtnLeft);
        Pool.GetComponent<UIEventListener>(_btnRight).onClick-=new UIEventListener.VoidDelegate(_OnClickBtnRight);
        Pool.GetComponent<UIEventListener>(_btnRecord).onClick-=new UIEventListener.VoidDelegate(_OnClickBtnRecord);
        Pool.GetComponent<UIEventListener>(_btnBack).onClick-=new UIEventListener.VoidDelegate(_OnClickBtnBack);
        Pool.GetComponent<UIEventListener>(_btnRule).onClick-=new UIEventListener.VoidDelegate(_OnClickBtnRule);
        Pool.GetComponent<UIEventListener>(_breadObj).onPress-=new UIEventListener.BoolDelegate(_OnPressBreadObj);
        _uiCenterOnChild.onMoveFinished -= onMoveFinished;

        EventManager.instance.RemoveEventListener (TreasureManager.Instance, TreasureManager.SHOWORHIDERESEARCHEFFECT, _ShowOrHideEffect);
    }
}
