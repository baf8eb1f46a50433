/*
 * Request body for a location cleaning, with the same fields as the drinking-system cleaning
 * request; nullable values let a caller leave fields unset, and FarmId is absent though the
 * response carries it.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.Main.Location.V1;
using MOB.Common.Http;
using System;

namespace MILEZO.MOB.Api.Location.Activities.Cleanings
{
    public class LocationCleaningRequestData : BaseSyncRequestData, ICleaningRequestDto
    {
        
        public Guid? Id { get; set; }

        public Guid? LocationId { get; set; }

        public Guid? CleaningSubstanceId { get; set; }

        public string Description { get; set; }

        public decimal? Dosage { get; set; }

        public string Method { get; set; }

        public Guid? ServiceProviderId { get; set; }

        public string ServiceNo { get; set; }

        public long? ActivityTick { get; set; }
    }
}
