/*
 * Request body for a location disinfection, built on the V2 interface and naming the agent
 * DisinfectantId rather than CleaningSubstanceId; all value fields are nullable so unset ones stay
 * null.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.Main.Location.V2;
using MOB.Common.Http;
using System;

namespace MILEZO.MOB.Api.Location.Activities.Disinfections
{
    public class LocationDisinfectionRequestData : BaseSyncRequestData, IDisinfectionRequestDto
    {
        
        public Guid? Id { get; set; }

        public Guid? LocationId { get; set; }

        public Guid? DisinfectantId { get; set; }

        public string Description { get; set; }

        public decimal? Dosage { get; set; }

        public string Method { get; set; }

        public Guid? ServiceProviderId { get; set; }

        public string ServiceNo { get; set; }

        public long? ActivityTick { get; set; }
    }
}
