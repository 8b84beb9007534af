/*
 * Both task commands decode replies as Tasklist[], matching the listener types TaskProxy
 * registers.
 */
using Basic.Net.Protocol;
namespace NetProtocol {
    //任务列表
    [Cmd(32001, typeof(Tasklist[]), "获取任务列表", true)]
    public class Get_task_listCmd : Basic.Net.Protocol.Command {
    }

    //领取任务奖励, 回复领取后的任务
    [Cmd(32002, typeof(Tasklist[]), "领取任务奖励", true)]
    public class Get_task_rewardCmd : Basic.Net.Protocol.Command {
    }

    public class Get_task_rewardUp {
        public int[] ids;
    }
}
