/*
 * Declares the current climate snapshot for one farm location. It holds current temperature,
 * setpoint, outside temperature, humidity and CO2, plus today's and yesterday's temperature
 * extremes.
 */
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1.Climate
{
    public interface IClimateResponseDto
    {
        Guid FarmId { get; set; }
        
        Guid LocationId { get; set; }
        
        ProductionType ProductionType { get; set; }
        
        int? CurrentBatchDay { get; set; }
        
        decimal? CurrentTemp{ get; set; }
      
        decimal? CurrentSetTemp { get; set; }
        
        /// <summary>
        /// Each deviation member is a separate nullable value. Nothing here computes it from the
        /// temperature and setpoint members.
        /// </summary>
        decimal? CurrentTempVsSetpointDev { get; set; }
        
        decimal? CurrentOutsideTemp { get; set; }
        
        decimal? CurrentHumidity { get; set; }
        
        decimal? CurrentCO2 { get; set; }
        
        decimal? TodayMinTemp { get; set; }
        
        decimal? TodayMaxTemp { get; set; }
        
        decimal? TodayMaxTempVsSetpointDev { get; set; }
        
        decimal? TodayMinTempVsSetpointDev { get; set; }
        
        /// <summary>
        /// The Yest-prefixed members repeat the Today set: min, max and both deviations.
        /// </summary>
        decimal? YestMinTemp { get; set; }
        
        decimal? YestMaxTemp { get; set; }
        
        decimal? YestMaxTempVsSetpointDev { get; set; }
        
        decimal? YestMinTempVsSetpointDev { get; set; }
    }
}
