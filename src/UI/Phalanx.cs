/*
 * Keeps a grid of cloned cells under this object, matched in number to the request and reusing
 * earlier cells. AsynPhalanx sizes the grid through Reset, then hands each cell one array element
 * through a component implementing IAsynPhalanxItem.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 方阵: 按 rows x cols 排列 count 个格子 (按行填). 格子复制自 template (界面里 .template = prefab:UI/X 或 @子对象);
/// 未设时用第一个子对象, 它自身隐藏. 格子名为 模板名+序号, 重建时复用已有格子, 多余的销毁.
/// </summary>
public class Phalanx : MonoBehaviour
{
    public GameObject template;
    public float cellWidth = 100f, cellHeight = 100f;
    public List<GameObject> items = new List<GameObject>();

    public void Reset(int rows, int cols, int count)
    {
        if (template == null) template = transform.GetChild(0).gameObject;
        if (template.transform.parent == transform) template.SetActive(false);
        // Drops entries whose objects were destroyed elsewhere, so the counts below see live cells
        // only.
        items.RemoveAll(go => !go);
        while (items.Count > count)
        {
            GameObject extra = items[items.Count - 1];
            items.RemoveAt(items.Count - 1);
            // Detached and hidden first because Destroy only takes effect at the end of the frame,
            // and until then the cell would still be a child.
            extra.transform.SetParent(null, false);
            extra.SetActive(false);
            Destroy(extra);
        }
        while (items.Count < count)
        {
            GameObject go = Instantiate(template, transform);
            go.name = template.name + items.Count;
            go.SetActive(true);
            items.Add(go);
        }
        // Cells fill row by row. For example, with cols 3 and 100-unit cells, index 4 goes to x =
        // 1 * 100 = 100 and y = -(4 / 3) * 100 = -100.
        for (int i = 0; i < count; i++)
            items[i].transform.localPosition = new Vector3(i % cols * cellWidth, -(i / cols) * cellHeight, 0f);
    }
}

public class PhalanxBox : Phalanx
{
}

/// <summary>带数据的方阵: 每格取得 (或添加) TItem 组件并赋 data.</summary>
public class AsynPhalanx : Phalanx
{
    public void Build<TItem, TData>(int rows, int cols, TData[] datas) where TItem : Component, IAsynPhalanxItem<TData>
    {
        // An empty array removes every cell. A cell lacking TItem gets one added by
        // Pool.GetComponent.
        Reset(rows, cols, datas.Length);
        for (int i = 0; i < datas.Length; i++)
            Pool.GetComponent<TItem>(items[i]).data = datas[i];
    }
}

public interface IAsynPhalanxItem<T>
{
    T data { get; set; }
}
