/*
 * Drives the town screen's menu bar. Button clicks become facade notifications that open the hero,
 * backpack, task, activity, mail, settings and first-recharge panels. Red-dot markers mirror
 * manager queries, and the sound button switches music and effects together. _Init subscribes the
 * click handlers and the activity-update event, and _Dispose removes the same ones. PushState adds
 * a state and a panel depth, and _UpdateState applies the topmost state to the bar's parts. With
 * no states, every part is shown again and the horn returns to the visibility saved before the
 * first push.
 */
using Basic;
using Basic.Manager;
using Basic.Managers;
using Config;
using PureMVC.Patterns;
using System;
using System.Linq;
using UnityEngine;

public class WebTownUI : TownUIBase
{
    /// <summary>
    /// Sprite names shown on the sound button for off and on.
    /// </summary>
    private const string SOUND_COLSE = "playerinfo_button_sound_off_1";
    private const string SOUND_OPEN = "playerinfo_button_sound_on_1";

    private Layout_WebTownUI _mLayout;
    /// <summary>
    /// Static, so SHOW_TOWNUI_RIGHT_BAR is sent only on the first _Init of any instance.
    /// </summary>
    private static bool isFirstTime = true;

    /// <summary>
    /// Cleared by the first-recharge click; ShowShineShow uses it to decide whether the recharge
    /// effect shows.
    /// </summary>
    private bool isFirstClickRecharge = true;

    /// <summary>
    /// Looks up Layout_WebTownUI on first access and caches it; every property below reads through
    /// this.
    /// </summary>
    private Layout_WebTownUI _layout
    {
        get
        {
            if (_mLayout == null)
            {
                _mLayout = GetComponent<Layout_WebTownUI>();
            }
            return _mLayout;
        }
    }

    public UISprite m_spSound
    {
        get { return _layout.m_spSound; }
    }

    public UIButton btnHero
    {
        get { return _layout.btnHero; }
    }

    public UIButton btnBackPack
    {
        get { return _layout.btnBackPack; }
    }

    public UIButton btnActivity
    {
        get { return _layout.btnActivity; }
    }
    public UIButton btnMail
    {
        get { return _layout.btnMail; }
    }

    public UIButton btnTask
    {
        get { return _layout.btnTask; }
    }

    public UnityEngine.GameObject goShowActivity
    {
        get { return _layout.goShowActivity; }
    }

    public UnityEngine.GameObject goShowHero
    {
        get { return _layout.goShowHero; }
    }

    public UnityEngine.GameObject goShowTask
    {
        get { return _layout.goShowTask; }
    }

    public UnityEngine.GameObject goShowSign
    {
        get { return _layout.goShowSign; }
    }

    public UIButton btnSound
    {
        get { return _layout.btnSound; }
    }

    public UIButton btnSystemSeting
    {
        get { return _layout.btnSystemSeting; }
    }

    public UnityEngine.GameObject bottom
    {
        get { return _layout.bottom; }
    }

    public UnityEngine.GameObject chat
    {
        get { return _layout.chat; }
    }

    public UnityEngine.GameObject activityShow
    {
        get { return _layout.activityShow; }
    }

    private UIButton _firstRechargeBtn
    {
        get { return _layout.firstRechargeBtn; }
    }

    private UnityEngine.GameObject _firstRechargeFx
    {
        get { return _layout.firstRechargeFx; }
    }
    public UnityEngine.GameObject ShineShow
    {
        get { return _layout.shineShow; }
    }

    /// <summary>
    /// Sound flag loaded by UpdateSoundState, flipped by the sound button and applied by
    /// UpdateAudioInformation.
    /// </summary>
    private bool m_bOpenSound;

    protected override void _Init()
    {
        // Each handler added here has a matching removal in _Dispose; keep the two lists in step.
        Pool.GetComponent<UIEventListener>(btnHero).onClick += _OnBtnHeroClick;
        Pool.GetComponent<UIEventListener>(btnBackPack).onClick += _OnBtnBackPackClick;
        Pool.GetComponent<UIEventListener>(btnActivity).onClick += _OnBtnActivityClick;
        Pool.GetComponent<UIEventListener>(btnTask).onClick += _OnBtnTaskClick;
        Pool.GetComponent<UIEventListener>(btnSound).onClick += _OnBtnSoundClick;
        Pool.GetComponent<UIEventListener>(btnSystemSeting).onClick += _OnSystemSetingClick;
        Pool.GetComponent<UIEventListener>(btnMail).onClick += _OnClickBtnMail;
        Pool.GetComponent<UIEventListener>(_firstRechargeBtn).onClick += _OnClickFirstRechargeBtn;
        Pool.GetComponent<WebChatPanel>(chat);

        Basic.Managers.EventManager.AddListener<Action>(NewActivityManager.instance, "EVENT_UPDATE_NEW_ACTIVITY", _OnActivityUpdate);

        UpdateRedbo();
        base._Init();

        // The initial sprite follows Audio.musicActive, and sfxActive is forced to match it.
        if (Audio.musicActive)
        {
            m_spSound.spriteName = SOUND_OPEN;
            Audio.sfxActive = true;
        }
        else
        {
            m_spSound.spriteName = SOUND_COLSE;
            Audio.sfxActive = false;
        }


        ShowShineShow();


        if (isFirstTime)
        {
            Facade.Instance.SendNotification("SHOW_TOWNUI_RIGHT_BAR");
            isFirstTime = false;
        }
    }

