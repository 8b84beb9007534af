/*
 * In Awake, loads config and templates and registers the PureMVC mediators, proxies and commands.
 * Start runs a coroutine that connects, sends the start requests, and waits while ProtocolManager
 * reports waiting. It then shows the town and sets started. Update calls Dispatch every frame.
 */
using System;
using System.Collections;
using Basic.Managers;
using Basic.Net.Protocol;
using NetProtocol;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// 启动对象：读设置和模板，注册 PureMVC 的命令、中介和代理，连接游戏服，取开始数据，打开主城。
/// 其他区在下面标出的段里各加自己的行。
/// </summary>
public class GameMain : MonoBehaviour
{
    /// <summary>开始数据已取完、主城已打开</summary>
    public bool started;

    void Awake()
    {
        // Loads the config only if it has not been loaded already.
        if (GameConfig.platformData == null) GameConfig.Load();

        // ===== 模板与数据（各区在此加载） =====

        HeroManager.instance.LoadTemplates();
        TPLManager.instance.GetMineById(0);
        // ===== 模板与数据 end =====

        // ===== PureMVC 注册（各区在此添加命令、中介、代理） =====

        Facade.Instance.RegisterMediator(new TownMediator());
        Facade.Instance.RegisterProxy(new TaskProxy());
        // Registered in Awake, before any fight can send TREASURE_FIGHT_OVER.
        Facade.Instance.RegisterCommand("ENTER_TREASURE_FIGHT", typeof(EnterTreasureCmd));
        Facade.Instance.RegisterCommand(DotaNotes.TREASURE_FIGHT_OVER, typeof(TreasureFightOverCmd));
        Facade.Instance.RegisterMediator(new TreasureMediator());
        Facade.Instance.RegisterProxy(new TreasureProxy());
        Facade.Instance.RegisterProxy(new ChatProxy());
        Facade.Instance.RegisterMediator(new PanelMediator("FacebookBindMediator", "FacebookBind", GameEvent.UI.SHOW_FACEBOOK_BIND, GameEvent.UI.HIDE_FACEBOOK_BIND));
        Facade.Instance.RegisterMediator(new FaceBookAppEventMediator());
        // ===== PureMVC 注册 end =====
    }

    void Start()
    {
        StartCoroutine(_Boot());
    }

    IEnumerator _Boot()
    {
        // A failed connect is only logged; the boot still sends its requests and waits.
        try { ProtocolManager.instance.Connect(GameConfig.IP, GameConfig.GAMEPORT); }
        catch (Exception e) { Log.Error("[GameMain] connect " + GameConfig.IP + ":" + GameConfig.GAMEPORT + " failed: " + e.Message); }

        // The listener is added before 10001 is sent, so the reply finds it.
        ProtocolManager.AddListener<PtAction<Get_player_infoDown>>(10001, _OnPlayerInfo);
        ProtocolManager.Send(10001);
        // ===== 开始数据请求（各区在此发送） =====

        ((TaskProxy)Facade.Instance.RetrieveProxy(TaskProxy.NAME)).RequestTasks();
        NewActivityManager.instance.Init();
        HeroManager.instance.Fetch();
        GuildManager.instance.Fetch();
        ProtocolManager.Send(39001);
        FaceBookAppEvent.Instance.CallAppEventActivatedApp();
        // ===== 开始数据请求 end =====

        while (ProtocolManager.instance.waiting) yield return null;

        // ===== 打开主城 =====

        Facade.Instance.SendNotification(TownMediator.SHOW_TOWNUI);
        // ===== 打开主城 end =====
        started = true;
    }

    void _OnPlayerInfo(int errorCode, Get_player_infoDown data)
    {
        // On error, PlayerManager.me keeps its earlier value, an empty record at first.
        if (errorCode == 0) PlayerManager.me = data;
        else Log.Error("[GameMain] player info error " + errorCode);
    }

    void Update()
    {
        ProtocolManager.instance.Dispatch();
    }

    void OnDestroy()
    {
        // Removes the listener and closes the connection.
        ProtocolManager.RemoveListener<PtAction<Get_player_infoDown>>(10001, _OnPlayerInfo);
        ProtocolManager.instance.Close();
    }
}
