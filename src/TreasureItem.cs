/*
 * Draws one cell of the treasure screen in one of three layouts: a menu, a mine the player holds,
 * or a plunder target, chosen by ItemData.type. Assigning data shows the matching child root,
 * finds that layout's widgets by name and wires their clicks. It then fills text and icons from
 * ItemData.mineData or from TreasureManager's current plunder and own-treasure data. It relies on
 * Awake having found the three roots before data is assigned. Update counts the mine or plunder
 * time down once per second. Clicks become PureMVC notifications, protocol sends (39003, 39013) or
 * the opening of the formation module.
 */
using UnityEngine;
using Basic.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using NetProtocol;
 /// <summary>
 /// 
 /// 寻宝状态的项
 /// </summary>
public class TreasureItem : MonoBehaviour,IAsynPhalanxItem<TreasureItem.ItemData>
{

    /// <summary>
    /// Value passed in through data: type selects the layout, mineData feeds the mine layout, and
    /// isInivte switches the mine layout to its team dispatch view.
    /// </summary>
    public class ItemData
    {
        public ItemType type;
        public MineData mineData;
        public bool isInivte; 
    } 
    /// <summary>
    /// Selects which of the MenuItem, MineItem and PlunderItem roots is active.
    /// </summary>
    public enum ItemType
    {
        MENU,
        MINE,
        PLUNDER
    }
    /// <summary>
    /// Compared against MineTplItem.type; every branch below treats any value other than Gold (1)
    /// as experience.
    /// </summary>
    public enum MineType
    {
        Gold = 1,
        EXP = 2
    }

    /// <summary>
    /// Body of the SHOW_TREASURE_MINETEAMPANEL notification. justCheck is left false only by the
    /// btnHero click and set true by the see-hero and btnHero1/btnHero2 clicks.
    /// </summary>
    public class TeamData
    {
        public MineData mineData;
        public MineTeamData teamData;
        public bool justCheck = false; 
    }

    /// <summary>
    /// Backing field of data. Update reads it every frame.
    /// </summary>
    private ItemData _data;
     
    private Transform _menuItem;
    private Transform _mineItem;
    private Transform _plunderItem;

 
    private UIButton _btnMine;
    private UIButton _btnFind;
    private UILabel _txtPlunderCost;


    private UIButton _btnHero;
    private UIButton _btnInvite1;
    private UIButton _btnInvite2;
    private UIButton _btnHero1;
    private UIButton _btnHero2;
    private UILabel _txtResNum;
    private UILabel _txtSpeed;
    private UILabel _txtMineTime;
    /// <summary>
    /// Two dispatch buttons named btnDispatch1 and btnDispatch2. In the invite view, team slot i
    /// (for i &gt; 0) pairs with dispatch button i - 1.
    /// </summary>
    private UIButton[] btnDispathArr = new UIButton[2];
    /// <summary>
    /// One see-hero button for each of the three team slots of a mine.
    /// </summary>
    private UIButton[] btnSeeHeroArr = new UIButton[3];
    private GameObject _mineingObj;
    private GameObject _mineFinshedObj;
    private GameObject _dispathTeam;
    private UISprite _imgResIcon1;
    private UISprite _imgResIcon2;
    private GameObject _goldBg;
    private GameObject _expBg;
  
    private GameObject _plunderObj;
    private GameObject _winObj;
    private GameObject _rewardObj;
    private UIButton _btnReFind;
    /// <summary>
    /// Three defender team buttons, shown only for teams that exist in the current plunder data.
    /// </summary>
    private UIButton[] _btnDefHeroArr = new UIButton[3];
    private UILabel _txtPlunderNum;
    private UILabel _txtEndTime;
    private UILabel _txtFindCost;
    private UISprite _imgResIcon;
    private UISprite _imgMainIcon;
    private UILabel _txtMainNum;
    private UILabel _txtSubNum;
    private GameObject _plunderGoldBg;
    private GameObject _plunderExpBg;

    /// <summary>
    /// Assigning rebuilds the view at once. Assigning the same object again refreshes it.
    /// </summary>
    public ItemData data
    {
        get
        {
            return _data;
        }
        set
        {
            _data = value;
            UpdateThreasureItem();
        }
    }

