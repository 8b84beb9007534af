/*
 * Popup panel that shows one mine team: its heroes, player level, name and power, computed output,
 * resource icon and an optional reset button. _Init looks up the widgets and adds the close and
 * reset listeners, and _Dispose removes them. UpdateMineTeam fills the panel from MineData and
 * MineTeamData. Reset stores the mine id on TreasureManager and opens the formation module, and
 * close sends HIDE_TREASURE_MINETEAMPANEL.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Basic.Managers;
using NetProtocol;
/// <summary>
/// 
/// 矿藏阵容界面
/// </summary>
public class TreasureMineTeamPanel : Panel
{
    private UILabel _txtAtk;
    private UILabel _txtLevel;
    private UILabel _txtName;
    private UILabel _txtProduct;

    private UISprite _imgPlayer;
    private UISprite _imgResIcon;

    private UIButton _btnClose;
    private UIButton _btnReset;
    private Phalanx _phalax;

    /// <summary>
    /// Kept from the last UpdateMineTeam call so the reset click can read the mine id.
    /// </summary>
    private MineData _mineData;
    private MineTeamData _teamData;

    /// <summary>
    /// Divisor that scales both template speed values before the output is computed.
    /// </summary>
    private float _baseNumber = 100000.0f;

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

    void _InitReference()
    {
        _txtAtk = UIUtil.GetChildByName<UILabel>(gameObject, "txtAtk");
        _txtLevel = UIUtil.GetChildByName<UILabel>(gameObject, "txtLevel");
        _txtName = UIUtil.GetChildByName<UILabel>(gameObject, "txtName");
        _txtProduct = UIUtil.GetChildByName<UILabel>(gameObject, "txtProduct");

        _imgPlayer = UIUtil.GetChildByName<UISprite>(gameObject, "imgPlayer");
        _imgResIcon = UIUtil.GetChildByName<UISprite>(gameObject, "imgResIcon");

        _btnClose = UIUtil.GetChildByName<UIButton>(gameObject, "btnClose");
        _btnReset = UIUtil.GetChildByName<UIButton>(gameObject, "btnReset");
        _phalax = UIUtil.GetChildByName<Phalanx>(gameObject, "Contain");
    }

    void _InitListener()
    {
        // Listeners are added with += here and removed with the matching -= in _Dispose.
        Pool.GetComponent<UIEventListener>(_btnClose).onClick += new UIEventListener.VoidDelegate(_OnClickBtnClose);
        Pool.GetComponent<UIEventListener>(_btnReset).onClick += new UIEventListener.VoidDelegate(_OnClickBtnReset);
    }

    void _OnClickBtnClose(GameObject go)
    {
        Facade.Instance.SendNotification("HIDE_TREASURE_MINETEAMPANEL");
    }

    void _OnClickBtnReset(GameObject go)
    {
        // Stores the same state as TreasureItem._OnClickDispatch but opens the formation module
        // without an onConfirm callback.
        TreasureManager.Instance.isMine = false;
        TreasureManager.Instance.resetMineId = _mineData.id;
        ModuleManager.instance.AddAdditionalModule(typeof(FormationModule), new MutualFormation { type = FormationTabItem.FormationType.SET_EXPED });
    }

    /// <summary>
    /// Fills the panel for one team. justCheck hides the reset button, otherwise it is shown, so a
    /// reused panel shows it again for the player's own team.
    /// </summary>
    public void UpdateMineTeam(MineData mineData, MineTeamData teamData, bool justCheck)
    {
        _mineData = mineData;
        _teamData = teamData;

        int num = _teamData.heroIds.Length;
        _phalax.Reset(1, num, num);

        for (int i = 0; i < num; i++)
        {
            TreasureDefHeroItem thi = _phalax.items[i].AddComponent<TreasureDefHeroItem>(); 
            thi.UpdateHero(_teamData.heroIds[i], true);
        }

        MineTplItem mineTpl = TPLManager.instance.GetMineById(_mineData.cfgId);
        // Output = speed[0] / 100000 + power * speed[1] / 100000. For example, speeds [500000, 20]
        // and power 10000 give 5 + 2 = 7. The int cast below truncates, so 7.9 shows as 7.
        float currentNum = mineTpl.mainResSpeed[0] / _baseNumber + teamData.power * (mineTpl.mainResSpeed[1] / _baseNumber);
       

        _txtProduct.text = ((int)currentNum).ToString();
        _txtLevel.text = teamData.playerLevel.ToString();
        _txtName.text = teamData.playerName; 
        _txtAtk.text = teamData.power.ToString();


        // Any non-gold template gets the experience icon.
        if (mineTpl.type == (int)TreasureItem.MineType.Gold)
        {
            _imgResIcon.spriteName = "New_JL_jingbi"; 
        }
        else
        { 
            _imgResIcon.spriteName = "New_JL_jingyan"; 
        }

        if (justCheck)
        {
            _btnReset.gameObject.SetActive(false);
        }
        else
        {
            _btnReset.gameObject.SetActive(true);
        }
    }

    protected override void _Dispose()
    {
        Pool.GetComponent<UIEventListener>(_btnClose).onClick -= new UIEventListener.VoidDelegate(_OnClickBtnClose);
        Pool.GetComponent<UIEventListener>(_btnReset).onClick -= new UIEventListener.VoidDelegate(_OnClickBtnReset);
    }
}
