using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.Model;
using SQLite;
using System;

namespace MILEZO.MOB.Data.CurveProfiles.Feeds
{
    public class CurveFeed : BaseFarmModel
    {
        /// <summary>
        /// reference to curve profile id 
        /// </summary>
        public String CurveProfileId { get; set; }
        /// <summary>
        /// FeedValue is not in use, allow day parameters
        /// </summary>
        public bool IsHardChange { get; set; }
        /// <summary>
        /// <see cref="MILEZO.Shared.Core.Biology.Gender"/>
        /// </summary>
        public int? Gender { get; set; }

        public string Component01Id { get; set; }
        public string Component02Id { get; set; }
        public string Component03Id { get; set; }
        public string Component04Id { get; set; }
        public string Component05Id { get; set; }
        public bool IsDeleted { get; set; }
    }
}