    /// <summary>
    /// Seconds gathered since the last countdown tick, shared by the mine and plunder countdowns.
    /// timeInterval is the tick length in whole seconds and is also the amount taken off lastTime
    /// on each tick.
    /// </summary>
    private float timeTemp = 0.0f;
    private int timeInterval = 1;

    /// <summary>
    /// Each call runs the matching _Init...Reference again. Click handlers are assigned, not
    /// added, so a refreshed item still sends one request per click.
    /// </summary>
    public void UpdateThreasureItem()
    {
        // There is no default case, so any other type leaves the three roots as they were.
        switch (_data.type)
        {
            case ItemType.MENU:
                {
                    _menuItem.gameObject.SetActive(true);
                    _mineItem.gameObject.SetActive(false);
                    _plunderItem.gameObject.SetActive(false);
                    _InitMenuReference();
                }
                break;
            case ItemType.MINE:
                {
                    _menuItem.gameObject.SetActive(false);
                    _mineItem.gameObject.SetActive(true);
                    _plunderItem.gameObject.SetActive(false);
                    _InitMineReference();
                    // Must follow _InitMineReference, which looks up the widgets this fills and
                    // first resets the view to the mining state.
                    UpdateMinePanel();
                }
                break;
            case ItemType.PLUNDER:
                {
                    _menuItem.gameObject.SetActive(false);
                    _mineItem.gameObject.SetActive(false);
                    _plunderItem.gameObject.SetActive(true);
                    _InitPlunderReference();
                    _UpdatePlunderPanel();
                }
                break;
        }

    }

    void _InitMenuReference()
    {
        {
            // Passing true includes inactive children, so widgets under hidden roots are found.
            // The search covers the whole item, not just MenuItem.
            UIButton[] ubs = GetComponentsInChildren<UIButton>(true);
            _btnMine = UIUtil.GetComponentByName<UIButton>(ubs, "btnMine");
            _btnFind = UIUtil.GetComponentByName<UIButton>(ubs, "btnFind");
        }
        {
            UILabel[] ls = GetComponentsInChildren<UILabel>(true);
            _txtPlunderCost = UIUtil.GetComponentByName<UILabel>(ls, "txtPlunder");

        }

        // onClick is assigned with = here, which replaces any earlier handler on the listener.
        Pool.GetComponent<UIEventListener>(_btnMine).onClick = new UIEventListener.VoidDelegate(_OnClickBtnMine);
        Pool.GetComponent<UIEventListener>(_btnFind).onClick = new UIEventListener.VoidDelegate(_OnClickBtnFind);

        {
            // Without own-treasure data the cost label keeps its old text. UpdateResearchCost
            // fills it in later.
            MineTreasureData info = TreasureManager.Instance.meTreasureData;
            if (info != null)
            {
                _txtPlunderCost.text = info.researchCost.ToString();
            }
        }
    }

