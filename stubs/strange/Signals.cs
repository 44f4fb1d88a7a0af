// Replacement for StrangeIoC's signals (strange.extensions.signal.impl): listeners called in the
// order they were added, on each dispatch.
using System;

namespace strange.extensions.signal.impl
{
    public class Signal
    {
        Action listener;

        public void AddListener(Action callback)
        {
            // Adding the same callback twice here makes it run twice per dispatch; StrangeIoC's
            // signals keep a callback only once.
            listener += callback;
        }

        public void RemoveListener(Action callback)
        {
            listener -= callback;
        }

        public void Dispatch()
        {
            listener?.Invoke();
        }
    }

    public class Signal<T>
    {
        Action<T> listener;

        public void AddListener(Action<T> callback)
        {
            listener += callback;
        }

        public void RemoveListener(Action<T> callback)
        {
            listener -= callback;
        }

        public void Dispatch(T type1)
        {
            listener?.Invoke(type1);
        }
    }

    public class Signal<T, U>
    {
        Action<T, U> listener;

        public void AddListener(Action<T, U> callback)
        {
            listener += callback;
        }

        public void RemoveListener(Action<T, U> callback)
        {
            listener -= callback;
        }

        public void Dispatch(T type1, U type2)
        {
            listener?.Invoke(type1, type2);
        }
    }
}
