/*
 * Runs beforeaction on a task, waits delay milliseconds, then runs action; the call returns at
 * once.
 */
using System;
using System.Threading.Tasks;

namespace Evrator.Core
{
    public static partial class TaskExtensions
    {
        public static void After(this Action action, Action beforeaction, int delay)
        {
            var task = Task.Factory.StartNew(() =>
            {
                beforeaction();
                System.Threading.Thread.Sleep(delay);
            });

            // This continuation runs even if beforeaction throws.
            task.ContinueWith((m) => { action(); });

        }
    }
}