    void _InitMineReference()
    {
        {
            UIButton[] ubs = GetComponentsInChildren<UIButton>(true);
            _btnHero = UIUtil.GetComponentByName<UIButton>(ubs, "btnHero");
            _btnInvite1 = UIUtil.GetComponentByName<UIButton>(ubs, "btnInvite1");
            _btnInvite2 = UIUtil.GetComponentByName<UIButton>(ubs, "btnInvite2");
            _btnHero1 = UIUtil.GetComponentByName<UIButton>(ubs, "btnHero1");
            _btnHero2 = UIUtil.GetComponentByName<UIButton>(ubs, "btnHero2");
            {
                for (int i = 0; i < btnDispathArr.Length; i++)
                {
                    // Names are 1-based: i = 0 looks up "btnDispatch1".
                    btnDispathArr[i] = UIUtil.GetComponentByName<UIButton>(ubs, "btnDispatch" + (i + 1));
                    Pool.GetComponent<UIEventListener>(btnDispathArr[i]).onClick = new UIEventListener.VoidDelegate(_OnClickDispatch);
                }
            }
            {
                for (int i = 0; i < btnSeeHeroArr.Length; i++)
                {
                    btnSeeHeroArr[i] = UIUtil.GetComponentByName<UIButton>(ubs, "btnSeeHero" + (i + 1));
                    Pool.GetComponent<UIEventListener>(btnSeeHeroArr[i]).onClick = new UIEventListener.VoidDelegate(_OnClickSeeHero);
                }
            }
        }
        {
            UILabel[] ls = GetComponentsInChildren<UILabel>(true);
            _txtResNum = UIUtil.GetComponentByName<UILabel>(ls, "txtResNum");
            _txtSpeed = UIUtil.GetComponentByName<UILabel>(ls, "txtSpeed");
            _txtMineTime = UIUtil.GetComponentByName<UILabel>(ls, "txtMineTime");
        }

        // These state roots are searched only under MineItem.
        _mineingObj = UIUtil.GetChildByName<Transform>(_mineItem.gameObject, "mineing").gameObject;
        _mineFinshedObj = UIUtil.GetChildByName<Transform>(_mineItem.gameObject, "mineFinshed").gameObject;
        _dispathTeam = UIUtil.GetChildByName<Transform>(_mineItem.gameObject, "dispatchTeam").gameObject;

        _goldBg = UIUtil.GetChildByName<Transform>(_mineItem.gameObject, "goldbg").gameObject;
        _expBg = UIUtil.GetChildByName<Transform>(_mineItem.gameObject, "expbg").gameObject;

        {
            UISprite[] ss = GetComponentsInChildren<UISprite>(true);
            _imgResIcon1 = UIUtil.GetComponentByName<UISprite>(ss, "imgResIcon1");
            _imgResIcon2 = UIUtil.GetComponentByName<UISprite>(ss, "imgResIcon2");
        }

        Pool.GetComponent<UIEventListener>(_btnHero).onClick = new UIEventListener.VoidDelegate(_OnClickBtnHero);
        Pool.GetComponent<UIEventListener>(_btnHero1).onClick = new UIEventListener.VoidDelegate(_OnClickBtnHero);
        Pool.GetComponent<UIEventListener>(_btnHero2).onClick = new UIEventListener.VoidDelegate(_OnClickBtnHero);

        Pool.GetComponent<UIEventListener>(_btnInvite1).onClick = new UIEventListener.VoidDelegate(_OnClickBtnInvite);
        Pool.GetComponent<UIEventListener>(_btnInvite2).onClick = new UIEventListener.VoidDelegate(_OnClickBtnInvite);

        Pool.GetComponent<UIEventListener>(_mineFinshedObj).onClick = new UIEventListener.VoidDelegate(_OnClickGetReward);

        // Starts in the mining state. Update switches to the finished state when time runs out,
        // and UpdateMinePanel switches to the dispatch view when isInivte is set.
        _mineingObj.SetActive(true);
        _mineFinshedObj.SetActive(false);
        _dispathTeam.SetActive(false);
    }

    private void _OnClickSeeHero(GameObject go)
    {
        int index = 0;
        // Maps the button name to a team slot. Any name not listed falls back to slot 0.
        switch (go.name)
        {
            case "btnSeeHero1":
                index = 0;
                break;
            case "btnSeeHero2":
                index = 1;
                break;
            case "btnSeeHero3":
                index = 2;
                break;
        }
        Facade.Instance.SendNotification("SHOW_TREASURE_MINETEAMPANEL", new TeamData() { mineData = data.mineData, teamData = _data.mineData.teamDatas[index], justCheck = true });
    }

