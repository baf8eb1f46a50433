/*
 * Holds one pest-control record sent to the server, built on BaseSyncRequestData; every property
 * is nullable, so a fresh instance has all fields null and the caller fills only those it sets.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.Main.Location.V1;
using System;

namespace MILEZO.MOB.Api.Location.Activities.PestControls
{
    public class LocationPestControlRequestData :
        BaseSyncRequestData, IPestControlRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        public string Description { get; set; }
        public decimal? Dosage { get; set; }
        public string Method { get; set; }
        public Guid? PesticideId { get; set; }
        public Guid? ServiceProviderId { get; set; }
        public string ServiceNo { get; set; }
        public long? ActivityTick { get; set; }

        public LocationPestControlRequestData()
        {
        }
    }
}
