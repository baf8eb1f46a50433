/*
 * Holds one silo's farm record: its name, its linked component and device ids, and nullable
 * capacity, fill, warning, priority and feed figures. A copy constructor duplicates every field,
 * including the audit fields from the base model.
 */
using MILEZO.MOB.Common.Priority;
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Silos
{
    public class Silo : BaseFarmModel, IPriorityData
    {
        public string Name { get; set; }

        public string ComponentId {get;set;}

        public decimal? Capacity { get; set; }

        public decimal? FillLevel { get; set; }

        public decimal? WarningAmount { get; set; }

        public int? Priority {get;set;}

        public decimal? FeedUnloadToday { get; set; }

        public long? LastFeedDelivery { get; set; }

        public long? EmptyForecast { get; set; }

        public string DeviceId {get;set;}

        /// <summary>
        /// A silo counts as configured once it has a capacity; fill level and the other values play
        /// no part here.
        /// </summary>
        public bool IsConfigured()
        {
            return Capacity != null;
        }

        public Silo() {}

        /// <summary>
        /// Copies field by field, so a null model throws NullReferenceException at the first read.
        /// </summary>
        public Silo(Silo model)
        {
            Id = model.Id;
            Name = model.Name;
            ComponentId = model.ComponentId;
            Capacity = model.Capacity;
            FillLevel = model.FillLevel;
            WarningAmount = model.WarningAmount;
            Priority = model.Priority;
            LastFeedDelivery = model.LastFeedDelivery;
            FeedUnloadToday = model.FeedUnloadToday;
            EmptyForecast = model.EmptyForecast;
            DeviceId = model.DeviceId;
            FarmId = model.FarmId;
            CreatedBy = model.CreatedBy;
            CreatedTime = model.CreatedTime;
            ModifiedBy = model.ModifiedBy;
            ModifiedTime = model.ModifiedTime;
        }
    }
}