    void _OnClickDispatch(GameObject go)
    {
        // Stores the same pair on TreasureManager that TreasureMineTeamPanel._OnClickBtnReset
        // stores, then opens the formation module in SET_EXPED mode.
        TreasureManager.Instance.isMine = false;
        TreasureManager.Instance.resetMineId = _data.mineData.id;
        ModuleManager.instance.AddAdditionalModule(typeof(FormationModule), new MutualFormation { type = FormationTabItem.FormationType.SET_EXPED, onConfirm = _OnConfirm });
    }
    private void _OnConfirm()
    {

    }
    private void _OnClickGetReward(GameObject go)
    {
        // Clicking the finished marker sends protocol 39013 with this mine's id.
        ProtocolManager.Send(39013, _data.mineData.id);
    }
    private void _OnClickBtnInvite(GameObject go)
    {
        // Inviting needs a guild. Without one, a hint is shown and no notification is sent.
        if (!GuildManager.instance.isHaveGuild)
        {
            Hint.Show(OTManager.Get("gui_treasure_needJoinGuild"));
            return;
        }
        Facade.Instance.SendNotification("SHOW_TREASURE_INVITEALERT", _data.mineData);
    }
    public void UpdateMinePanel()
    {
        if (_data.mineData != null)
        {
            _txtResNum.text = _data.mineData.totalResource.ToString();
            _txtSpeed.text = _data.mineData.mineSpeed.ToString();

            // The mine template is found by cfgId. Its type picks the coin or experience icons and
            // backgrounds.
            MineTplItem mineTpl = TPLManager.instance.GetMineById(_data.mineData.cfgId);

            if (mineTpl.type == (int)MineType.Gold)
            {
                _imgResIcon1.spriteName = "New_JL_jingbi";
                _imgResIcon2.spriteName = "New_JL_jingbi";
                _goldBg.SetActive(true);
                _expBg.SetActive(false);
            }
            else
            {
                _imgResIcon1.spriteName = "New_JL_jingyan";
                _imgResIcon2.spriteName = "New_JL_jingyan";
                _goldBg.SetActive(false);
                _expBg.SetActive(true);
            }

            // The team count picks the visible buttons. For example, 2 teams shows btnInvite2 and
            // btnHero1 and hides btnInvite1 and btnHero2. Counts other than 1 to 3 leave the
            // buttons unchanged.
            switch (_data.mineData.teamDatas.Length)
            {
                case 1:
                    _btnInvite1.gameObject.SetActive(true);
                    _btnInvite2.gameObject.SetActive(true);
                    _btnHero1.gameObject.SetActive(false);
                    _btnHero2.gameObject.SetActive(false);
                    break;
                case 2:
                    _btnInvite1.gameObject.SetActive(false);
                    _btnInvite2.gameObject.SetActive(true);
                    _btnHero1.gameObject.SetActive(true);
                    _btnHero2.gameObject.SetActive(false);
                    break;
                case 3:
                    _btnInvite1.gameObject.SetActive(false);
                    _btnInvite2.gameObject.SetActive(false);
                    _btnHero1.gameObject.SetActive(true);
                    _btnHero2.gameObject.SetActive(true);
                    break;
            }

        }

        // The invite view replaces both the mining and finished states with the dispatch team
        // view.
        if (_data.isInivte)
        {
            _mineingObj.SetActive(false);
            _mineFinshedObj.SetActive(false);
            _dispathTeam.SetActive(true);

            // Filled slots show their see-hero button and hide dispatch button i - 1. Empty slots
            // do the reverse. With 2 teams: see-hero 1 and 2 are shown, btnDispatch1 is hidden,
            // see-hero 3 is hidden and btnDispatch2 is shown. Slot 0 has no dispatch button.
            for (int i = 0; i < btnSeeHeroArr.Length; i++)
            {
                if (i < _data.mineData.teamDatas.Length)
                {
                    btnSeeHeroArr[i].gameObject.SetActive(true);
                    if (i > 0)
                    {
                        btnDispathArr[i - 1].gameObject.SetActive(false);
                    }
                }
                else
                {
                    btnSeeHeroArr[i].gameObject.SetActive(false);
                    btnDispathArr[i - 1].gameObject.SetActive(true);
                }
            }
        }
    }


    /// <summary>
    /// Acts only on a win with at least one reward. It swaps the plunder view for the win view and
    /// shows the first two GoodsSpecs counts of the first reward. isWin false changes nothing.
    /// </summary>
    public void UpdatePlunder(bool isWin)
    {
        if (isWin)
        {
            if (TreasureManager.Instance.treasureReward.Length > 0)
            {
                _winObj.gameObject.SetActive(true);
                _plunderObj.gameObject.SetActive(false);
                _txtMainNum.text = TreasureManager.Instance.treasureReward[0].GoodsSpecs[0].num.ToString();
                _txtSubNum.text = TreasureManager.Instance.treasureReward[0].GoodsSpecs[1].num.ToString();

                PlunderTreasureData plunderData = TreasureManager.Instance.nowPlunderTreasure;
                // The icon follows the template of TreasureManager's current plunder target, not
                // this item's mineData.
                MineTplItem mineTpl = TPLManager.instance.GetMineById(plunderData.cfgId);
                if (mineTpl.type == (int)MineType.Gold)
                {
                    _imgMainIcon.spriteName = "New_JL_jingbi";
                }
                else
                {
                    _imgMainIcon.spriteName = "New_JL_jingyan";
                }

            }
        }
    }

