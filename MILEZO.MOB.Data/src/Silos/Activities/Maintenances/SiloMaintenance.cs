/*
 * Local row for a silo maintenance entry in table SiloMainteTx, holding the silo, description,
 * service provider, service number and activity time.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Silo.Activities.Maintenances;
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

namespace MILEZO.MOB.Data.Silos.Activities.Maintenances
{
    [Table("SiloMainteTx")]
    public class SiloMaintenance : BaseFarmModel
    {
        /// <summary>
        /// Ids are kept as strings here; the request extension parses them into nullable Guids for
        /// the API.
        /// </summary>
        public string SiloId { get; set; }

        public string Description { get; set; }
        public string ServiceProviderId { get; set; }
        public string ServiceNo { get; set; }
        public long? ActivityTick { get; set; }
    }
}
