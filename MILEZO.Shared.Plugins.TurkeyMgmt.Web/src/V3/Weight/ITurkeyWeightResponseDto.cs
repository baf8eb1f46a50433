/*
 * Turkey weight record returned to clients, adding the farm, source type and a deleted flag that
 * the request lacks.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V3.Weight {
    public interface ITurkeyWeightResponseDto : IBaseResponseData {
        Guid Id { get; set; }

        Guid FarmId { get; set; }

        Guid LocationId { get; set; }

        /// <summary>
        /// Stays nullable, unlike weight, gender and tick, so a returned record may lack
        /// uniformity.
        /// </summary>
        decimal? UniformityPercentage { get; set; }

        decimal WeightPerAnimal { get; set; }

        Gender Gender { get; set; }

        long ActivityTick { get; set; }

        string Comment { get; set; }

        SourceType SourceType { get; set; }

        bool IsDeleted { get; set; }
    }
}
