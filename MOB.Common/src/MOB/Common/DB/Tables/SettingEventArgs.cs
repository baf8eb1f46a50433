using System;

namespace MOB.Common.DB.Tables
{
    /// <summary>
    /// Represents the setting event arguments.
    /// </summary>
    public class SettingEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SettingEventArgs"/> class. 
        /// </summary>
        /// <param name="userState">The object that raised the change.</param>
        /// <param name="type">The name of the changed setting.</param>
        public SettingEventArgs( object userState, string type)
        {
            // BaseSetting passes itself here and the changed row's UserState text as type.
            UserState = userState;
            ChangedSetting = type;
        }

        /// <summary>
        /// Gets a value indicating whether the asynchronous operation was cancelled.
        /// </summary>
        public bool Cancelled { get; internal set; }

        /// <summary>
        /// Gets any error that has occurred during an operation.
        /// </summary>
        public Exception Error { get; internal set; }

        /// <summary>
        /// Gets the user state.
        /// </summary>
        public object UserState { get; internal set; }

        /// <summary>
        /// Comes from ToString of the row's UserState cast to the setting type.
        /// </summary>
        public string ChangedSetting { get; set; }
    }
}
