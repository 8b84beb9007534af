/*
 * Defines string constants used as keys, each holding a value that spells its own field name,
 * grouped into battle entry and exit, battle screen actions, tutorial and QTE control, and replay
 * data.
 */
using System;

/// <summary>
/// Every member is a const, so its value is copied into any assembly that reads it at compile time,
/// and changing a value means rebuilding those callers too.
/// </summary>
public class DotaNotes
{
    /// <summary>
    /// End of a treasure fight, kept apart from the per-mode over keys further down.
    /// </summary>
    public const String TREASURE_FIGHT_OVER = "TREASURE_FIGHT_OVER";

    public const String EXTERNAL_ENTER_DOTA = "EXTERNAL_ENTER_DOTA";

    /// <summary>
    /// Success counterpart of the enter key above; the values differ so the two can be told apart.
    /// </summary>
    public const String EXTERNAL_ENTER_DOTA_SUCCESS = "EXTERNAL_ENTER_DOTA_SUCCESS";

    // 退出战斗
    public const String EXTERNAL_EXIT_DOTA = "EXTERNAL_EXIT_DOTA";

    // 战斗界面操作信息
    public const String DOTA_OPERATION = "DOTA_OPERATION";

    // 战斗回放
    public const String DOTA_REPLAY = "DOTA_REPLAY";

    // 战斗界面退出
    public const String DOTA_EXIT = "DOTA_EXIT";

    // 战斗界面有人死了
    public const String DOTA_SOMEONE_DIE = "DOTA_SOMEONE_DIE";

    // 初始化战斗界面
    public const String DOTA_INIT = "DOTA_INIT";

    // 继续战斗
    public const String DOTA_GOON = "DOTA_GOON";

    /// <summary>
    /// Tip variant of the continue-battle key just above.
    /// </summary>
    public const String DOTA_GOON_TIP = "DOTA_GOON_TIP";

    // 更新拾取的装备
    public const String DOTA_UPDATE_PICKUP = "DOTA_UPDATE_PICKUP";

    // 清理DotaUI
    public const String DOTA_CLEAR_UI = "DOTA_CLEAR_UI";

    // 设置能量和血条显示与隐藏
    public const String DOTA_SET_ENERGY_AND_BLOOD_DISABLE = "DOTA_SET_ENERGY_AND_BLOOD_DISABLE";

    /// <summary>
    /// Picking up everything at once, beside the single pickup update key above.
    /// </summary>
    public const String DOTA_PICK_ALL = "DOTA_PICK_ALL";

    public const String DOTA_NEXT = "DOTA_NEXT";

    /// <summary>
    /// Next opponent, distinct from the plain next key above.
    /// </summary>
    public const String DOTA_NEXT_OPP = "DOTA_NEXT_OPP";

    /// <summary>
    /// Replay finished; the quick match replay end below has its own key.
    /// </summary>
    public const String DOTA_REPLAY_OVER = "DOTA_REPLAY_OVER";

    // 组队技
    public const String DOTA_SUPER_SKILL = "DOTA_SUPER_SKILL";

    /// <summary>
    /// One over key per mode (COPY, EXPEDITION, PVP, GUILD, ACTIVITY), whose distinct values let
    /// the modes be told apart.
    /// </summary>
    public const String COPY_DOTA_OVER = "COPY_DOTA_OVER";

    public const String EXPEDITION_DOTA_OVER = "EXPEDITION_DOTA_OVER";

    public const String PVP_DOTA_OVER = "PVP_DOTA_OVER";

    public const String GUILD_DOTA_OVER = "GUILD_DOTA_OVER";

    public const String ACTIVITY_DOTA_OVER = "ACTIVITY_DOTA_OVER";

    // --- 战斗新手引导相关 begin----
    // 隐藏新手引导时不需要只读不可执行的组件
    public const String DOTA_HIDE_NO_NEED_COMPONENT = "DOTA_HIDE_NO_NEED_COMPONENT";

    // 显示新手引导时不需要只读不可执行的组件
    public const String DOTA_SHOW_NO_NEED_COMPONENT = "DOTA_SHOW_NO_NEED_COMPONENT";

    // 隐藏英雄头像，取消Focus时用
    public const String DOTA_HIDE_HERO_PHOTO = "DOTA_HIDE_HERO_PHOTO";

    // 显示英雄头像
    public const String DOTA_SHOW_HERO_PHOTO = "DOTA_SHOW_HERO_PHOTO";

    // 显示新手引导对话框
    public const String SHOW_DOTA_TOTURIAL = "SHOW_DOTA_TOTURIAL";

    // 隐藏新手引导对话框
    public const String HIDE_DOTA_TOTURIAL = "HIDE_DOTA_TOTURIAL";

    // 新手引导中的对话结束
    public const String OVER_DOTA_TOTURIAL = "OVER_DOTA_TOTURIAL";

    // 显示QTE
    public const String SHOW_QTE_PANEL = "SHOW_QTE_PANEL";

    // 隐藏QTE
    public const String HIDE_QTE_PANEL = "HIDE_QTE_PANEL";

    // 设置QTE中Button的位置
    public const String SET_QTE_BUTTON_POSITION = "SET_QTE_BUTTON_POSITION";

    // QTE中的按钮在进度条完成前被点击了
    public const String QTE_BUTTION_CLICK_FINISH = "QTE_BUTTION_CLICK_FINISH";

    // --- 战斗新手引导相关 end-------

    // --- 战斗回放数据相关 --begin ------------
    // 战斗回放数据
    public const String FIGHT_FRAME_DATA = "FIGHT_FRAME_DATA";

    // 战斗关卡进战斗掉落
    public const String FIGHT_DROP = "FIGHT_DROP";

    // 快速匹配战斗回放结束
    public const String FIGHT_QUICK_MATCH_REPLAY_OVER = "FIGHT_QUICK_MATCH_REPLAY_OVER";

    // --- 战斗回放数据相关 --end ------------
}
