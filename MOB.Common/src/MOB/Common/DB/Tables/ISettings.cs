namespace MOB.Common.DB.Tables
{
    /// <summary>
    /// Key-value row shape. Value is a string, so typed settings are kept as text.
    /// </summary>
    public interface ISettings
    {
        /// <summary>
        /// Setting key
        /// </summary>
        string KeyField { get; set; }

        /// <summary>
        /// Setting value
        /// </summary>
        string Value { get; set; }

        /// <summary>
        /// use to store enum
        /// </summary>
        object UserState { get; set; }
    }
}
