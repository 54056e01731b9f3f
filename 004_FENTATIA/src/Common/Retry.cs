/*
 * Runs a delegate up to a given number of attempts, waiting a fixed interval before every attempt
 * after the first. The synchronous overloads share one loop, with an adapter for plain actions,
 * and throw all collected failures at the end. The async overload instead swallows failures and
 * returns the default value.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace FENTATIA.Common
{
    public static class Retry
    {
        public static void Do(Action action,
                                TimeSpan retryInterval,
                                int maxAttemptCount = 3)
        {
            // Wraps the action so it returns null, letting the generic loop handle retrying and
            // failure reporting.
            Do<object>(() =>
            {
                action();
                return null;
            }, retryInterval, maxAttemptCount);
        }
        
        public static T Do<T>(Func<T> action, 
                                TimeSpan retryInterval, 
                                int maxAttemptCount = 3)
        {
            var exceptions = new List<Exception>();

            // With maxAttemptCount 3 and a 2-second interval, attempts start at about 0, 2 and 4
            // seconds plus run time. A count of zero or less skips the loop and throws an
            // AggregateException with no inner exceptions.
            for (int attempted = 0; attempted < maxAttemptCount; attempted++)
            {
                try
                {
                    if (attempted > 0)
                    {
                        Thread.Sleep(retryInterval);
                    }
                    var execute = action();
                    return execute;
                }
                catch (Exception e)
                {
                    // Failures are kept in attempt order so the final exception reports each one.
                    exceptions.Add(e);
                }
            }
            throw new AggregateException(exceptions);
        }
        
        public static async Task<T> DoAsync<T>(Func<Task<T>> action, 
                                                TimeSpan retryInterval, 
                                                int maxAttemptCount = 3)
        {            
            int attempted = 0;
            
            // Unlike Do, a run where every attempt fails ends without any exception.
            while (attempted < maxAttemptCount)
            {
                try
                {
                    if (attempted > 0)
                    {
                        Thread.Sleep(retryInterval);
                    }
                    var execute = await action();
                    return execute;
                }
                catch (Exception)
                {
                    // ignore exception
                }

                attempted++;
            }

            // This is null for reference types and zero for numbers, so callers can't tell it from
            // a successful result of that value.
            return default(T);
        }
    }
}
