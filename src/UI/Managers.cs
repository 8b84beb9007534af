/*
 * Provides event dispatch keyed by sender and event name, line-based text lookup, and a module
 * manager that opens GameModule components under the UI root. GameModule.Close goes back through
 * the manager to remove and destroy the module. The manager calls OnAdd after the module is
 * listed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Basic.Managers
{
    /// <summary>按 (发送者, 事件名) 分发事件. 两种写法: instance.AddEventListener(带 params object[] 的回调) 与 静态 AddListener&lt;D&gt;(任意委托).</summary>
    public class EventManager
    {
        public delegate void EventCallback(params object[] args);
        public static readonly EventManager instance = new EventManager();
        /// <summary>
        /// The key is the pair of sender and event name. The same event name sent by different
        /// senders reaches different listener lists.
        /// </summary>
        readonly Dictionary<(object, string), List<Delegate>> _map = new Dictionary<(object, string), List<Delegate>>();

        public void AddEventListener(object target, string name, EventCallback callback) { _Add(target, name, callback); }
        public void RemoveEventListener(object target, string name, EventCallback callback) { _Remove(target, name, callback); }
        public static void AddListener<D>(object target, string name, D callback) where D : Delegate { instance._Add(target, name, callback); }
        public static void RemoveListener<D>(object target, string name, D callback) where D : Delegate { instance._Remove(target, name, callback); }

        /// <summary>EventCallback 收到全部参数; 其它委托按其参数个数取前几个.</summary>
        public void DispatchEvent(object target, string name, params object[] args)
        {
            if (!_map.TryGetValue((target, name), out var list)) return;
            // Iterates over a copy, so listeners may add or remove listeners during a dispatch. A
            // listener removed mid-dispatch still gets this call.
            foreach (var d in list.ToArray())
            {
                if (d is EventCallback cb) { cb(args); continue; }
                // Example: with arguments (a, b), a one-parameter delegate gets a, and a
                // three-parameter delegate gets a, b and null.
                int n = d.Method.GetParameters().Length;
                object[] a = new object[n];
                Array.Copy(args, a, Math.Min(n, args.Length));
                d.DynamicInvoke(a);
            }
        }

        void _Add(object target, string name, Delegate d)
        {
            // The list is created on the first add. Adding the same callback twice makes it run
            // twice, and each removal takes out one occurrence.
            if (!_map.TryGetValue((target, name), out var list)) _map[(target, name)] = list = new List<Delegate>();
            list.Add(d);
        }
        void _Remove(object target, string name, Delegate d)
        {
            if (_map.TryGetValue((target, name), out var list)) list.Remove(d);
        }
    }

    /// <summary>多语言文本: Resources/texts.txt, 每行 key=value ({0},{1} 为参数); 找不到的 key 原样返回.</summary>
    public static class OTManager
    {
        static Dictionary<string, string> _texts;

        public static string Get(string key, params string[] args)
        {
            // The texts are loaded once, on the first lookup.
            if (_texts == null) Load();
            // A missing key returns the key itself, which is still formatted when arguments are
            // given.
            string text = _texts.TryGetValue(key, out var v) ? v : key;
            // Example: "won {0}" with "x" gives "won x". Without arguments the text is returned as
            // is, braces included.
            return args.Length > 0 ? string.Format(text, args) : text;
        }

        static void Load()
        {
            _texts = new Dictionary<string, string>();
            foreach (string line in Resources.Load<TextAsset>("texts").text.Split('\n'))
            {
                int eq = line.IndexOf('=');
                // Skips lines without "=", lines starting with "=" and lines starting with "#".
                // The key is trimmed. The value loses only a trailing \r left by the \n split, and
                // a literal \n in it becomes a newline. A later duplicate key overwrites the
                // earlier one.
                if (eq > 0 && !line.StartsWith("#")) _texts[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).TrimEnd('\r').Replace("\\n", "\n");
            }
        }
    }

    /// <summary>打开附加模块 (阵容、战斗...): 模块类型须继承 GameModule; 有 Resources/UI/&lt;类型名&gt;.txt 时用该界面, 否则建空对象.</summary>
    public class ModuleManager
    {
        public static readonly ModuleManager instance = new ModuleManager();
        public readonly List<GameModule> modules = new List<GameModule>();

        public GameModule AddAdditionalModule(Type type, object data)
        {
            // Checks for a UI prefab named after the type. If one exists the object comes from
            // Pool.GetUI, and otherwise a bare GameObject is made.
            GameObject go = Resources.Load<GameObject>("UI/" + type.Name) != null ? Pool.GetUI(type.Name) : new GameObject(type.Name);
            // Reparents only an object that has no parent yet, keeping its local transform.
            if (go.transform.parent == null) go.transform.SetParent(Pool.uiRoot.transform, false);
            // Reuses the component if the object already has it, and otherwise adds it.
            GameModule module = (GameModule)(go.GetComponent(type) ?? go.AddComponent(type));
            modules.Add(module);
            module.OnAdd(data);
            return module;
        }

        public void RemoveModule(GameModule module)
        {
            modules.Remove(module);
            // Destroys the module's whole GameObject, not only the component.
            UnityEngine.Object.Destroy(module.gameObject);
        }
    }

    /// <summary>附加模块的基类: OnAdd 收到 AddAdditionalModule 的数据; Close 关闭模块.</summary>
    public abstract class GameModule : MonoBehaviour
    {
        public abstract void OnAdd(object data);
        public void Close() { ModuleManager.instance.RemoveModule(this); }
    }
}

public static class GameEvent
{
    public static class UI
    {
        public const string HIDE_DOWN_GIFT_PANEL = "HIDE_DOWN_GIFT_PANEL";
        public const string SHOW_FACEBOOK_BIND = "SHOW_FACEBOOK_BIND";
        public const string HIDE_FACEBOOK_BIND = "HIDE_FACEBOOK_BIND";
        public const string UPDATE_TOWN_PLAYINFO = "UPDATE_TOWN_PLAYINFO";
    }
}

// WebTownUI 与 EnterTreasureCmd 都 using Config; 没有别的类型在其中时由此锚定
namespace Config { internal static class UIFrameworkAnchor { } }
