/*
 * Looks up item templates and formats their attribute text from one JSON resource, Data/goods. The
 * resource is loaded on first use and cached for the life of the instance.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

//物品模板
public class GoodsEntity
{
    public int id;
    public int type; //7 装备: 描述由属性生成
    public string goods_name;
    public string desc1;
    public int sell_price;
    public string icon;
    public int quality;
    public bool part; //碎片
    public string properties; //"属性id:数值|..."
}

public class ItemManager
{
    public static readonly ItemManager instance = new ItemManager();

    private class GoodsFile
    {
        public GoodsEntity[] goods;
        public Dictionary<string, string> propertyNames;
    }

    private Dictionary<int, GoodsEntity> _goods;
    private Dictionary<string, string> _propertyNames;

    private void _Load()
    {
        if (_goods != null) return;
        var file = JsonMapper.ToObject<GoodsFile>(Resources.Load<TextAsset>("Data/goods").text);
        _goods = new Dictionary<int, GoodsEntity>();
        // If an id repeats, the last entry in the file wins.
        foreach (var g in file.goods) _goods[g.id] = g;
        _propertyNames = file.propertyNames;
    }

    public GoodsEntity GetGoods(int id)
    {
        _Load();
        GoodsEntity g;
        return _goods.TryGetValue(id, out g) ? g : null;
    }

    /// <summary>"1:120|3:45" -> "Attack +120\nArmor +45"</summary>
    public string ParsePropertiesString(int id)
    {
        var lines = new List<string>();
        // An unknown id throws here because GetGoods returns null; an attribute id missing from
        // propertyNames throws KeyNotFoundException.
        foreach (string p in GetGoods(id).properties.Split('|'))
        {
            string[] kv = p.Split(':');
            // Example: the entry "2:7" looks up propertyNames["2"] and appends " +7".
            lines.Add(_propertyNames[kv[0]] + " +" + kv[1]);
        }
        return string.Join("\n", lines);
    }
}
