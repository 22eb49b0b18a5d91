// Stand-in for StrangeIoC: the context with its injection binder (types and names, singletons,
// values), the signal command binder (payload injected by type, Retain/Release, Once)
// and the mediation binder (the mediator is added as a component on the view's object).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace strange.extensions.context.api
{
    public interface IContext
    {
        void AddView(object view);
        void RemoveView(object view);
    }
}

namespace strange.extensions.context.impl
{
    public class ContextView : MonoBehaviour
    {
        public IContext context { get; set; }

        protected virtual void OnDestroy()
        {
            // Only the first context's own view clears firstContext, which stays null until
            // another context is built; in StrangeIoC the destroyed view instead removes its
            // context from the first context.
            if (MVCSContext.firstContext == context) MVCSContext.firstContext = null;
        }
    }

    public class MVCSContext : IContext
    {
        /// <summary>The context views register with when none is above them.</summary>
        public static MVCSContext firstContext;

        private readonly List<View> earlyViews = new List<View>();
        private bool bound;

        public GameObject contextView { get; private set; }
        public InjectionBinder injectionBinder { get; private set; }
        public command.impl.CommandBinder commandBinder { get; private set; }
        public mediation.impl.MediationBinder mediationBinder { get; private set; }

        public MVCSContext(MonoBehaviour view)
        {
            // Every new context takes over as firstContext; in StrangeIoC a new context becomes
            // the first only when none is set or the first one's view is gone, and is otherwise
            // added to the first one as a child.
            firstContext = this;
            contextView = view.gameObject;
            injectionBinder = new InjectionBinder();
            commandBinder = new command.impl.CommandBinder(injectionBinder);
            mediationBinder = new mediation.impl.MediationBinder(injectionBinder);
            // Nothing is bound before mapBindings here, unlike StrangeIoC's MVCSContext, which
            // itself binds the context, its view object and its binders for injection; an [Inject]
            // of any of these throws InjectionException unless mapBindings binds it.
            mapBindings();
            postBindings();
            Launch();
        }

        protected virtual void mapBindings() { }

        /// <summary>
        /// Injects the context view, then mediates every view under it (inactive ones too) and the
        /// views that woke before the bindings.
        /// </summary>
        protected virtual void postBindings()
        {
            bound = true;
            injectionBinder.injector.Inject(contextView.GetComponent<ContextView>());
            mediationBinder.MediateChildren(contextView, this);
            foreach (var view in earlyViews.ToArray()) AddView(view);
            earlyViews.Clear();
        }

        public virtual void Launch() { }

        public void AddView(object view)
        {
            if (bound) mediationBinder.MediateChildren(((View)view).gameObject, this);
            else earlyViews.Add((View)view);
        }

        public void RemoveView(object view) { mediationBinder.Unmediate((View)view); }
    }
}

namespace strange.extensions.injector.impl
{
    public class InjectionException : Exception
    {
        public InjectionException(string message) : base(message) { }
    }

    public class InjectionBinding
    {
        internal Type key, concrete;
        internal object name, value;
        internal bool singleton, injected;
        private readonly InjectionBinder binder;

        internal InjectionBinding(InjectionBinder binder, Type key)
        {
            this.binder = binder;
            this.key = concrete = key;
        }

        public InjectionBinding To<T>() { concrete = typeof(T); return this; }
        public InjectionBinding ToValue(object o)
        {
            value = o;
            injected = false;
            return this;
        }
        public InjectionBinding ToSingleton() { singleton = true; return this; }

        public InjectionBinding ToName(object n)
        {
            binder.Rename(this, n);
            return this;
        }
    }

    public class InjectionBinder
    {
        private readonly Dictionary<Tuple<Type, object>, InjectionBinding> bindings = new Dictionary<Tuple<Type, object>, InjectionBinding>();

        public InjectionBinder injector { get { return this; } }

        public InjectionBinding Bind<T>() { return Bind(typeof(T)); }

        public InjectionBinding Bind(Type key)
        {
            var binding = new InjectionBinding(this, key);
            bindings[Tuple.Create(key, (object)null)] = binding;
            return binding;
        }

        internal void Rename(InjectionBinding binding, object name)
        {
            bindings.Remove(Tuple.Create(binding.key, binding.name));
            binding.name = name;
            bindings[Tuple.Create(binding.key, name)] = binding;
        }

        public bool HasBinding(Type key, object name = null) { return bindings.ContainsKey(Tuple.Create(key, name)); }

        public T GetInstance<T>(object name = null) { return (T)GetInstance(typeof(T), name); }

        public object GetInstance(Type key, object name = null)
        {
            if (!bindings.TryGetValue(Tuple.Create(key, name), out var binding))
            {
                throw new InjectionException("No binding for " + key.Name + (name == null ? "" : " named " + name));
            }
            if (binding.value != null)
            {
                if (!binding.injected)
                {
                    binding.injected = true;
                    Inject(binding.value);
                }
                return binding.value;
            }
            var instance = Activator.CreateInstance(binding.concrete);
            if (binding.singleton)
            {
                binding.value = instance;
                binding.injected = true;
            }
            Inject(instance);
            return instance;
        }

        /// <summary>Fills every [Inject] property; the payload values stand for their types.</summary>
        public void Inject(object target, IDictionary<Type, object> payload = null)
        {
            foreach (var property in target.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                var attribute = property.GetCustomAttribute<Inject>();
                if (attribute == null || property.SetMethod == null) continue;
                object value;
                if (attribute.name == null && payload != null && payload.TryGetValue(property.PropertyType, out value)) { }
                else value = GetInstance(property.PropertyType, attribute.name);
                property.SetValue(target, value);
            }
        }
    }
}

