/*
 * Loads UI prefabs from Resources under UI/ and instantiates them. Interface views are parented to
 * one shared root object, which is found or created lazily and then cached. The component helpers
 * return an existing component or add one. UIUtil searches child trees by name and fills item icon
 * sprites from goods data.
 */
using System.Linq;
using UnityEngine;

/// <summary>界面与对象的取得: GetUI 在 UI 根下打开 Resources/UI/&lt;name&gt;.txt; GetComponent 取得或添加组件.</summary>
public static class Pool
{
    static GameObject _uiRoot;

    /// <summary>所有界面的父对象 "UIRoot" (没有时创建).</summary>
    public static GameObject uiRoot
    {
        get
        {
            // Looked up again whenever the cached root has been destroyed, since Unity's
            // overloaded bool is false then. GameObject.Find sees only active objects, so an
            // inactive UIRoot leads to a second one being created.
            if (!_uiRoot) _uiRoot = GameObject.Find("UIRoot") ?? new GameObject("UIRoot");
            return _uiRoot;
        }
    }

    public static GameObject GetUI(string name)
    {
        GameObject go = Object.Instantiate(Resources.Load<GameObject>("UI/" + name), uiRoot.transform);
        // Renaming drops the "(Clone)" suffix that Instantiate adds, so the object carries the
        // bare view name.
        go.name = name;
        return go;
    }

    /// <summary>Resources/UI/&lt;name&gt; 的一个新实例 (不挂父节点); 没有该界面时为一个空的同名对象.</summary>
    public static GameObject GetPrefab(string name)
    {
        GameObject prefab = Resources.Load<GameObject>("UI/" + name);
        if (prefab == null) return new GameObject(name);
        GameObject go = Object.Instantiate(prefab);
        go.name = name;
        return go;
    }

    /// <summary>复制一个对象 (同 Instantiate).</summary>
    public static GameObject Get(GameObject original)
    {
        return Object.Instantiate(original);
    }

    public static T GetComponent<T>(GameObject go) where T : Component
    {
        T c = go.GetComponent<T>();
        // Returns the component already present when there is one. Repeated calls therefore reach
        // the same instance, as Alert relies on when it adds and later removes its click handler.
        return c != null ? c : go.AddComponent<T>();
    }

    public static T GetComponent<T>(Component comp) where T : Component
    {
        return GetComponent<T>(comp.gameObject);
    }
}

public static class UIUtil
{
    /// <summary>在 go 的子孙中 (按树序, 含未激活的) 找第一个名为 name 且有 T 的对象.</summary>
    public static T GetChildByName<T>(GameObject go, string name, bool includeInactive = true) where T : Component
    {
        foreach (Transform child in go.transform)
        {
            if (child.name == name)
            {
                T c = child.GetComponent<T>();
                if (c != null) return c;
            }
            // Searches the child's whole subtree before moving to the next sibling, giving
            // pre-order. A child that has the name but lacks T does not end the search.
            T found = GetChildByName<T>(child.gameObject, name);
            if (found != null) return found;
        }
        return null;
    }

    public static T GetComponentByName<T>(T[] arr, string name) where T : Component
    {
        // Gives null for an empty array or when no name matches. With duplicate names, the first
        // in array order wins.
        return arr.FirstOrDefault(c => c.name == name);
    }

    /// <summary>物品图标: 图标名、品质框 (quality_N)、碎片标记.</summary>
    public static void SetItemSprite(UISprite icon, UISprite grade, UISprite part, GoodsEntity goods)
    {
        icon.spriteName = goods.icon;
        // For example, quality 3 selects the frame sprite quality_3.
        grade.spriteName = "quality_" + goods.quality;
        part.gameObject.SetActive(goods.part);
    }
}
