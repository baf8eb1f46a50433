using System;

namespace MOB.Common
{
    /// <summary>
    /// 不同平台的时区信息帮助实现类
    /// </summary>
    public interface ITimeZoneInfoHelper
    {
        /// <summary>
        /// 将TimeZoneInfo object转化为一个字符串
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        string GetId(TimeZoneInfo obj);
        
        /// <summary>
        /// 返回服务器本地时区
        /// </summary>
        /// <returns></returns>
        string GetLocalTimezoneId();

        /// <summary>
        /// Ids come from GetId or GetLocalTimezoneId. Id formats differ by platform, which is why
        /// this goes through an interface.
        /// </summary>
        TimeZoneInfo FindSystemTimeZoneById(string timeZoneId);

        DateTime ConvertTimeToUtc(DateTime dateTime, TimeZoneInfo sourceTimeZone);

        DateTime ConvertTime(DateTime dateTime, TimeZoneInfo sourceTimeZone, TimeZoneInfo destinationTimeZone);
    }
}
