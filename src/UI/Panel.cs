using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 界面基类. 生命周期: Awake 时 _PreStart (设 isPopup/hasMask) → 遮罩 → 记入 allPanels → _Init;
/// 销毁时 _Dispose 并移出 allPanels. ToClosePanel 关闭自己.
/// </summary>
public abstract class Panel : MonoBehaviour
{
    /// <summary>当前打开的全部界面 (按打开顺序).</summary>
    public static readonly List<Panel> allPanels = new List<Panel>();

    protected bool isPopup;
    protected bool hasMask;
    /// <summary>界面里名为 "Mask" 的子对象; 没有而 hasMask 时自动建一个; 否则为 null.</summary>
    public GameObject Mask { get; private set; }
    public bool isClosed { get; private set; }

    void Awake()
    {
        _PreStart();
        Transform m = transform.FindChild("Mask");
        if (m != null) Mask = m.gameObject;
        else if (hasMask)
        {
            Mask = new GameObject("Mask");
            Mask.AddComponent<UISprite>().spriteName = "mask";
            Mask.transform.SetParent(transform, false);
            Mask.transform.SetSiblingIndex(0);
        }
        // 弹出框放到已打开界面之上
        UIPanel uiPanel = GetComponent<UIPanel>();
        if (isPopup && uiPanel != null)
            foreach (Panel p in allPanels)
            {
                UIPanel other = p.GetComponent<UIPanel>();
                if (other != null && other.depth >= uiPanel.depth) uiPanel.depth = other.depth + 10;
            }
        allPanels.Add(this);
        _Init();
    }

    void OnDestroy()
    {
        allPanels.Remove(this);
        _Dispose();
    }

    protected virtual void _PreStart() { }
    protected abstract void _Init();
    protected abstract void _Dispose();

    /// <summary>关闭界面: 立即移出 allPanels, 本帧末销毁 (此时 _Dispose).</summary>
    public void ToClosePanel()
    {
        if (isClosed) return;
        isClosed = true;
        allPanels.Remove(this);
        Destroy(gameObject);
    }
}
