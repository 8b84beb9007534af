// Stand-in for the PureMVC framework (patterns): a small single-core notification bus. A command registered under a
// name runs (new instance) on each SendNotification of that name, then each mediator listing the name handles it;
// proxies are kept by name. Every notification is logged as "[notify] NAME [BODY]".
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;

namespace PureMVC.Patterns
{
    class Notification : INotification
    {
        public Notification(string name, object body) { Name = name; Body = body; }
        public string Name { get; private set; }
        public object Body { get; private set; }
        /// <summary>
        /// Always null in this stub, whose SendNotification takes no type. In PureMVC the
        /// notification carries the type string passed when it is sent.
        /// </summary>
        public string Type { get { return null; } }
    }

    public class Notifier
    {
        protected Facade Facade { get { return Facade.Instance; } }
        public void SendNotification(string name, object body = null) { Facade.Instance.SendNotification(name, body); }
    }

    public class SimpleCommand : Notifier
    {
        public virtual void Execute(INotification notification) { }
    }

    public class Proxy : Notifier
    {
        public const string NAME = "Proxy";
        public Proxy(string proxyName) { ProxyName = proxyName; }
        public string ProxyName { get; private set; }
        public virtual void OnRegister() { }
        public virtual void OnRemove() { }
    }

    public class Mediator : Notifier
    {
        public const string NAME = "Mediator";
        public Mediator(string mediatorName) { MediatorName = mediatorName; }
        public string MediatorName { get; private set; }
        public object ViewComponent { get; set; }
        public virtual IList<string> ListNotificationInterests() { return new List<string>(); }
        public virtual void HandleNotification(INotification notification) { }
    }

    public class Facade
    {
        public static Facade Instance { get; } = new Facade();

        readonly Dictionary<string, Type> _commands = new Dictionary<string, Type>();
        readonly Dictionary<string, Proxy> _proxies = new Dictionary<string, Proxy>();
        readonly List<KeyValuePair<Mediator, IList<string>>> _mediators = new List<KeyValuePair<Mediator, IList<string>>>();

        public void RegisterCommand(string name, Type commandType) { _commands[name] = commandType; }

        public void RegisterProxy(Proxy proxy)
        {
            _proxies[proxy.ProxyName] = proxy;
            proxy.OnRegister();
        }
        public Proxy RetrieveProxy(string name) { Proxy p; return _proxies.TryGetValue(name, out p) ? p : null; }
        public bool HasProxy(string name) { return _proxies.ContainsKey(name); }

        public void RegisterMediator(Mediator mediator)
        {
            // PureMVC ignores a mediator whose name is already registered and calls its
            // OnRegister. This stub adds duplicates, which then each handle the notification, and
            // it calls no hook.
            _mediators.Add(new KeyValuePair<Mediator, IList<string>>(mediator, mediator.ListNotificationInterests()));
        }
        public void RemoveMediator(string name) { _mediators.RemoveAll(m => m.Key.MediatorName == name); }

        public void SendNotification(string name, object body = null)
        {
            Debug.Log("[notify] " + name + (body != null ? " " + body : ""));
            INotification note = new Notification(name, body);
            Type cmd;
            if (_commands.TryGetValue(name, out cmd)) ((SimpleCommand)Activator.CreateInstance(cmd)).Execute(note);
            foreach (var m in _mediators.ToArray())
                if (_mediators.Contains(m) && m.Value.Contains(name)) m.Key.HandleNotification(note);
        }
    }
}
