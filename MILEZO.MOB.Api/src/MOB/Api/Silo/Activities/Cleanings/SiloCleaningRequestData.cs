/*
 * Payload for a silo cleaning: silo, substance and service provider ids, description, dosage,
 * method, service number and an ActivityTick. All of these are nullable, so unset fields stay
 * null, and further fields come from BaseSyncRequestData.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Silo.V1;
namespace MILEZO.MOB.Api.Silo.Activities.Cleanings
{
    public class SiloCleaningRequestData
        : BaseSyncRequestData
        , ISiloCleaningRequestDto
    {
        #region ISiloCleaningRequestDto Members

        public System.Guid? Id { get; set; }
        public System.Guid? SiloId { get; set; }
        public System.Guid? CleaningSubstanceId { get; set; }
        public string Description { get; set; }
        public System.Decimal? Dosage { get; set; }
        public string Method { get; set; }
        public System.Guid? ServiceProviderId { get; set; }
        public string ServiceNo { get; set; }
        public long? ActivityTick { get; set; }
        #endregion
    }
}
