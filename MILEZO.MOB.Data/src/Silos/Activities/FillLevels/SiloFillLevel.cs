/*
 * Local SQLite row for a silo fill-level entry, stored in table SiloFillLvlTx; the farm context
 * and the common fields come from BaseFarmModel.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Silo.Activities.FillLevels;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Sync;
using MOB.Common.DB;
using MOB.Common.Http;
using SQLite;
using MOB.Common.Data;
using MILEZO.MOB.Api.Silo.Activities;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Api;
using MOB.Common.Data.Helper;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Silos.Activities.FillLevels
{
    [Table("SiloFillLvlTx")]
    public class SiloFillLevel : BaseFarmModel
    {
        public string SiloId { get; set; }
        public decimal? Amount { get; set; }
        /// <summary>
        /// Kept as a plain int in the table; the API extensions cast it to and from the SourceType
        /// enum.
        /// </summary>
        public int? SourceType { get; set; }
        public long? ActivityTick { get; set; }
    }
}