    /// <summary>
    /// Hides the effect for this instance and pushes Bar_DisableMenu, which hides bottom, chat,
    /// hero and horn while the panel is shown.
    /// </summary>
    void _OnClickFirstRechargeBtn(UnityEngine.GameObject go)
    {
        isFirstClickRecharge = false;
        _firstRechargeFx.SetActive(false);

        Facade.Instance.SendNotification("HIDE_TOWNUI_RIGHT_BAR");
        Facade.Instance.SendNotification("PUSH_TOWNUI_STATE", State.Bar_DisableMenu);
        Facade.Instance.SendNotification("SHOW_FIRSTRECHARGE_PANEL");
    }

    protected override void _Dispose()
    {
        Pool.GetComponent<UIEventListener>(btnHero).onClick -= _OnBtnHeroClick;
        Pool.GetComponent<UIEventListener>(btnBackPack).onClick -= _OnBtnBackPackClick;
        Pool.GetComponent<UIEventListener>(btnActivity).onClick -= _OnBtnActivityClick;
        Pool.GetComponent<UIEventListener>(btnTask).onClick -= _OnBtnTaskClick;
        Pool.GetComponent<UIEventListener>(btnSound).onClick -= _OnBtnSoundClick;
        Pool.GetComponent<UIEventListener>(btnSystemSeting).onClick -= _OnSystemSetingClick;
        Pool.GetComponent<UIEventListener>(btnMail).onClick -= _OnClickBtnMail;
        Pool.GetComponent<UIEventListener>(_firstRechargeBtn).onClick -= _OnClickFirstRechargeBtn;

        Basic.Managers.EventManager.RemoveListener<Action>(NewActivityManager.instance, "EVENT_UPDATE_NEW_ACTIVITY", _OnActivityUpdate);

        base._Dispose();
    }

    void _OnActivityUpdate()
    {
        // The activity marker shows only when some activity can be claimed.
        activityShow.gameObject.SetActive(NewActivityManager.instance.IsAnyActivityCanClaim());
        ShowShineShow();
    }

    public void ShowShineShow()
    {
        // The shine shows only when activityList has an entry with id 1000.
        NewActivityManager.GoingActivity activity = NewActivityManager.instance.activityList.Find(h => h.id == 1000);
        if (activity != null)
        {
            ShineShow.SetActive(true);
        }
        else
        {
            ShineShow.SetActive(false);
        }

        _firstRechargeFx.SetActive(isFirstClickRecharge);
    }

    /// <summary>
    /// The horn's visibility is saved only when pushing onto an empty stack, so the value from
    /// before the first overlay is kept. A depth is added alongside each state.
    /// </summary>
    public override void PushState(State state)
    {
        Log.Debug("--------push townui state--->" + state);
        if (_states.Count <= 0)
        {
            _bHornState = horn.activeSelf;
        }
        _depths.Add(AdjustPanelDepth());
        _states.Add(state);
        _UpdateState();
    }

    protected override void _UpdateState()
    {
        // Red dots and sound are refreshed on every update, and the saved preference is reloaded
        // into m_bOpenSound before it is applied.
        UpdateRedbo();
        UpdateSoundState();
        UpdateAudioInformation();
        if (_states.Count > 0)
        {
            // Only the top state counts. Both handled states show center and hide chat, hero and
            // horn, and they differ only in bottom; other states leave visibility unchanged.
            switch (_states[_states.Count - 1])
            {
                case State.Bar_Menu_DisableTask:
                    center.SetActive(true);
                    bottom.gameObject.SetActive(true);
                    chat.gameObject.SetActive(false);
                    heroObject.gameObject.SetActive(false);
                    horn.SetActive(false);
                    break;
                case State.Bar_DisableMenu:
                    center.SetActive(true);
                    bottom.gameObject.SetActive(false);
                    chat.gameObject.SetActive(false);
                    heroObject.gameObject.SetActive(false);
                    horn.SetActive(false);
                    break;
                default:
                    break;
            }
        }
        else
        {
            center.SetActive(true);

            // The horn is restored only when no depths remain as well.
            if (_depths.Count <= 0)
            {
                horn.SetActive(_bHornState);
            }
            heroObject.gameObject.SetActive(true);
            bottom.gameObject.SetActive(true);
            chat.gameObject.SetActive(true);
        }
    }

