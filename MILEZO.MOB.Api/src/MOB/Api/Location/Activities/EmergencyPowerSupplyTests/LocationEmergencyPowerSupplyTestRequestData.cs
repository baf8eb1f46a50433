/*
 * Request body for an emergency power supply test: nullable Passed lets a caller leave the result
 * unset instead of defaulting to false.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.Main.Location.V1;
using MOB.Common.Http;
using System;

namespace MILEZO.MOB.Api.Location.Activities.EmergencyPowerSupplyTests
{
    public class LocationEmergencyPowerSupplyTestRequestData : BaseSyncRequestData, IEmergencyPowerSupplyTestRequestData
    {
        
        public Guid? Id { get; set; }

        public Guid? LocationId { get; set; }

        public long? ActivityTick { get; set; }

        public bool? Passed { get; set; }

        public string Comment { get; set; }
    }
}
