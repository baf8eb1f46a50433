/*
 * Bundles one silo maintenance record for editing with its tracked attachment changes, the ids and
 * messages of failed attachment uploads, the property list, and the dirty ids. Every member except
 * the property list is serialized.
 */
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Data.Attachments;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Silos.Activities.Maintenances;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.Maintenances
{
    [DataContract]
    public class SiloMaintenanceData
    {
        [DataMember]
        public SiloMaintenance Maintenance { get; set; }

        [DataMember]
        public CrudObjData<Attachment> AttachmentTracking { get; set; }

        [DataMember]
        public List<string> UploadedFailedAttachmentIds { get; set; }

        [DataMember]
        public Dictionary<string, string> UploadedFailedAttachmentMessage { get; set; }

        [IgnoreDataMember]
        public List<IObjProperty> MaintenanceProperties { get; set; }

        [DataMember]
        public List<string> DirtyIdList { get; set; }

        /// <summary>
        /// All members start non-null and empty, so a fresh instance can be filled without null
        /// checks.
        /// </summary>
        public SiloMaintenanceData()
        {
            Maintenance = new SiloMaintenance();
            MaintenanceProperties = new List<IObjProperty>();
            AttachmentTracking = new CrudObjData<Attachment>();
            UploadedFailedAttachmentIds = new List<string>();
            UploadedFailedAttachmentMessage = new Dictionary<string, string>();
            DirtyIdList = new List<string>();
        }
    }
}
