using System;

namespace MOB.Common.Util
{
    /// <summary>
    /// Ordered from most verbose to most severe. Critical is the highest.
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// 只在开发环境开启，即Debug = true， 可选Verbose,Debug,Warning,Error
        /// </summary>
        Verbose,
        /// <summary>
        /// 只在开发环境开启，即Debug = true, 可选Debug,Warning,Error
        /// </summary>
        Debug,
        /// <summary>
        /// 只发生了警告 ，可选 Warning, Error
        /// </summary>
        Warning,
        /// <summary>
        /// 严重错误， 只有Error
        /// </summary>
        Critical
    }

    /// <summary>
    /// Log Level 控制
    /// </summary>
    public interface ILogger
    {
        void Assert(bool condition, string message);

        /// <summary>
        /// The suffixes C, W, D and V match Critical, Warning, Debug and Verbose.
        /// </summary>
        void LogC (string message, params Object[] args);

        void LogW (string message, params Object[] args);

        void LogD (string message, params Object[] args);

        void LogV (string message, params Object[] args);
    }
}
