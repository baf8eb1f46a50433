namespace MILEZO.Shared.Plugins.AlarmMgmt.Web.Alarm.V1
{
    /// <summary>
    /// Interface IAlarmCategoryResponseDto
    /// </summary>
    public interface IAlarmCategoryResponseDto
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
