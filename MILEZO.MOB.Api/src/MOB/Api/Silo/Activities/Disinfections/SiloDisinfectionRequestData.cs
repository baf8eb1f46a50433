/*
 * Payload for a silo disinfection. It is shaped like the cleaning payload but has DisinfectantId
 * in place of a substance id and is built on the V2 silo interface. All members are nullable, so
 * unset fields stay null.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Silo.V2;
namespace MILEZO.MOB.Api.Silo.Activities.Disinfections
{
    public class SiloDisinfectionRequestData
        : BaseSyncRequestData
        , ISiloDisinfectionRequestDto
    {
        #region ISiloDisinfectionRequestDto Members

        public System.Guid? Id { get; set; }
        public System.Guid? SiloId { get; set; }
        public System.Guid? DisinfectantId { get; set; }
        public string Description { get; set; }
        public System.Decimal? Dosage { get; set; }
        public string Method { get; set; }
        public System.Guid? ServiceProviderId { get; set; }
        public string ServiceNo { get; set; }
        public long? ActivityTick { get; set; }
        #endregion
    }
}