    void Update()
    {
        // Time gathers every frame whatever the layout. Each branch resets it only when it ticks.
        timeTemp += Time.deltaTime;

        if (_data.type == ItemType.MINE && _data.mineData != null)
        {
            // Resetting to 0 drops any time past the interval. A tick therefore happens after
            // slightly more than one second, and one second is taken off lastTime.
            if (timeTemp > timeInterval)
            {
                timeTemp = 0.0f;
                _data.mineData.lastTime -= timeInterval;
                if (_data.mineData.lastTime <= 0)
                {
                    // At zero, the finished marker replaces the mining state, and clicking it
                    // claims the reward.
                    _txtMineTime.text = OTManager.Get("gui_treasure_lessTime", "0", "0");
                    _mineFinshedObj.SetActive(true);
                    _mineingObj.SetActive(false);
                }
                else
                {
                    // Hours come from whole hours, and minutes from the remainder plus one. For
                    // example, 3725 seconds gives h = 1 and m = 125 / 60 + 1 = 3.
                    int h = _data.mineData.lastTime / (60 * 60);
                    int m = (_data.mineData.lastTime % (60 * 60)) / 60 + 1;

                    _txtMineTime.text = OTManager.Get("gui_treasure_lessTime", h.ToString(), m.ToString());
                }
            }

        }

        // The plunder countdown decrements lastTime on TreasureManager's shared nowPlunderTreasure
        // object, not on a copy held by this item.
        PlunderTreasureData plunderData = TreasureManager.Instance.nowPlunderTreasure;
        if (_data.type == ItemType.PLUNDER && plunderData!=null)
        {
            if (timeTemp > timeInterval)
            {

                // The check comes before the decrement, so the item is destroyed on the tick after
                // the count reaches zero. The return skips the label update on the destroyed
                // object.
                if (plunderData.lastTime <= 0)
                {
                    GameObject.DestroyImmediate(this.gameObject);
                    return;
                }

                timeTemp = 0.0f;
                plunderData.lastTime -= timeInterval;
                // Minutes and seconds: 125 seconds gives min = 2 and sec = 5.
                int min = plunderData.lastTime / 60;
                int sec = plunderData.lastTime % 60;
                _txtEndTime.text = OTManager.Get("gui_treasure_plunderTime", min.ToString(), sec.ToString());
            }
        }
    }
    /// <summary>
    /// 查看或者更改队伍
    /// </summary>
    void _OnClickBtnHero(GameObject go)
    {
        // Only btnHero opens the panel with the reset button. btnHero1 and btnHero2 open it
        // read-only for teams 1 and 2.
        switch (go.name)
        {
            case "btnHero":
                Facade.Instance.SendNotification("SHOW_TREASURE_MINETEAMPANEL", new TeamData() { mineData = data.mineData, teamData = _data.mineData.teamDatas[0] });
                break;
            case "btnHero1":
            case "btnHero2":
                // Team 0 belongs to btnHero, so btnHero1 maps to index 1 and btnHero2 maps to
                // index 2.
                Facade.Instance.SendNotification("SHOW_TREASURE_MINETEAMPANEL", new TeamData() { mineData = data.mineData, teamData = _data.mineData.teamDatas[go.name == "btnHero1" ? 1 : 2], justCheck = true });
                break;
        }

    }

