/*
 * Holds one location activity log entry from the server: ids for the entry, location and farm, its
 * ActivityType and a long ActivityTick, all non-nullable.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Location;
using MILEZO.Shared.Plugins.Main.Location.V1;
using System;

namespace MILEZO.MOB.Api.Location.Logs
{
    public class LocationLogResponseData :
        BaseResponseDto, IActivityLogResponseData
    {
        public Guid Id { get; set; }
        public Guid LocationId { get; set; }
        public Guid FarmId { get; set; }
        public ActivityType ActivityType { get; set; }
        public long ActivityTick { get; set; }

        public LocationLogResponseData()
        {
        }
    }
}
