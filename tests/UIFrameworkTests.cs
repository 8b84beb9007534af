/*
 * Tests that EventManager calls both callback-style and Action listeners registered for one sender
 * and event name, and that Hint shows only its newest text and later leaves the scene.
 */
using Basic.Managers;
using UnityEngine;
using Xunit;

public class UIFrameworkTests
{
    [Fact]
    public void EventManagerDispatchesToBothFormsUntilRemoved()
    {
        object sender = new object();
        int calls = 0, action = 0;
        EventManager.EventCallback cb = args => calls += (int)args[0];
        System.Action a = () => action++;
        EventManager.instance.AddEventListener(sender, "E", cb);
        EventManager.AddListener<System.Action>(sender, "E", a);
        EventManager.instance.DispatchEvent(sender, "E", 5);
        // A different sender reaches neither listener, so the totals stay at 5 and 1.
        EventManager.instance.DispatchEvent(new object(), "E", 5);
        EventManager.instance.RemoveEventListener(sender, "E", cb);
        EventManager.RemoveListener<System.Action>(sender, "E", a);
        // Once both are removed, this dispatch changes nothing.
        EventManager.instance.DispatchEvent(sender, "E", 5);
        Assert.Equal(5, calls);
        Assert.Equal(1, action);
    }

    // A new hint replaces the one on screen (an earlier test's too), which goes at the end of the frame as in Unity.
    [Fact]
    public void HintReplacesTheLastThenGoes()
    {
        Hint.Show("first");
        Hint.Show("hello");
        Engine.Frame(0.02f);
        Assert.Equal("hello", GameObject.Find("UIRoot/Hint/txtHint").GetComponent<UILabel>().text);
        // Half-second frames run past the full duration before the hint is checked.
        for (float t = 0; t <= Hint.duration; t += 0.5f) Engine.Frame(0.5f);
        Assert.Null(GameObject.Find("UIRoot/Hint"));
    }
}
