/*
 * Holds one light setting of a curve profile for a given day: a start time, an end time and an
 * intensity, all as integers, with no sync base class.
 */
using MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V1;
using System;

namespace MILEZO.MOB.Api.CurveProfiles.LightValues
{
    public class CurveLightValueRequestData : ICurveLightValueRequestDto
    {
        #region Constructor
        public CurveLightValueRequestData()
        {
        }
        #endregion

        #region Property
        public Guid CurveProfileId { get; set; }
        public int Day { get; set; }
        public int StartTime { get; set; }
        public int EndTime { get; set; }
        public int Intensity { get; set; }
        #endregion
    }
}
