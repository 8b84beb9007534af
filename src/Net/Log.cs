/*
 * Wraps Unity's console logging and holds the player record, which is empty until 10001 sets it.
 */
using NetProtocol;

public static class Log
{
    public static void Debug(object msg) { UnityEngine.Debug.Log(msg); }
    public static void Error(object msg) { UnityEngine.Debug.LogError(msg); }
}

// 玩家自己的记录，开始时由 10001 取得
public class PlayerManager
{
    public static Get_player_infoDown me = new Get_player_infoDown();
}
