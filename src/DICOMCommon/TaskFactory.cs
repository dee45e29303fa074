/*
 * Provides a small thread-backed task: each Task owns one dedicated Thread that runs the action
 * and then the registered continuations on that same thread. Task.Factory builds a new TaskFactory
 * on each access. Its two methods create the task, start it at once and return it, so ContinueWith
 * may be called after the action has already finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace DICOMCommon
{
    public class TaskFactory
    {
        internal TaskFactory() {}

        public Task StartNew(Action action)
        {
            // Both factory methods pass true, so every task thread is a background thread and does
            // not keep the process alive.
            Task t = new Task(action, true);
            t.Start();
            return t;
        }
        public Task StartNewBackground(Action action, bool sta = false)
        {
            Task t = new Task(action, true, sta);
            t.Start();
            return t;
        }
    }

    public class Task
    {
        private Thread _thread;
        private Action _action;
        private List<Action<Task>> _continuation;
        private readonly object _continuationLock = new object();
        /// <summary>
        /// The continuation list is copied under the lock and run outside it. Continuations
        /// registered after the copy are not run, and none run if the action throws.
        /// </summary>
        private void Run()
        {
            _action();
            List<Action<Task>> continuations = null;
            lock (_continuationLock)
            {
                if (_continuation != null)
                    continuations = new List<Action<Task>>(_continuation);
            }
            if(continuations != null)
            {
                foreach (Action<Task> action in continuations)
                    action(this);
            }
        }
        internal void Start()
        {
            _thread.Start();
        }
        internal Task(Action action, bool IsBackground, bool sta = false)
        {
            _action = action;
            _thread = new Thread(this.Run);
            if (IsBackground)
                _thread.IsBackground = true;
            if (sta)
                _thread.SetApartmentState(ApartmentState.STA);
        }

        public static TaskFactory Factory
        {
            get
            {
                return new TaskFactory();
            }
        }

        public Task ContinueWith(Action<Task> continuationAction)
        {
            lock (_continuationLock)
            {
                if (_continuation == null)
                    _continuation = new List<Action<Task>>();

                _continuation.Add(continuationAction);
            }
            // Returns the same task, not a new one, so chained calls all attach to this thread.
            return this;
        }

        public void Abort(int milisec)
        {
            if (_thread.IsAlive)
            {
                // Waits up to milisec milliseconds for the thread to finish, and aborts it only if
                // it is still running after that.
                _thread.Join(milisec);
                if(_thread.IsAlive)
                {
                    _thread.Abort();
                }
            }
        }
    }
}
