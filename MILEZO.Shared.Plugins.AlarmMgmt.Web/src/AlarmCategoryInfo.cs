namespace MILEZO.Shared.Plugins.AlarmMgmt.Web.Alarm
{
    /// <summary>
    /// Class AlarmCategoryInfo
    /// </summary>
    public class AlarmCategoryInfo : IAlarmCategoryInfo
    {
        #region Interface implementations

        /// <summary>
        /// Alarm category code (e.g. 10, 30, 102)
        /// </summary>
        public int Code { get; set; }
        
        /// <summary>
        /// Alarm category name (e.g. Climate, Production, Callmatic)
        /// </summary>
        public string Name { get; set; }
        
        #endregion
    }
}
