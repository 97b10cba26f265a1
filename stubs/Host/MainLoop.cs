// Part of the phone's stand-in: the phone's main thread. One thread runs, in order, everything
// posted to it: the page's async continuations (it is their SynchronizationContext),
// BeginInvokeOnMainThread, timers and the commands typed or sent by a test.
using System.Collections.Concurrent;

namespace Host
{
    public sealed class MainLoop : SynchronizationContext
    {
        readonly BlockingCollection<(SendOrPostCallback, object)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
        readonly Thread thread;

        public MainLoop(Action<Exception> onError)
        {
            thread = new Thread(() =>
            {
                SetSynchronizationContext(this);
                foreach (var (callback, state) in queue.GetConsumingEnumerable())
                {
                    try { callback(state); }
                    catch (Exception e) { onError(e); }
                }
            }) { IsBackground = true, Name = "phone main thread" };
            thread.Start();
        }

        public bool IsOnLoop => Thread.CurrentThread == thread;

        public override void Post(SendOrPostCallback d, object state)
        {
            try { queue.Add((d, state)); }
            catch (InvalidOperationException) { } // the phone is off
        }

        public void Post(Action action) => Post(_ => action(), null);

        /// <summary>Runs the function on the main thread and waits for its result.</summary>
        public T Invoke<T>(Func<T> function)
        {
            if (IsOnLoop) return function();
            var result = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post(() =>
            {
                try { result.SetResult(function()); }
                catch (Exception e) { result.SetException(e); }
            });
            return result.Task.GetAwaiter().GetResult();
        }

        /// <summary>Calls back on the main thread every interval while the callback returns true.</summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => Post(() =>
            {
                if (callback()) timer.Change(interval, Timeout.InfiniteTimeSpan);
                else timer.Dispose();
            }), null, interval, Timeout.InfiniteTimeSpan);
        }

        public void Stop() => queue.CompleteAdding();
    }
}
