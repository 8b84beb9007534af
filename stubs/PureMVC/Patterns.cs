// Stand-in for the PureMVC framework (patterns): a small single-core notification bus. A command registered under a
// name runs (new instance) on each SendNotification of that name, then each mediator listing the name handles it;
// proxies are kept by name. Every notification is logged as "[notify] NAME [BODY]".
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;

namespace PureMVC.Patterns
{
    public class Notification : INotification
    {
        public Notification(string name, object body = null, string type = null) { Name = name; Body = body; Type = type; }
        public string Name { get; private set; }
        public object Body { get; set; }
        public string Type { get; set; }
        public override string ToString() { return "Notification " + Name + " " + Body + " " + Type; }
    }

    public class Notifier
    {
        protected Facade Facade { get { return global::PureMVC.Patterns.Facade.Instance; } }
        public virtual void SendNotification(string name, object body = null, string type = null)
        {
            global::PureMVC.Patterns.Facade.Instance.SendNotification(name, body, type);
        }
    }

    public class SimpleCommand : Notifier, ICommand
    {
        public virtual void Execute(INotification notification) { }
    }

    public class Proxy : Notifier, IProxy
    {
        public const string NAME = "Proxy";
        protected string m_proxyName;
        protected object m_data;
        public Proxy() : this(NAME, null) { }
        public Proxy(string proxyName, object data = null) { m_proxyName = proxyName ?? NAME; m_data = data; }
        public virtual string ProxyName { get { return m_proxyName; } }
        public virtual object Data { get { return m_data; } set { m_data = value; } }
        public virtual void OnRegister() { }
        public virtual void OnRemove() { }
    }

    public class Mediator : Notifier, IMediator
    {
        public const string NAME = "Mediator";
        protected string m_mediatorName;
        protected object m_viewComponent;
        public Mediator() : this(NAME, null) { }
        public Mediator(string mediatorName, object viewComponent = null) { m_mediatorName = mediatorName ?? NAME; m_viewComponent = viewComponent; }
        public virtual string MediatorName { get { return m_mediatorName; } }
        public virtual object ViewComponent { get { return m_viewComponent; } set { m_viewComponent = value; } }
        public virtual IList<string> ListNotificationInterests() { return new List<string>(); }
        public virtual void HandleNotification(INotification notification) { }
        public virtual void OnRegister() { }
        public virtual void OnRemove() { }
    }

    public class Facade
    {
        static Facade _instance;
        public static Facade Instance { get { return _instance ?? (_instance = new Facade()); } }
        // Drops every registration (a fresh bus, e.g. between tests).
        public static void Reset() { _instance = null; }
        protected Facade() { }

        readonly Dictionary<string, Type> _commands = new Dictionary<string, Type>();
        readonly Dictionary<string, IProxy> _proxies = new Dictionary<string, IProxy>();
        readonly List<IMediator> _mediators = new List<IMediator>();
        readonly Dictionary<IMediator, IList<string>> _interests = new Dictionary<IMediator, IList<string>>();

        public void RegisterCommand(string name, Type commandType) { _commands[name] = commandType; }
        public void RemoveCommand(string name) { _commands.Remove(name); }
        public bool HasCommand(string name) { return _commands.ContainsKey(name); }

        public void RegisterProxy(IProxy proxy)
        {
            _proxies[proxy.ProxyName] = proxy;
            proxy.OnRegister();
        }
        public IProxy RetrieveProxy(string name) { IProxy p; return _proxies.TryGetValue(name, out p) ? p : null; }
        public bool HasProxy(string name) { return _proxies.ContainsKey(name); }
        public IProxy RemoveProxy(string name)
        {
            IProxy p = RetrieveProxy(name);
            if (p != null) { _proxies.Remove(name); p.OnRemove(); }
            return p;
        }

        public void RegisterMediator(IMediator mediator)
        {
            if (HasMediator(mediator.MediatorName)) return;
            _mediators.Add(mediator);
            _interests[mediator] = mediator.ListNotificationInterests() ?? new List<string>();
            mediator.OnRegister();
        }
        public IMediator RetrieveMediator(string name) { return _mediators.Find(m => m.MediatorName == name); }
        public bool HasMediator(string name) { return RetrieveMediator(name) != null; }
        public IMediator RemoveMediator(string name)
        {
            IMediator m = RetrieveMediator(name);
            if (m != null) { _mediators.Remove(m); _interests.Remove(m); m.OnRemove(); }
            return m;
        }

        public void SendNotification(string name, object body = null, string type = null)
        {
            Debug.Log("[notify] " + name + (body != null ? " " + body : ""));
            NotifyObservers(new Notification(name, body, type));
        }

        public void NotifyObservers(INotification note)
        {
            Type cmd;
            if (_commands.TryGetValue(note.Name, out cmd)) ((ICommand)Activator.CreateInstance(cmd)).Execute(note);
            foreach (IMediator m in _mediators.ToArray())
            {
                IList<string> names;
                if (_interests.TryGetValue(m, out names) && names.Contains(note.Name)) m.HandleNotification(note);
            }
        }
    }
}