    private void _OnSystemSetingClick(GameObject go)
    {
        Audio.PlayClickOk();
        Facade.Instance.SendNotification("SHOW_SYSTEM_SETING");
    }

    /// <summary>
    /// Flips the flag and applies it at once to the sprite and Audio.
    /// </summary>
    private void _OnBtnSoundClick(GameObject go)
    {
        m_bOpenSound = !m_bOpenSound;
        UpdateAudioInformation();
    }

    private void _OnBtnTaskClick(GameObject go)
    {
        Audio.PlayClickOk();
        Facade.Instance.SendNotification("HIDE_TOWNUI_RIGHT_BAR");
        Facade.Instance.SendNotification("HIDE_HERO_PANEL");
        Facade.Instance.SendNotification("HIDE_BACKPACK");
        // The task and activity buttons run the same sequence and open the same panel, with
        // argument 2 here and 1 there.
        Facade.Instance.SendNotification("SHOW_TASK_PANEL", 2);
    }

    void _OnBtnActivityClick(GameObject go)
    {
        Audio.PlayClickOk();
        Facade.Instance.SendNotification("HIDE_TOWNUI_RIGHT_BAR");
        Facade.Instance.SendNotification("HIDE_HERO_PANEL");
        Facade.Instance.SendNotification("HIDE_BACKPACK");
        Facade.Instance.SendNotification("SHOW_TASK_PANEL", 1);
    }

    void _OnBtnBackPackClick(GameObject go)
    {
        Audio.PlayClickOk();
        Facade.Instance.SendNotification("HIDE_TOWNUI_RIGHT_BAR");
        Facade.Instance.SendNotification("HIDE_HERO_PANEL");
        Facade.Instance.SendNotification("SHOW_BACKPACK");
    }

    void _OnBtnHeroClick(GameObject go)
    {
        Audio.PlayClickOk();
        Facade.Instance.SendNotification("HIDE_TOWNUI_RIGHT_BAR");
        Facade.Instance.SendNotification("HIDE_BACKPACK");
        Facade.Instance.SendNotification("SHOW_HERO_PANEL");
    }

    /// <summary>
    /// Music and effects both follow the single flag, so they never differ after this runs.
    /// </summary>
    private void UpdateAudioInformation()
    {
        if (m_bOpenSound)
        {
            m_spSound.spriteName = SOUND_OPEN;
            Audio.musicActive = true;
            Audio.sfxActive = true;
        }
        else
        {
            m_spSound.spriteName = SOUND_COLSE;
            Audio.musicActive = false;
            Audio.sfxActive = false;
        }
    }

    /// <summary>
    /// A stored value of 1 turns sound on, any other stored value turns it off, and a missing key
    /// turns it on.
    /// </summary>
    private void UpdateSoundState()
    {
        if (GamePrefs.HasKey("music_active"))
        {
            if (GamePrefs.GetInt("music_active") == 1)
            {
                m_bOpenSound = true;
            }
            else
            {
                m_bOpenSound = false;
            }
        }
        else
        {
            m_bOpenSound = true;
        }
    }

    /// <summary>
    /// Each marker mirrors one manager query: activity, task, hero, and sign-in.
    /// </summary>
    public void UpdateRedbo()
    {
        bool bActivityOperate = TaskManager.instance.CanActivityOperate();
        bool bTaskOperate = TaskManager.instance.CanTaskOperate();
        bool bHeroOperate = HeroManager.instance.CanOperate();
        bool bSignOperate = SignInManager.instance.isOperate;
        goShowActivity.gameObject.SetActive(bActivityOperate);
        goShowTask.gameObject.SetActive(bTaskOperate);
        goShowHero.gameObject.SetActive(bHeroOperate);
        goShowSign.gameObject.SetActive(bSignOperate);
    }

    /// <summary>
    /// 点击邮箱
    /// </summary>
    private void _OnClickBtnMail(UnityEngine.GameObject go)
    {
        Audio.PlayClickOk();
        //邮箱面板
        Facade.Instance.SendNotification("SHOW_MAIL_PANEL");
    }

    public void ShowNewPrivateChat(bool show)
    {
    }

    public override void CheckBackToTown()
    {
        // Saves the horn state exactly as PushState does before refreshing.
        if (_states.Count <= 0)
        {
            _bHornState = horn.activeSelf;
        }
        _UpdateState();

        if (_states.Count == 0)
        {
            _ShowToturial();
        }

        // BACK_MAIN_SCENE is dispatched only when no states are pushed, the camera is Normal and
        // no panels are open.
        if (_states.Count == 0 && CameraControl.instance.type == CameraData.Type.Normal && Panel.allPanels.Count == 0)
        {
            Basic.Managers.EventManager.instance.DispatchEvent("BACK_MAIN_SCENE", "BACK_MAIN_SCENE");
        }
    }
}
