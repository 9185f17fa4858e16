using System;
using System.Threading;

namespace Brarovo.Framework.Common
{
    /// <summary>
    /// A value computed once, on first use; safe to read from several threads.
    /// </summary>
    public class LazyObject<T>
    {
        private readonly Lazy<T> lazy;

        public LazyObject(Func<T> factory)
        {
            lazy = new Lazy<T>(factory, LazyThreadSafetyMode.ExecutionAndPublication);
        }

        public T Value
        {
            get { return lazy.Value; }
        }
    }
}