    /// <summary>
    /// Looks up the plunder layout's widgets. btnReFind shares the menu's find handler, and
    /// clicking the win view shows the reward animation.
    /// </summary>
    void _InitPlunderReference()
    {

        _plunderObj = UIUtil.GetChildByName<Transform>(_plunderItem.gameObject, "plunderObj").gameObject;
        _winObj = UIUtil.GetChildByName<Transform>(_plunderItem.gameObject, "winObj").gameObject;
        _rewardObj = UIUtil.GetChildByName<Transform>(_plunderItem.gameObject, "rewardObj").gameObject;


        _plunderGoldBg = UIUtil.GetChildByName<Transform>(_plunderItem.gameObject, "plunderGoldBg").gameObject;
        _plunderExpBg = UIUtil.GetChildByName<Transform>(_plunderItem.gameObject, "plunderExpBg").gameObject;

        {
            UIButton[] ubs = GetComponentsInChildren<UIButton>(true);
            _btnReFind = UIUtil.GetComponentByName<UIButton>(ubs, "btnReFind");
            // Names are 1-based: i = 0 looks up "btnDefHero1".
            for (int i = 0; i < _btnDefHeroArr.Length; i++)
            {
                _btnDefHeroArr[i] = UIUtil.GetComponentByName<UIButton>(ubs, "btnDefHero" + (i + 1));
                Pool.GetComponent<UIEventListener>(_btnDefHeroArr[i]).onClick = new UIEventListener.VoidDelegate(_OnClickBtnDefHero);
            }
        }
        {
            UILabel[] ls = GetComponentsInChildren<UILabel>(true);
            _txtPlunderNum = UIUtil.GetComponentByName<UILabel>(ls, "txtPlunderNum");
            _txtEndTime = UIUtil.GetComponentByName<UILabel>(ls, "txtEndTime");
            _txtFindCost = UIUtil.GetComponentByName<UILabel>(ls, "txtFindCost");
            _txtMainNum = UIUtil.GetComponentByName<UILabel>(ls, "txtMainNum");
            _txtSubNum = UIUtil.GetComponentByName<UILabel>(ls, "txtSubNum");
        }
        {
            UISprite[] ss = GetComponentsInChildren<UISprite>(true);
            _imgResIcon = UIUtil.GetComponentByName<UISprite>(ss, "imgResIcon");
            _imgMainIcon = UIUtil.GetComponentByName<UISprite>(ss, "imgMainIcon");
        }

        // _rewardObj is kept hidden as the template that _OnClickWinObj copies.
        _rewardObj.SetActive(false);

        Pool.GetComponent<UIEventListener>(_btnReFind).onClick = new UIEventListener.VoidDelegate(_OnClickBtnFind);

        Pool.GetComponent<UIEventListener>(_winObj).onClick = new UIEventListener.VoidDelegate(_OnClickWinObj);

    }

    private void _OnClickWinObj(GameObject go)
    {
        // The template is switched on only around Pool.Get and switched off again, so the template
        // itself stays hidden.
        _winObj.SetActive(false);
        _rewardObj.SetActive(true);
        GameObject rewardObj = Pool.Get(_rewardObj);
        // The copy takes the template's parent and local position with scale 1, so it appears
        // exactly where the template sits.
        rewardObj.transform.parent = _rewardObj.transform.parent;
        rewardObj.transform.localScale = Vector3.one;

        rewardObj.transform.localPosition = _rewardObj.transform.localPosition;
        _rewardObj.SetActive(false);


        // The tween and the delayed Destroy share this one second, so the copy is removed as its
        // move ends.
        float time = 1.0f;
        // The target is raised 150 units in the parent's space and then changed to world space
        // through the parent, because iTween.MoveTo takes a world position by default.
        Vector3 targetPos = new Vector3(rewardObj.transform.localPosition.x, rewardObj.transform.localPosition.y + 150.0f, rewardObj.transform.localPosition.z);
        Vector3 vec = rewardObj.transform.parent.TransformPoint(targetPos);
        iTween.MoveTo(rewardObj, vec, time);
        GameObject.Destroy(rewardObj, time);
    }

    void _UpdatePlunderPanel()
    {
        // Only the plunder view is switched on here. _winObj's state is left as it was.
        _plunderObj.SetActive(true);

        PlunderTreasureData plunderData = TreasureManager.Instance.nowPlunderTreasure;
        if (plunderData != null)
        {
            _txtPlunderNum.text = plunderData.canPlunderNum.ToString();
            // Defender buttons are shown for i < teamDatas.Length. For example, one defending team
            // shows only btnDefHero1.
            for (int i = 0; i < _btnDefHeroArr.Length; i++)
            {
                if (i < plunderData.teamDatas.Length)
                {
                    _btnDefHeroArr[i].gameObject.SetActive(true);
                }
                else
                {
                    _btnDefHeroArr[i].gameObject.SetActive(false);
                }
            }
            MineTplItem mineTpl = TPLManager.instance.GetMineById(plunderData.cfgId);
            // Non-gold templates get the experience icon and background.
            if (mineTpl.type == (int)MineType.Gold)
            {
                _imgResIcon.spriteName = "New_JL_jingbi";
                _plunderGoldBg.SetActive(true);
                _plunderExpBg.SetActive(false);
            }
            else
            {
                _imgResIcon.spriteName = "New_JL_jingyan";
                _plunderGoldBg.SetActive(false);
                _plunderExpBg.SetActive(true);
            }
        }
        MineTreasureData info = TreasureManager.Instance.meTreasureData;
        if (info != null)
        {
            _txtFindCost.text = info.researchCost.ToString();
        }
    }

