using System;
using System.Threading.Tasks;
using System.Threading;
using System.Collections.Concurrent;

namespace zennorex.Core
{
    /// <summary>
    /// Merges concurrent calls: while one action runs, later callers share its result or exception
    /// instead of starting another run.
    /// </summary>
    public class SingleCallFlowQueue<T>
    {
        private readonly SemaphoreSlim semaphore;
        private readonly ConcurrentQueue<Action<T, Exception>> callbackQueue; 
        private readonly Func<Task<T>> action;

        public SingleCallFlowQueue(Func<Task<T>> action)
        {
            semaphore = new SemaphoreSlim(1);
            callbackQueue = new ConcurrentQueue<Action<T, Exception>>();
            this.action = action;
        }

        public async Task<T> Call()
        {
            var taskSource = new TaskCompletionSource<T>();

            callbackQueue.Enqueue((t, ex) => 
                {
                    if (ex != null)
                    {
                        taskSource.SetException(ex);
                    }
                    else
                    {
                        taskSource.SetResult(t);
                    }
                });

            // Non-blocking try: only the caller that gets the slot runs the action. The others
            // just wait on their own callbacks.
            // The holder runs again if callbacks were queued before it released the slot.
            while (!callbackQueue.IsEmpty && semaphore.Wait(0))
            {
                try
                {
                    // If the action fails, this caller gets the exception from its task.
                    await CallAction();
                }
                catch (Exception)
                {
                }
                finally
                {
                    semaphore.Release();
                }
            }

            // Every queued callback is resolved by some run of the action.
            return await taskSource.Task;
        }

        private async Task CallAction() 
        {
            try 
            {
                var result = await action.Invoke();
                ResolveCallbacks(result, null);
            } 
            catch (Exception ex) 
            {
                ResolveCallbacks(default(T), ex);
                throw ex;
            }
        }

        private void ResolveCallbacks(T obj, Exception ex)
        {
            // Drains every queued callback, including those added during the action, so all
            // waiting callers get the same outcome.
            while(!callbackQueue.IsEmpty)
            {
                Action<T, Exception> a;
                if (!callbackQueue.TryDequeue(out a)) return;
                a.Invoke(obj, ex);
            }
        }
    }
}
