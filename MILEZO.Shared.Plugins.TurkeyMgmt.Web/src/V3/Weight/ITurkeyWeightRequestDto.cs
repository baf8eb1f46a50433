/*
 * Turkey weight request used for syncing, where each property declared here may be null.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V3.Weight {
    public interface ITurkeyWeightRequestDto : IBaseSyncRequestData {
        /// <summary>
        /// Optional here, but the response always carries a non-nullable Id.
        /// </summary>
        Guid? Id { get; set; }

        Guid? LocationId { get; set; }

        decimal? UniformityPercentage { get; set; }

        decimal? WeightPerAnimal { get; set; }

        Gender? Gender { get; set; }

        long? ActivityTick { get; set; }

        string Comment { get; set; }
    }
}
