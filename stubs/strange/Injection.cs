// Replacement for StrangeIoC's injector (strange.extensions.injector), written from the game's
// calls: bindings to a type or a singleton, cross-context bindings, [Inject] properties and
// [PostConstruct] methods.
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// The attribute takes no name here, unlike StrangeIoC's [Inject], which can take one to pick a
/// named binding.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class InjectAttribute : Attribute { }

[AttributeUsage(AttributeTargets.Method)]
public class PostConstructAttribute : Attribute { }

namespace strange.extensions.injector.impl
{
    public class InjectionException : Exception
    {
        public InjectionException(string message) : base(message) { }
    }

    public class InjectionBinding
    {
        readonly InjectionBinder binder;
        internal Type value;
        internal bool isSingleton;
        internal object instance;

        internal InjectionBinding(InjectionBinder binder, Type key)
        {
            this.binder = binder;
            value = key;
        }

        public InjectionBinding To<T>()
        {
            value = typeof(T);
            return this;
        }

        public InjectionBinding ToSingleton()
        {
            isSingleton = true;
            return this;
        }

        /// <summary>
        /// Makes the binding, and its one instance, seen by every context.
        /// </summary>
        public InjectionBinding CrossContext()
        {
            binder.Share(this);
            return this;
        }
    }

    public class InjectionBinder
    {
        static readonly Dictionary<Type, InjectionBinding> crossContext = new Dictionary<Type, InjectionBinding>();

        readonly Dictionary<Type, InjectionBinding> bindings = new Dictionary<Type, InjectionBinding>();

        public InjectionBinding Bind<T>()
        {
            InjectionBinding binding = new InjectionBinding(this, typeof(T));
            bindings[typeof(T)] = binding;
            return binding;
        }

        public T GetInstance<T>()
        {
            return (T)GetInstance(typeof(T));
        }

        public object GetInstance(Type type)
        {
            if (!bindings.TryGetValue(type, out InjectionBinding binding) && !crossContext.TryGetValue(type, out binding))
            {
                throw new InjectionException("No binding for " + type.FullName + " in this context.");
            }
            if (binding.instance != null)
            {
                return binding.instance;
            }
            // The instance comes from its parameterless constructor, even a private one, and only
            // properties are filled after that; StrangeIoC instead picks a constructor and can
            // fill its parameters from bindings.
            object created = Activator.CreateInstance(binding.value, true);
            if (binding.isSingleton)
            {
                binding.instance = created;
            }
            Inject(created);
            return created;
        }

        internal bool Has(Type type)
        {
            return bindings.ContainsKey(type);
        }

        internal void Share(InjectionBinding binding)
        {
            foreach (KeyValuePair<Type, InjectionBinding> pair in bindings)
            {
                if (pair.Value == binding)
                {
                    crossContext[pair.Key] = binding;
                }
            }
        }

        /// <summary>
        /// Withdraws this context's cross-context bindings when the context goes.
        /// </summary>
        internal void Release()
        {
            foreach (KeyValuePair<Type, InjectionBinding> pair in bindings)
            {
                if (crossContext.TryGetValue(pair.Key, out InjectionBinding shared) && shared == pair.Value)
                {
                    crossContext.Remove(pair.Key);
                }
            }
        }

        /// <summary>
        /// Fills every [Inject] property, the one of type givenType with the given value, then runs
        /// the [PostConstruct] methods.
        /// </summary>
        public void Inject(object target, Type givenType = null, object given = null)
        {
            Type type = target.GetType();
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (property.IsDefined(typeof(InjectAttribute), true))
                {
                    property.SetValue(target, property.PropertyType == givenType ? given : GetInstance(property.PropertyType));
                }
            }
            foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (method.IsDefined(typeof(PostConstructAttribute), true))
                {
                    method.Invoke(target, null);
                }
            }
        }
    }
}
