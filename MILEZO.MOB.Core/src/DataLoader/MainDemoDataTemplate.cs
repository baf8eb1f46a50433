/*
 * Holds one set of API response records: a user, an organization, two organization-user records,
 * and collections for farms, farm members, farm activities, locations and curve profiles with
 * their feed, water, climate, egg and liveability values. It has no behavior or constructor, so
 * every property stays null until it is assigned.
 */
using System.Collections.Generic;
using MILEZO.MOB.Api.CurveProfiles;
using MILEZO.MOB.Api.CurveProfiles.ClimateValues;
using MILEZO.MOB.Api.CurveProfiles.EggValues;
using MILEZO.MOB.Api.CurveProfiles.Feeds;
using MILEZO.MOB.Api.CurveProfiles.FeedValues;
using MILEZO.MOB.Api.CurveProfiles.Liveabilities;
using MILEZO.MOB.Api.CurveProfiles.WaterValues;
using MILEZO.MOB.Api.Farm.Activities.Alarms;
using MILEZO.MOB.Api.Farm.Activities.HardwareIssues;
using MILEZO.MOB.Api.Farm.Activities.PowerFailures;
using MILEZO.MOB.Api.Farm.Activities.Visits;
using MILEZO.MOB.Api.Farm.Farms;
using MILEZO.MOB.Api.Farm.Members;
using MILEZO.MOB.Api.Location.Locations;
using MILEZO.MOB.Api.Organization.OrganizationUsers;
using MILEZO.MOB.Api.Organization.Organizations;
using MILEZO.MOB.Api.Users;

namespace MILEZO.MOB.Core.DataLoader
{
    public class MainDemoDataTemplate
    {
        public UserResponseData User { get; set; }
        public OrganizationResponseData Organization { get; set; }
        /// <summary>
        /// OrganizationUserMe and OrganizationUser share one response type, so only the property
        /// name tells them apart.
        /// </summary>
        public OrganizationUserResponseData OrganizationUserMe { get; set; }
        public OrganizationUserResponseData OrganizationUser { get; set; }
        /// <summary>
        /// The collections are typed as IEnumerable, so a consumer can enumerate them but must make
        /// its own list to add or remove items.
        /// </summary>
        public IEnumerable<FarmResponseData> Farms { get; set; }
        public IEnumerable<FarmMemberResponseData> FarmMembers { get; set; }
        public IEnumerable<FarmAlarmResponseData> FarmAlarms { get; set; }
        public IEnumerable<FarmHardwareIssueResponseData> FarmHardwareIssues { get; set; }
        public IEnumerable<FarmPowerFailureResponseData> FarmPowerFailures { get; set; }
        public IEnumerable<FarmVisitResponseData> FarmVisits { get; set; }
        public IEnumerable<LocationResponseData> Locations { get; set; }
        public IEnumerable<CurveProfileResponseData> CurveProfiles { get; set; }
        public IEnumerable<CurveFeedResponseData> CurveFeeds { get; set; }
        public IEnumerable<CurveFeedValueResponseData> CurveFeedValues { get; set; }
        public IEnumerable<CurveWaterValueResponseData> CurveWaterValues { get; set; }
        public IEnumerable<CurveClimateValueResponseData> CurveClimateValues { get; set; }
        public IEnumerable<CurveEggValueResponseData> CurveEggValues { get; set; }
        public IEnumerable<CurveLiveabilityResponseData> CurveLiveability { get; set; }
    }
}