    /// <summary>
    /// The null checks matter because each label is found only once its layout has been built. An
    /// item that has shown only one layout has one of them null.
    /// </summary>
    public void UpdateResearchCost()
    {
        MineTreasureData info = TreasureManager.Instance.meTreasureData;
        if (info != null)
        {
            if (_txtFindCost != null)
            {
                _txtFindCost.text = info.researchCost.ToString();
            }
            if (_txtPlunderCost != null)
            {
                _txtPlunderCost.text = info.researchCost.ToString();
            }
        }
    }

    void _OnClickBtnDefHero(GameObject go)
    {
        // Maps the button name to a defender index. Any name not listed falls back to 0. The index
        // is the notification body.
        int index = 0;
        switch (go.name)
        {
            case "btnDefHero1":
                index = 0;
                break;
            case "btnDefHero2":
                index = 1;
                break;
            case "btnDefHero3":
                index = 2;
                break;
        }
        Facade.Instance.SendNotification("SHOW_TREASUREDEFTEAMPANEL", index);
    }

    void _OnClickBtnFind(GameObject go)
    {
        // Used by both btnFind and btnReFind. It raises the show-effect event with true, then
        // sends protocol 39003 with no body.
        EventManager.instance.DispatchEvent(TreasureManager.Instance, TreasureManager.SHOWORHIDERESEARCHEFFECT,true);
        ProtocolManager.Send(39003, null);
    }
    void _OnClickBtnMine(GameObject go)
    {
        // The mine limit comes from the VIP template indexed by the player's VIP level.
        int maxNum = TPLManager.instance.vipTplItems[PlayerManager.me.playerVipLevel].mine_num;

        MineTreasureData info = TreasureManager.Instance.meTreasureData;
        // With no own-treasure data, the limit check is skipped and the select panel opens.
        if (info != null)
        {
            if (info.mineDatas.Length >= maxNum)
            {
                Hint.Show(OTManager.Get("gui_treasure_maxMine"));
                return;
            }
        }

        Facade.Instance.SendNotification("SHOW_TREASURESELECTPANEL");
    }
    #region
    /// <summary>
    /// Finds the three layout roots once. The null checks keep any roots already set.
    /// </summary>
    void Awake()
    {
        if (null == _menuItem)
        {
            _menuItem = UIUtil.GetChildByName<Transform>(gameObject, "MenuItem");
        }
        if (null == _mineItem)
        {
            _mineItem = UIUtil.GetChildByName<Transform>(gameObject, "MineItem");
        }

        if (null == _plunderItem)
        {
            _plunderItem = UIUtil.GetChildByName<Transform>(gameObject, "PlunderItem");
        }

    }

    void Start()
    {

    }

    /// <summary>
    /// Removes handlers by delegate equality. A new delegate to the same method on this instance
    /// matches the one that was assigned.
    /// </summary>
    void OnDestroy()
    {
        if (_btnMine != null)
        {
            Pool.GetComponent<UIEventListener>(_btnMine).onClick -= new UIEventListener.VoidDelegate(_OnClickBtnMine);
        }

        if (_btnFind != null)
        {
            Pool.GetComponent<UIEventListener>(_btnFind).onClick -= new UIEventListener.VoidDelegate(_OnClickBtnFind);
        }

        if (_btnHero != null)
        {
            Pool.GetComponent<UIEventListener>(_btnHero).onClick -= new UIEventListener.VoidDelegate(_OnClickBtnHero);
        }

        for (int i = 0; i < _btnDefHeroArr.Length; i++)
        {
            if (_btnDefHeroArr[i] != null)
            {
                Pool.GetComponent<UIEventListener>(_btnDefHeroArr[i]).onClick -= new UIEventListener.VoidDelegate(_OnClickBtnDefHero);
            }
        }

        if (_btnReFind != null)
        {
            Pool.GetComponent<UIEventListener>(_btnReFind).onClick -= new UIEventListener.VoidDelegate(_OnClickBtnFind);
        }
        if (_mineFinshedObj != null)
        {
            Pool.GetComponent<UIEventListener>(_mineFinshedObj).onClick -= new UIEventListener.VoidDelegate(_OnClickGetReward);
        }
    }
    #endregion
}
