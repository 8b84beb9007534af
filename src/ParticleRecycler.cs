/*
 * Recycles this object once its particle effect has finished. Every half second it checks either
 * the attached particle system or, if there is none, every child particle system, and calls
 * Recycle when none is alive. It also calls Recycle on any frame where the proxy fetched in Awake
 * reports isQuit.
 */
using UnityEngine;
/// <summary>
/// 有生命期的组合粒子在生命期结束后自动销毁
/// </summary>
public class ParticleRecycler : Recycler {

    private DotaProxy _dotaProxy;

    private float checkInterval = 0.5f;//检查间隔时间

    private float countdown = 0.5f;

    private bool noneAlive = true;

    void Awake()
    {
        _dotaProxy = PureMVC.Patterns.Facade.Instance.RetrieveProxy(DotaProxy.NAME) as DotaProxy;
    }

    // Update is called once per frame
    void Update () {

        if (_dotaProxy != null)
       {

           if (_dotaProxy.isQuit)
           {
               Recycle();
           }

       }

        // The countdown is reset to the interval rather than carried over, so checks run roughly
        // 0.5 s apart whatever the frame rate. The first check comes half a second after spawn.
        countdown -= Time.deltaTime;
        if (countdown < 0)
        {
            countdown = checkInterval;//恢复倒计时
            if (particleSystem != null)//粒子为单个
            {
                if (!particleSystem.IsAlive(true))//已经死亡
                {
                    Recycle();
                }
            }
            else
            {
                //判断子节点是否全部死亡
                noneAlive = true;
                // IsAlive(true) also counts each system's own children, so a nested system that is
                // still emitting keeps the whole group alive.
                foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>())
                {
                    if (ps.IsAlive(true))
                    {
                        noneAlive = false;
                    }
                }
                if (noneAlive)//回收
                {
                    Recycle();
                }
            }
        }
	}
}
