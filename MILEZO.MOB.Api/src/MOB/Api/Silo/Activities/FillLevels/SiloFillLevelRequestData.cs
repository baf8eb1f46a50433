/*
 * Payload for a silo fill level reading: an optional id, silo id, amount, SourceType and
 * ActivityTick. All are nullable, so unset fields stay null.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Silo.V2;
namespace MILEZO.MOB.Api.Silo.Activities.FillLevels
{
    public class SiloFillLevelRequestData
        : BaseSyncRequestData
        , ISiloFillLevelRequestData
    {
        #region IDataObject Members

        public System.Guid? Id { get; set; }
        public System.Guid? SiloId { get; set; }
        public System.Decimal? Amount { get; set; }
        public SourceType? SourceType { get; set; }
        public long? ActivityTick { get; set; }
        #endregion
    }
}
