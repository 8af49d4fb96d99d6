/*
 * Runs a pre-check delegate on a worker task and, only if it returns 1, sleeps for delay
 * milliseconds. The target delegate then runs as a continuation, and the method reports whether it
 * also returned 1. The caller blocks on both steps.
 */
using System;
using System.Threading.Tasks;
using System.Threading;

namespace Evrator.Core {
    public static partial class TaskExtensions {
        /// <summary>
        /// 执行任务：
        /// </summary>
        /// <param name="func">执行的目标任务委托</param>
        /// <param name="beforefunc">执行前的任务委托</param>
        /// <param name="delay">执行延迟</param>
        public static bool ContinueIf(this Func<int> func, Func<int> beforefunc,int delay) {
            bool isgo = true;
            Task<bool> task = Task.Factory.StartNew<bool>(() => {
                if (beforefunc.Invoke() != 1)
                    return false;
                Thread.Sleep(delay);
                return true;
            });
            // Blocks until the check and the delay finish; an exception from beforefunc surfaces
            // here as an AggregateException.
            task.Wait();
            isgo = task.IsCompleted && task.Result;
            if (!isgo)
                return false;

            // Reached only after the check returned 1, so func never runs after a failed check.
            task = task.ContinueWith<bool>((r) =>
            {
                if (func.Invoke() != 1)
                    return false;
                return true;
            });
            task.Wait();
            isgo = task.IsCompleted && task.Result;
            return isgo;
        }
    }
}
