/*
 * Holds one day of water settings for a curve profile: a minimum and a maximum factor as decimals,
 * plus an IsAuto flag, with no sync base class.
 */
using MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V2;
using System;

namespace MILEZO.MOB.Api.CurveProfiles.WaterValues
{
    public class CurveWaterValueRequestData : ICurveWaterValueRequestDto
    {
        #region Constructor
        public CurveWaterValueRequestData()
        {
        }
        #endregion

        #region Property
        public Guid CurveProfileId { get; set; }
        public bool IsAuto { get; set; }
        public int Day { get; set; }
        public decimal MinFactor { get; set; }
        public decimal MaxFactor { get; set; }
        #endregion
    }
}
