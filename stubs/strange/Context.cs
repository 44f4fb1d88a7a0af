// Replacement for StrangeIoC's contexts, mediation and commands (strange.extensions.context,
// .mediation and .command), written from the game's calls. A context is made in its root's Start:
// it maps its bindings, mediates every View below the root, then launches.
using System;
using System.Collections.Generic;
using strange.extensions.injector.impl;
using strange.extensions.mediation.impl;
using strange.extensions.command.impl;
using UnityEngine;

namespace strange.extensions.context.impl
{
    public class ContextView : MonoBehaviour
    {
        public MVCSContext context { get; set; }

        void OnDestroy()
        {
            context?.injectionBinder.Release();
        }
    }

    public class MVCSContext
    {
        public MVCSContext(MonoBehaviour view)
        {
            contextView = view;
            injectionBinder = new InjectionBinder();
            mediationBinder = new MediationBinder();
            commandBinder = new CommandBinder(injectionBinder);
            mapBindings();
            Mediate();
            Launch();
        }

        public MonoBehaviour contextView { get; }
        public InjectionBinder injectionBinder { get; }
        public MediationBinder mediationBinder { get; }
        public CommandBinder commandBinder { get; }

        protected virtual void mapBindings() { }

        public virtual void Launch() { }

        /// <summary>
        /// Injects each View below the root and gives a bound one its mediator: added to the
        /// view's object, injected with the view, then OnRegister and OnEnabled.
        /// </summary>
        void Mediate()
        {
            // Only Views under the root at this moment are injected and mediated, and one made
            // later gets nothing. In StrangeIoC, a View registers itself with its context on its
            // own.
            foreach (View view in contextView.GetComponentsInChildren<View>(true))
            {
                injectionBinder.Inject(view);
                if (mediationBinder.mediators.TryGetValue(view.GetType(), out Type mediatorType))
                {
                    Mediator mediator = (Mediator)view.gameObject.AddComponent(mediatorType);
                    injectionBinder.Inject(mediator, view.GetType(), view);
                    view.mediators.Add(mediator);
                    mediator.OnRegister();
                    // StrangeIoC calls OnEnabled each time the view is enabled; here it comes
                    // once, right after OnRegister.
                    mediator.OnEnabled();
                }
            }
        }
    }
}

namespace strange.extensions.mediation.impl
{
    public class View : MonoBehaviour
    {
        internal readonly List<Mediator> mediators = new List<Mediator>();

        void OnDestroy()
        {
            mediators.ForEach(mediator => mediator.OnRemove());
        }
    }

    public class Mediator : MonoBehaviour
    {
        public virtual void OnRegister() { }
        public virtual void OnRemove() { }
        public virtual void OnEnabled() { }
    }

    public class MediationBinder
    {
        internal readonly Dictionary<Type, Type> mediators = new Dictionary<Type, Type>();

        public MediationBinding Bind<T>() where T : View
        {
            return new MediationBinding(this, typeof(T));
        }
    }

    public class MediationBinding
    {
        readonly MediationBinder binder;
        readonly Type view;

        internal MediationBinding(MediationBinder binder, Type view)
        {
            this.binder = binder;
            this.view = view;
        }

        public MediationBinding To<T>() where T : Mediator
        {
            binder.mediators[view] = typeof(T);
            return this;
        }
    }
}

namespace strange.extensions.command.impl
{
    public abstract class Command
    {
        public abstract void Execute();
    }

    /// <summary>
    /// Binds commands to signals: each dispatch of the signal runs a new, injected command.
    /// </summary>
    public class CommandBinder
    {
        readonly InjectionBinder injectionBinder;

        internal CommandBinder(InjectionBinder injectionBinder)
        {
            this.injectionBinder = injectionBinder;
        }

        public CommandBinding Bind<T>() where T : strange.extensions.signal.impl.Signal
        {
            if (!injectionBinder.Has(typeof(T)))
            {
                injectionBinder.Bind<T>().ToSingleton();
            }
            return new CommandBinding(injectionBinder, injectionBinder.GetInstance<T>());
        }
    }

    public class CommandBinding
    {
        readonly InjectionBinder injectionBinder;
        readonly strange.extensions.signal.impl.Signal signal;

        internal CommandBinding(InjectionBinder injectionBinder, strange.extensions.signal.impl.Signal signal)
        {
            this.injectionBinder = injectionBinder;
            this.signal = signal;
        }

        public CommandBinding To<T>() where T : Command
        {
            signal.AddListener(() =>
            {
                Command command = (Command)Activator.CreateInstance(typeof(T), true);
                injectionBinder.Inject(command);
                command.Execute();
            });
            return this;
        }
    }
}
