/*
 * Keeps a stack of UI states, each paired with the UIPanel depth it was pushed at, and lays the
 * town screen out for whatever state is on top. Subclasses push states and choose the layout.
 * AdjustPanelDepth gives the depth for the next push. PopState drops the top pair, restores the
 * depth below it, redraws and then runs the back-to-town check. _UpdateState runs once from Start
 * through _Init.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 主城界面基类: 状态栈 (每次 push 一个状态和一个深度), 喇叭/中间/英雄对象, 右侧栏.
/// 不是 Panel, 不计入 Panel.allPanels.
/// </summary>
public abstract class TownUIBase : MonoBehaviour
{
    public enum State
    {
        Bar_Menu_DisableTask,
        Bar_DisableMenu,
    }

    /// <summary>
    /// Depth the panel returns to when the stack is empty.
    /// </summary>
    public const int BASE_DEPTH = 10;
    public const int DEPTH_STEP = 10;

    public GameObject horn;
    public GameObject center;
    public GameObject heroObject;
    public GameObject rightBar;

    /// <summary>
    /// _states and _depths are parallel stacks. PopState removes from both together, so every push
    /// has to add one entry to each.
    /// </summary>
    protected List<State> _states = new List<State>();
    protected List<int> _depths = new List<int>();
    protected bool _bHornState = true;

    void Start() { _Init(); }

    void OnDestroy() { _Dispose(); }

    protected virtual void _Init() { _UpdateState(); }

    protected virtual void _Dispose() { }

    public abstract void PushState(State state);

    //关闭最上层的状态, 回到主城
    public void PopState()
    {
        if (_states.Count > 0)
        {
            _states.RemoveAt(_states.Count - 1);
            _depths.RemoveAt(_depths.Count - 1);
        }
        // Example: with depths [20, 30], a pop leaves [20] and the depth becomes 20. Popping the
        // last entry gives BASE_DEPTH, 10. Popping an empty stack also resets to 10 and redraws.
        _SetDepth(_depths.Count > 0 ? _depths[_depths.Count - 1] : BASE_DEPTH);
        _UpdateState(); //先按剩下的状态布局 (栈空时恢复喇叭), 再检查回城
        CheckBackToTown();
    }

    protected virtual void _UpdateState() { }

    public abstract void CheckBackToTown();

    /// <summary>把主城的 UIPanel 提到新打开的界面之上, 返回新深度.</summary>
    protected int AdjustPanelDepth()
    {
        // Computed before the new depth is stacked. Example: with one depth already stacked, 10 +
        // 10 * (1 + 1) = 30.
        int depth = BASE_DEPTH + DEPTH_STEP * (_depths.Count + 1);
        _SetDepth(depth);
        return depth;
    }

    private void _SetDepth(int depth)
    {
        // Needs a UIPanel on this same GameObject.
        GetComponent<UIPanel>().depth = depth;
    }

    //新手引导: 回到主城时检查
    protected virtual void _ShowToturial()
    {
        PureMVC.Patterns.Facade.Instance.SendNotification("CHECK_TUTORIAL");
    }

    public void ShowRightBar(bool show)
    {
        rightBar.SetActive(show);
    }
}
