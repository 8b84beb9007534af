using Basic.Managers;
using PureMVC.Patterns;
using UnityEngine;
using Xunit;

public class UIFrameworkTests
{
    public class Cell : MonoBehaviour, IAsynPhalanxItem<int>
    {
        public int data { get; set; }
    }

    [Fact]
    public void AsynPhalanxBuildsOneCellPerDataAndReusesCells()
    {
        var grid = new GameObject("grid").AddComponent<AsynPhalanx>();
        new GameObject("Cell").transform.SetParent(grid.transform, false);
        grid.Build<Cell, int>(1, 3, new[] { 7, 8, 9 });
        Assert.Equal(3, grid.items.Count);
        Assert.Equal(9, grid.items[2].GetComponent<Cell>().data);
        Assert.False(grid.transform.GetChild(0).gameObject.activeSelf);   // the template hides
        GameObject first = grid.items[0];
        grid.Build<Cell, int>(2, 1, new[] { 5, 6 });
        Assert.Equal(2, grid.items.Count);
        Assert.Same(first, grid.items[0]);
        Assert.Equal(5, first.GetComponent<Cell>().data);
        Assert.Equal(-100f, grid.items[1].transform.localPosition.y);     // two rows, one column
        Assert.Equal(3, grid.transform.childCount);                        // template + 2 cells
        Object.DestroyImmediate(grid.gameObject);
    }

    [Fact]
    public void PanelOpensInitedWithMaskAndClosesThroughItsButton()
    {
        int before = Panel.allPanels.Count;
        GameObject go = Pool.GetUI("GUI_Alert");
        Alert alert = Pool.GetComponent<Alert>(go);
        alert.content = OTManager.Get("no_such_key");
        Assert.Equal("UIRoot", go.transform.parent.name);
        Assert.Equal("no_such_key", alert.txtContent.text);
        Assert.NotNull(alert.Mask);
        Assert.Contains(alert, Panel.allPanels);
        UICamera.Notify(alert.btnOk.gameObject, "OnClick", null);
        Assert.Equal(before, Panel.allPanels.Count);
        Engine.Frame(0.02f);
        Assert.False(go);
    }

    [Fact]
    public void PanelMediatorOpensOnceHandsBodyAndHides()
    {
        var m = new PanelMediator("UITestMediator").Add<Alert>("GUI_Alert", "SHOW_UITEST", "HIDE_UITEST", (a, body) => a.content = (string)body);
        Facade.Instance.RegisterMediator(m);
        Facade.Instance.SendNotification("SHOW_UITEST", "one");
        Alert first = m.Get<Alert>("GUI_Alert");
        Facade.Instance.SendNotification("SHOW_UITEST", "two");
        Assert.Same(first, m.Get<Alert>("GUI_Alert"));
        Assert.Equal("two", first.txtContent.text);
        Facade.Instance.SendNotification("HIDE_UITEST");
        Assert.Null(m.Get<Alert>("GUI_Alert"));
        Assert.True(first.isClosed);
        Facade.Instance.RemoveMediator("UITestMediator");
        Engine.Frame(0.02f);
    }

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
        EventManager.instance.DispatchEvent(new object(), "E", 5);
        EventManager.instance.RemoveEventListener(sender, "E", cb);
        EventManager.RemoveListener<System.Action>(sender, "E", a);
        EventManager.instance.DispatchEvent(sender, "E", 5);
        Assert.Equal(5, calls);
        Assert.Equal(1, action);
    }

    [Fact]
    public void HintShowsALabelThenGoes()
    {
        Hint.Show("hello");
        Assert.Equal("hello", GameObject.Find("UIRoot/Hint/txtHint").GetComponent<UILabel>().text);
        for (int i = 0; i < 6; i++) Engine.Frame(0.5f);
        Assert.Null(GameObject.Find("UIRoot/Hint"));
    }
}
