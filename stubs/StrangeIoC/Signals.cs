// Stand-in for StrangeIoC: signals with 0 to 4 arguments, the [Inject] attribute and pools.
using System;
using System.Collections.Generic;
using strange.extensions.signal.api;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public class Inject : Attribute
{
    public object name;

    public Inject() { }

    public Inject(object n) { name = n; }
}

namespace strange.framework.api
{
    public interface IInstanceProvider
    {
        T GetInstance<T>();
        object GetInstance(Type key);
    }
}

namespace strange.extensions.signal.api
{
    public interface IBaseSignal
    {
        void Dispatch(object[] args);
        Type[] GetTypes();
    }
}

namespace strange.extensions.signal.impl
{
    public class BaseSignal : IBaseSignal
    {
        private readonly List<Delegate> listeners = new List<Delegate>();
        private readonly List<Action<IBaseSignal, object[]>> baseListeners = new List<Action<IBaseSignal, object[]>>();

        public void AddListener(Action<IBaseSignal, object[]> callback)
        {
            if (!baseListeners.Contains(callback)) baseListeners.Add(callback);
        }

        public void RemoveListener(Action<IBaseSignal, object[]> callback) { baseListeners.Remove(callback); }

        protected void Add(Delegate callback)
        {
            if (!listeners.Contains(callback)) listeners.Add(callback);
        }

        protected void Remove(Delegate callback) { listeners.Remove(callback); }

        public virtual Type[] GetTypes() { return Type.EmptyTypes; }

        /// <summary>Calls the typed listeners, then the untyped ones (command bindings among them).</summary>
        public void Dispatch(object[] args)
        {
            foreach (var listener in listeners.ToArray())
            {
                try { listener.DynamicInvoke(args); }
                catch (System.Reflection.TargetInvocationException e)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
            foreach (var listener in baseListeners.ToArray()) listener(this, args);
        }
    }

    public class Signal : BaseSignal
    {
        public void AddListener(Action callback) { Add(callback); }
        public void RemoveListener(Action callback) { Remove(callback); }
        public void Dispatch() { Dispatch(new object[0]); }
    }

    public class Signal<T> : BaseSignal
    {
        public void AddListener(Action<T> callback) { Add(callback); }
        public void RemoveListener(Action<T> callback) { Remove(callback); }
        public void Dispatch(T type1) { Dispatch(new object[] { type1 }); }
        public override Type[] GetTypes() { return new[] { typeof(T) }; }
    }

    public class Signal<T, U> : BaseSignal
    {
        public void AddListener(Action<T, U> callback) { Add(callback); }
        public void RemoveListener(Action<T, U> callback) { Remove(callback); }
        public void Dispatch(T type1, U type2) { Dispatch(new object[] { type1, type2 }); }
        public override Type[] GetTypes() { return new[] { typeof(T), typeof(U) }; }
    }

    public class Signal<T, U, V> : BaseSignal
    {
        public void AddListener(Action<T, U, V> callback) { Add(callback); }
        public void RemoveListener(Action<T, U, V> callback) { Remove(callback); }
        public void Dispatch(T type1, U type2, V type3) { Dispatch(new object[] { type1, type2, type3 }); }
        public override Type[] GetTypes() { return new[] { typeof(T), typeof(U), typeof(V) }; }
    }

    public class Signal<T, U, V, W> : BaseSignal
    {
        public void AddListener(Action<T, U, V, W> callback) { Add(callback); }
        public void RemoveListener(Action<T, U, V, W> callback) { Remove(callback); }
        public void Dispatch(T type1, U type2, V type3, W type4) { Dispatch(new object[] { type1, type2, type3, type4 }); }
        public override Type[] GetTypes() { return new[] { typeof(T), typeof(U), typeof(V), typeof(W) }; }
    }
}

namespace strange.extensions.pool.api
{
    public interface IPool
    {
        void ReturnInstance(object value);
    }

    public interface IPool<T> : IPool
    {
        T GetInstance();
    }
}

namespace strange.extensions.pool.impl
{
    using strange.extensions.pool.api;
    using strange.framework.api;

    /// <summary>Hands out returned instances first, else a new one from its provider.</summary>
    public class Pool<T> : IPool<T>
    {
        private readonly Stack<T> available = new Stack<T>();

        public IInstanceProvider instanceProvider { get; set; }

        public T GetInstance()
        {
            return available.Count > 0 ? available.Pop() : instanceProvider.GetInstance<T>();
        }

        public void ReturnInstance(object value)
        {
            if (value is T t && !available.Contains(t)) available.Push(t);
        }
    }
}
