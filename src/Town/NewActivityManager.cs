/*
 * Keeps activityList as the client copy of activity statuses. Every accepted reply recomputes
 * SignInManager's flag from activity 2000 and dispatches EVENT_UPDATE_NEW_ACTIVITY so views can
 * refresh.
 */
using System.Collections.Generic;
using Basic.Managers;
using NetProtocol;

public class NewActivityManager
{
    public const string EVENT_UPDATE_NEW_ACTIVITY = "EVENT_UPDATE_NEW_ACTIVITY";
    public const byte STATUS_FINISH = 1; //完成未领取
    public const int SIGN_IN_ID = 2000; //每日签到
    public static readonly NewActivityManager instance = new NewActivityManager();

    //进行中的活动
    public class GoingActivity
    {
        public int id;
        public byte status;
        public bool canClaim { get { return status == STATUS_FINISH; } }
    }

    public List<GoingActivity> activityList = new List<GoingActivity>();

    /// <summary>监听 35001 (全部) / 35002 (更新), 并拉取列表.</summary>
    public void Init()
    {
        ProtocolManager.AddListener<Basic.Net.Protocol.PtAction<UpdateActivityDown[]>>(35001, _OnList);
        ProtocolManager.AddListener<Basic.Net.Protocol.PtAction<UpdateActivityDown[]>>(35002, _OnUpdate);
        ProtocolManager.Send(35001);
    }

    public bool IsAnyActivityCanClaim()
    {
        return activityList.Exists(a => a.canClaim);
    }

    private void _OnList(int errCode, UpdateActivityDown[] list)
    {
        // On an error the old list stays as it was.
        if (errCode != 0) return;
        activityList.Clear();
        // Runs the patch path on the emptied list, so the flag and event follow the same steps.
        _OnUpdate(errCode, list);
    }

    private void _OnUpdate(int errCode, UpdateActivityDown[] list)
    {
        if (errCode != 0) return;
        foreach (var a in list)
        {
            // Replaces by id and appends the new entry at the end; for example, [1,2,3] patched
            // with 2 becomes [1,3,2].
            activityList.RemoveAll(o => o.id == a.id);
            activityList.Add(new GoingActivity { id = a.id, status = a.status });
        }
        var sign = activityList.Find(a => a.id == SIGN_IN_ID);
        // Only status STATUS_FINISH on activity 2000 sets the flag; if that activity is absent,
        // the flag is cleared.
        SignInManager.instance.isOperate = sign != null && sign.canClaim;
        EventManager.instance.DispatchEvent(this, EVENT_UPDATE_NEW_ACTIVITY);
    }
}
