/*
 * Holds the state of one feed delivery being edited: the delivery record, the resulting silo fill
 * level, known silos keyed by silo id, attachment tracking and upload failures. The constructor
 * creates every collection and child object, so the property classes can read them without null
 * checks. IsSiloComponentChanged compares the delivery's component with the component stored in
 * Silos for the delivery's silo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Silos.Activities.FillLevels;
using MILEZO.MOB.Data.Silos.Activities.FeedDeliveries;
using System.Collections.Generic;
using System.Runtime.Serialization;
using MILEZO.MOB.Data.Attachments;
using MILEZO.MOB.Core.ResourcesData;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedDeliveries
{
    [DataContract]
    public class FeedDeliveryData
    {
        [DataMember] public SiloFeedDelivery FeedDelivery { get; set; }

        // This list will contain property objects of FeedDelivery
        [IgnoreDataMember] public List<IObjProperty> FeedDeliveryProperties { get; set; }

        // actual fill level values after considering feed delivery throughput
        [DataMember] public SiloFillLevel FillLevel { get; set; }
        
        /// <summary>
        /// Keyed by silo id; the lookups here and in the property classes use FeedDelivery.SiloId
        /// as the key.
        /// </summary>
        [DataMember] public Dictionary<string, SiloData> Silos { get; set; }

        [DataMember] public CrudObjData<Attachment> AttachmentTracking { get; set; }

        [DataMember] public List<string> UploadedFailedAttachmentIds { get; set; }

        [DataMember] public Dictionary<string, string> UploadedFailedAttachmentMessage { get; set; }

        [DataMember] public bool SetFillLevel { get; set; }

        [DataMember] public List<string> DirtyIdList { get; set; }

        public FeedDeliveryData()
        {
            FeedDelivery = new SiloFeedDelivery();
            FeedDeliveryProperties = new List<IObjProperty>();

            FillLevel = new SiloFillLevel();
            Silos = new Dictionary<string, SiloData>();

            AttachmentTracking = new CrudObjData<Attachment>();
            UploadedFailedAttachmentIds = new List<string>();
            UploadedFailedAttachmentMessage = new Dictionary<string, string>();

            DirtyIdList = new List<string>();
        }

        /// <summary>
        /// Returns true only when the delivery's silo is in Silos, that silo has a non-empty
        /// ComponentId, and that id differs from FeedDelivery.ComponentId. For example, silo
        /// component "A" against delivery component "B" gives true, while an unknown silo or a silo
        /// with no component gives false.
        /// </summary>
        public bool IsSiloComponentChanged()
        {
            string tempSiloCompId = null;
            bool isChanged = false;

            // ContainsKey throws if FeedDelivery.SiloId is null, so a missing id is checked first.
            if (FeedDelivery.SiloId != null && Silos.ContainsKey(FeedDelivery.SiloId))
            {
                tempSiloCompId = Silos[FeedDelivery.SiloId].ComponentId;
            }
            else
            {
                return isChanged;
            }

            if (!string.IsNullOrEmpty(tempSiloCompId) && tempSiloCompId != FeedDelivery.ComponentId)
            {
                isChanged = true;
            }

            return isChanged;
        }
    }

    [DataContract]
    public class SiloData
    {
        [DataMember] public string Id { get; set; }

        [DataMember] public string ComponentId { get; set; }

        [DataMember] public decimal? Capacity { get; set; }

        [DataMember] public decimal? FillLevel { get; set; }
        
        [DataMember] public bool IsFillLevelRequired { get; set; }

        public SiloData()
        {
            // empty on purpose
        }
    }
}
