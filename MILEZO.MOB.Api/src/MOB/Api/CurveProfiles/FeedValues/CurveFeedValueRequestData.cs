/*
 * Holds one day of a feed curve for a curve profile: animal weight, a minimum and a maximum feed
 * amount per animal, and up to five optional component percentages. Unlike the profile request it
 * has no sync base class. Its day, weight and feed fields are not nullable, so they always carry a
 * value.
 */
using MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V2;
using System;

namespace MILEZO.MOB.Api.CurveProfiles.FeedValues
{
    public class CurveFeedValueRequestData : ICurveFeedValueRequestDto
    {
        #region Constructor
        public CurveFeedValueRequestData()
        {
        }
        #endregion

        #region Property
        public Guid CurveProfileId { get; set; }
        public Guid FeedCurveId { get; set; }
        public bool IsAuto { get; set; }
        public int Day { get; set; }
        public decimal WeightPerAnimal { get; set; }
        public decimal FeedPerAnimalMin { get; set; }
        public decimal FeedPerAnimalMax { get; set; }
        public decimal? Component01Percentage { get; set; }
        public decimal? Component02Percentage { get; set; }
        public decimal? Component03Percentage { get; set; }
        public decimal? Component04Percentage { get; set; }
        public decimal? Component05Percentage { get; set; }
        #endregion
    }
}
