// Stand-in for NGUI's input side: UIEventListener (click/press delegates) and UICamera.Notify, which the host uses to
// deliver a click or press to an object the way NGUI's camera does (OnClick/OnPress on each of its components).
using System.Reflection;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public VoidDelegate onClick;
    public BoolDelegate onPress;

    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
}

public static class UICamera
{
    // Sends funcName to every component of an active object. Listeners run last, so they see the toggle already
    // flipped, as NGUI's component order gives.
    public static bool Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy) return false;
        MonoBehaviour[] comps = go.GetComponents<MonoBehaviour>();
        bool any = false;
        for (int pass = 0; pass < 2; pass++)
            foreach (MonoBehaviour c in comps)
            {
                if ((c is UIEventListener) != (pass == 1)) continue;
                MethodInfo m = c.GetType().GetMethod(funcName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (m == null) continue;
                m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { obj });
                any = true;
            }
        return any;
    }
}
