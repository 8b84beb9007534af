/*
 * Client task store: updateTask is replaced or patched from server replies. The claim checks ask
 * whether any entry of one type has status TASK_FINISH.
 */
using System.Collections.Generic;

public enum TaskStatus
{
    TASK_FINISH = 1,   //完成未领取
    TASK_HAS_RECP = 2, //已领取
}

public enum TaskRewardID
{
    /// <summary>
    /// TaskProxy turns key 2 into "reward_exp" through the enum name; an undefined key such as 5
    /// becomes "reward_5".
    /// </summary>
    exp = 2,
}

//任务 (服务器下发)
public class Tasklist
{
    public int id;
    public byte type; //1 活动 2 任务
    public int status;
    public int award_exp;
}

public class TaskManager
{
    public const byte TYPE_ACTIVITY = 1;
    public const byte TYPE_TASK = 2;
    public static readonly TaskManager instance = new TaskManager();

    public List<Tasklist> updateTask = new List<Tasklist>();

    public Tasklist GetTaskEntity(int id)
    {
        return updateTask.Find(t => t.id == id);
    }

    /// <summary>按 id 更新或加入.</summary>
    public void UpdateTasks(Tasklist[] tasks)
    {
        foreach (var t in tasks)
        {
            int i = updateTask.FindIndex(o => o.id == t.id);
            // Existing ids are replaced in place, keeping list order; new ids are appended.
            if (i >= 0) updateTask[i] = t; else updateTask.Add(t);
        }
    }

    public bool CanActivityOperate() { return _CanClaim(TYPE_ACTIVITY); }

    public bool CanTaskOperate() { return _CanClaim(TYPE_TASK); }

    private bool _CanClaim(byte type)
    {
        return updateTask.Exists(t => t.type == type && t.status == (int)TaskStatus.TASK_FINISH);
    }
}

public class SignInManager
{
    public static readonly SignInManager instance = new SignInManager();
    //今天还没签到
    public bool isOperate;
}
