/*
 * Holds one liveability value for a day of a curve profile, with an IsAuto flag. The value is a
 * decimal, and no sync base class is used.
 */
using MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V1;
using System;

namespace MILEZO.MOB.Api.CurveProfiles.Liveabilities
{
    public class CurveLiveabilityRequestData : ICurveLiveabilityRequestDto
    {
        #region Constructor
        public CurveLiveabilityRequestData()
        {
        }
        #endregion

        #region Property
        public Guid CurveProfileId { get; set; }
        public bool IsAuto { get; set; }
        public int Day { get; set; }
        public decimal Liveability { get; set; }
        #endregion
    }
}
