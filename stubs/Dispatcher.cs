// Stand-in for WPF's System.Windows.Threading.Dispatcher (WindowsBase), which .NET on Linux lacks
// (and Mono's lacks Invoke(Action)). Only what the library calls: one dispatcher per thread, and
// Invoke, which runs the callback at once on the calling thread.
using System;

namespace System.Windows.Threading {
    public sealed class Dispatcher {
        [ThreadStatic]
        private static Dispatcher _current;

        public static Dispatcher CurrentDispatcher => _current ?? (_current = new Dispatcher());

        public void Invoke(Action callback) {
            callback();
        }
    }
}
