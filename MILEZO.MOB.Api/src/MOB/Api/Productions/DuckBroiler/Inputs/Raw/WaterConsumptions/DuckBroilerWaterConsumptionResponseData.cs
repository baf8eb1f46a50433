/*
 * Response for a duck water-consumption entry, implementing both the duck-specific and the general
 * water-consumption response interfaces. The general interface's IsDeleted and the audit fields
 * forward to BaseResponseDto, so every interface view reads the same stored values.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V3.WaterConsumption;
using MILEZO.Shared.Production.WaterConsumption;
using System;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions
{
    public class DuckBroilerWaterConsumptionResponseData : BaseResponseDto, IDuckWaterConsumptionResponseDto, IWaterConsumptionResponseDto
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        /// <summary>
        /// TotalWaterConsumption stays nullable in the response, unlike the weight response's
        /// WeightPerAnimal, so a returned entry may have no total.
        /// </summary>
        public decimal? TotalWaterConsumption { get; set; }
        public SourceType SourceType { get; set; }
        public long ActivityTick { get; set; }
        /// <summary>
        /// Additive and WaterTreatment are plain bools here, while the request allows null, so a
        /// response always reports a true or false value.
        /// </summary>
        public bool Additive { get; set; }
        public string AdditiveComment { get; set; }
        public bool WaterTreatment { get; set; }
        public string WaterTreatmentComment { get; set; }
        public string Comment { get; set; }

        /// <summary>
        /// IsDeleted is mapped explicitly only for the general water-consumption interface and
        /// forwards to the inherited flag.
        /// </summary>
        bool IWaterConsumptionResponseDto.IsDeleted
        {
            get => IsDeleted;
            set => IsDeleted = value;
        }

        /// <summary>
        /// Each audit member forwards to the inherited property of the same name.
        /// </summary>
        long IBaseResponseData.Ctime
        {
            get => Ctime;
            set => Ctime = value;
        }

        long IBaseResponseData.Mtime
        {
            get => Mtime;
            set => Mtime = value;
        }

        Guid IBaseResponseData.Cby
        {
            get => Cby;
            set => Cby = value;
        }

        Guid IBaseResponseData.Mby
        {
            get => Mby;
            set => Mby = value;
        }
    }
}