namespace strange.extensions.command.impl
{
    /// <summary>A command runs once per dispatch; Retain and Release mark an asynchronous one, which needs nothing more here.</summary>
    public class Command
    {
        public virtual void Execute() { }

        public void Retain() { }

        public void Release() { }
    }

    public class CommandBinding
    {
        internal readonly List<Type> commands = new List<Type>();
        internal bool once;

        public CommandBinding To<T>() where T : Command { commands.Add(typeof(T)); return this; }
        public CommandBinding Once() { once = true; return this; }
    }

    /// <summary>Each bound signal runs its commands when dispatched, its payload injected by type.</summary>
    public class CommandBinder
    {
        private readonly InjectionBinder injectionBinder;
        private readonly Dictionary<Type, CommandBinding> bindings = new Dictionary<Type, CommandBinding>();

        public CommandBinder(InjectionBinder injectionBinder) { this.injectionBinder = injectionBinder; }

        public CommandBinding Bind<T>() where T : BaseSignal { return Bind(typeof(T)); }

        public CommandBinding Bind(Type signalType)
        {
            if (bindings.TryGetValue(signalType, out var existing)) return existing;
            if (!injectionBinder.HasBinding(signalType)) injectionBinder.Bind(signalType).ToSingleton();
            var binding = new CommandBinding();
            bindings[signalType] = binding;
            var signal = (BaseSignal)injectionBinder.GetInstance(signalType);
            Action<strange.extensions.signal.api.IBaseSignal, object[]> listener = null;
            listener = (s, args) =>
            {
                if (binding.once) signal.RemoveListener(listener);
                var types = s.GetTypes();
                var payload = new Dictionary<Type, object>();
                for (int i = 0; i < types.Length; i++)
                {
                    if (args[i] == null) throw new InjectionException("Null payload for " + signalType.Name);
                    // Two arguments of the same type share one key, so the later one is injected;
                    // StrangeIoC's signal command binder throws on such a value conflict instead.
                    payload[types[i]] = args[i];
                }
                Run(binding, payload);
            };
            signal.AddListener(listener);
            return binding;
        }

        private void Run(CommandBinding binding, Dictionary<Type, object> payload)
        {
            foreach (var type in binding.commands)
            {
                var command = (Command)Activator.CreateInstance(type);
                injectionBinder.Inject(command, payload);
                command.Execute();
            }
        }
    }
}

namespace strange.extensions.mediation.impl
{
    public class View : MonoBehaviour
    {
        internal IContext registeredContext;

        protected virtual void Awake()
        {
            if (registeredContext == null) Register(false);
        }

        protected virtual void Start()
        {
            if (registeredContext == null) Register(true);
        }

        protected virtual void OnDestroy()
        {
            if (registeredContext != null) registeredContext.RemoveView(this);
        }

        /// <summary>Registers with the context above this object, else with the first context.</summary>
        private void Register(bool finalTry)
        {
            IContext context = null;
            for (var t = transform; t != null && context == null; t = t.parent)
            {
                var contextView = (strange.extensions.context.impl.ContextView)t.gameObject.components.FirstOrDefault(c => c is strange.extensions.context.impl.ContextView);
                if (contextView != null) context = contextView.context;
            }
            if (context == null && (finalTry || strange.extensions.context.impl.MVCSContext.firstContext != null))
            {
                context = strange.extensions.context.impl.MVCSContext.firstContext;
            }
            if (context == null || registeredContext != null) return;
            context.AddView(this);
        }
    }

    public class Mediator : MonoBehaviour
    {
        public virtual void PreRegister() { }
        public virtual void OnRegister() { }
        public virtual void OnRemove() { }
    }

    public class MediationBinding
    {
        internal readonly List<Type> mediators = new List<Type>();

        public MediationBinding To<T>() where T : Mediator { mediators.Add(typeof(T)); return this; }
    }

    public class MediationBinder
    {
        private readonly InjectionBinder injectionBinder;
        private readonly Dictionary<Type, MediationBinding> bindings = new Dictionary<Type, MediationBinding>();

        public MediationBinder(InjectionBinder injectionBinder) { this.injectionBinder = injectionBinder; }

        public MediationBinding Bind<T>() where T : View
        {
            var binding = new MediationBinding();
            bindings[typeof(T)] = binding;
            return binding;
        }

        /// <summary>Mediates each view on that object and under it, inactive ones too, once.</summary>
        internal void MediateChildren(GameObject root, IContext context)
        {
            foreach (var view in root.GetComponentsInChildren<View>())
            {
                if (view.registeredContext != null) continue;
                view.registeredContext = context;
                Mediate(view);
            }
        }

        /// <summary>Injects the view, then adds, injects (the view as its type and its base types) and registers each of its mediators.</summary>
        private void Mediate(View view)
        {
            injectionBinder.Inject(view);
            if (!bindings.TryGetValue(view.GetType(), out var binding)) return;
            var payload = new Dictionary<Type, object>();
            for (var type = view.GetType(); type != typeof(View); type = type.BaseType) payload[type] = view;
            foreach (var type in binding.mediators)
            {
                var mediator = (Mediator)view.gameObject.AddComponent(type);
                injectionBinder.Inject(mediator, payload);
                mediator.PreRegister();
                mediator.OnRegister();
            }
        }

        internal void Unmediate(View view)
        {
            if (!bindings.TryGetValue(view.GetType(), out var binding)) return;
            foreach (var type in binding.mediators)
            {
                foreach (var mediator in view.gameObject.components.Where(c => c.GetType() == type).ToArray()) ((Mediator)mediator).OnRemove();
            }
        }
    }
}
