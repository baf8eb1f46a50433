using System;

namespace MOB.Common.Util
{
    /// <summary>
    /// Logger facade used all over the app. Every call goes to <see cref="Logger"/>; while no
    /// logger is set, nothing is written.
    /// </summary>
    public static class D
    {
        public static ILogger Logger { get; set; }

        public static void Assert(bool condition, string message)
        {
            Logger?.Assert(condition, message);
        }

        public static void LogC(string message, params Object[] args)
        {
            Logger?.LogC(message, args);
        }

        public static void LogW(string message, params Object[] args)
        {
            Logger?.LogW(message, args);
        }

        public static void LogD(string message, params Object[] args)
        {
            Logger?.LogD(message, args);
        }

        public static void LogV(string message, params Object[] args)
        {
            Logger?.LogV(message, args);
        }
    }
}
