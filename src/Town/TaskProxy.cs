/*
 * Connects task commands to TaskManager: OnRegister adds both listeners, and 32001 replies replace
 * the whole list. 32002 replies patch the list, show the pending rewards and request activity
 * statuses again. awardList must be set before the 32002 reply is dispatched for its rewards to be
 * shown.
 */
using System.Collections.Generic;
using Basic.Managers;
using PureMVC.Patterns;

public class TaskProxy : Proxy
{
    public new const string NAME = "TaskProxy";
    //领取成功后显示的奖励 (id, 数量)
    public List<KeyValuePair<int, int>> awardList;

    public TaskProxy() : base(NAME) { }

    public override void OnRegister()
    {
        ProtocolManager.AddListener<Basic.Net.Protocol.PtAction<Tasklist[]>>(32001, _OnTaskList);
        ProtocolManager.AddListener<Basic.Net.Protocol.PtAction<Tasklist[]>>(32002, _OnGetTask);
    }

    public void RequestTasks()
    {
        ProtocolManager.Send(32001);
    }

    //领取任务奖励
    public void GetTask(int[] ids)
    {
        ProtocolManager.Send(32002, new NetProtocol.Get_task_rewardUp { ids = ids });
    }

    private void _OnTaskList(int errCode, Tasklist[] tasks)
    {
        if (errCode != 0) return;
        TaskManager.instance.updateTask = new List<Tasklist>(tasks);
        SendNotification(GameEvent.UI.UPDATE_TOWN_PLAYINFO);
    }

    private void _OnGetTask(int errCode, Tasklist[] tasks)
    {
        if (errCode != 0)
        {
            // On an error, awardList is kept and no refresh is requested.
            Hint.Show(OTManager.Get("task_finish_before"));
            return;
        }
        TaskManager.instance.UpdateTasks(tasks);
        if (awardList != null && awardList.Count > 0)
        {
            var parts = new List<string>();
            // Example: the pair (2, 50) shows the text for "reward_exp" followed by " +50".
            foreach (var kv in awardList) parts.Add(OTManager.Get("reward_" + (TaskRewardID)kv.Key) + " +" + kv.Value);
            Hint.Show(string.Join("  ", parts));
        }
        awardList = null;
        // The reply reaches 35002 listeners such as NewActivityManager._OnUpdate, once its Init
        // has run.
        ProtocolManager.Send(35002); //领奖后刷新活动
        SendNotification(GameEvent.UI.UPDATE_TOWN_PLAYINFO);
    }
}
