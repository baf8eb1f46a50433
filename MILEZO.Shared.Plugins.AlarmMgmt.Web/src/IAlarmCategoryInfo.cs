namespace MILEZO.Shared.Plugins.AlarmMgmt.Web.Alarm
{
    /// <summary>
    /// Interface IAlarmCategoryInfo
    /// </summary>
    public interface IAlarmCategoryInfo
    {
        /// <summary>
        /// Alarm category code (e.g. 10, 30, 102)
        /// </summary>
        int Code { get; set; }
        
        /// <summary>
        /// Alarm category name (e.g. Climate, Production, Callmatic)
        /// </summary>
        string Name { get; set; }
    }
}
