/*
 * Each public method hands a one-letter level to Write, which formats the message, falls back to
 * plain joining when the format string does not fit its arguments, and writes one line stamped
 * with the local time under a lock.
 */
using System;

namespace MOB.Common.Util
{
    /// <summary>
    /// Writes every log line to the console's error stream, prefixed with its level. Messages
    /// with arguments are formatted like string.Format.
    /// </summary>
    public class ConsoleLogger : ILogger
    {
        private readonly object mLock = new object();

        public void Assert(bool condition, string message)
        {
            if (!condition)
            {
                // Passes no arguments, so an assert message containing braces is written as given
                // and never formatted.
                Write("A", message, null);
            }
        }

        public void LogC(string message, params Object[] args)
        {
            Write("C", message, args);
        }

        public void LogW(string message, params Object[] args)
        {
            Write("W", message, args);
        }

        public void LogD(string message, params Object[] args)
        {
            Write("D", message, args);
        }

        public void LogV(string message, params Object[] args)
        {
            Write("V", message, args);
        }

        private void Write(string level, string message, Object[] args)
        {
            string text = message;
            if (args != null && args.Length > 0)
            {
                try
                {
                    text = string.Format(message, args);
                }
                catch (FormatException)
                {
                    // A bad format never reaches the caller: the raw message is kept with its
                    // arguments joined by commas, so "{2}" with the single argument 1 gives "{2}
                    // 1".
                    text = message + " " + string.Join(", ", args);
                }
            }
            lock (mLock)
            {
                Console.Error.WriteLine("{0:HH:mm:ss.fff} [{1}] {2}", DateTime.Now, level, text);
            }
        }
    }
}
