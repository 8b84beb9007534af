// Stand-in for the game server's task and activity part (seed section "tasks"): 32001 task list, 32002 claim a task's
// reward (the download gift is task 10000), 35001 activity list, 35002 activity update.
using System.Collections.Generic;
using LitJson;
using NetProtocol;

namespace Servers
{
    public partial class GameServer
    {
        public const int ERR_NO_TASK = 3201, ERR_TASK_CLAIMED = 3202, ERR_TASK_NOT_DONE = 3203;
        public List<Tasklist> tasks;
        public List<UpdateActivityDown> activities;

        partial void RegisterTown()
        {
            JsonData s = Section("tasks");
            tasks = new List<Tasklist>(s == null ? new Tasklist[0] : From<Tasklist[]>(s["list"]));
            activities = new List<UpdateActivityDown>(s == null ? new UpdateActivityDown[0] : From<UpdateActivityDown[]>(s["activities"]));
            On(32001, () => tasks.ToArray());
            On<Get_task_rewardUp>(32002, up =>
            {
                var done = new List<Tasklist>();
                foreach (int id in up.ids ?? new int[0])
                {
                    Tasklist t = tasks.Find(o => o.id == id);
                    if (t == null) throw new Fail(ERR_NO_TASK);
                    if (t.status == (int)TaskStatus.TASK_HAS_RECP) throw new Fail(ERR_TASK_CLAIMED);
                    if (t.status != (int)TaskStatus.TASK_FINISH) throw new Fail(ERR_TASK_NOT_DONE);
                    done.Add(t);
                }
                foreach (var t in done) t.status = (int)TaskStatus.TASK_HAS_RECP;
                return done.ToArray();
            });
            On(35001, () => activities.ToArray());
            On(35002, () => activities.ToArray());
        }
    }
}
