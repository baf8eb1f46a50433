/*
 * Sync payload for a feed component; every value is nullable, unlike the response, so a request
 * can leave any field unset.
 */
using System;
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Component;
using MILEZO.Shared.Plugins.Main.Component.V1;

namespace MILEZO.MOB.Api.Masterdata.Components
{
    public class ComponentRequestData : BaseSyncRequestData, IComponentRequestData
    {
        public Guid? Id { get; set; }
        public Guid? FarmId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Category and Coccidiostat use the same enums as the response, where they are not
        /// nullable.
        /// </summary>
        public Category? Category { get; set; }
        public decimal? PercentageOfWheat { get; set; }
        public Coccidiostat? Coccidiostat { get; set; }
        public Guid? FeedSupplierId { get; set; }
        public string ProductNumber { get; set; }
    }
}
