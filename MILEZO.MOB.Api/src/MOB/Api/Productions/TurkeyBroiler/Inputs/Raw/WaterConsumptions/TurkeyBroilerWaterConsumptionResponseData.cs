/*
 * A water consumption record as returned by the server, adding farm and source type to the request
 * fields, with audit and deletion values from BaseResponseDto.
 */
using System;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.Weights;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web.V3.WaterConsumption;
using MILEZO.Shared.Production.WaterConsumption;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions
{
    public class TurkeyBroilerWaterConsumptionResponseData : BaseResponseDto, ITurkeyWaterConsumptionResponseDto
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        public decimal? TotalWaterConsumption { get; set; }
        public SourceType SourceType { get; set; }
        public long ActivityTick { get; set; }
        /// <summary>
        /// Additive and WaterTreatment are plain bool here, while the request uses bool?, so a
        /// response always carries true or false for each flag.
        /// </summary>
        public bool Additive { get; set; }
        public string AdditiveComment { get; set; }
        public bool WaterTreatment { get; set; }
        public string WaterTreatmentComment { get; set; }
        public string Comment { get; set; }

        /// <summary>
        /// IsDeleted is implemented for IWaterConsumptionResponseDto, the interface that declares
        /// it, and forwards to BaseResponseDto like the four audit members.
        /// </summary>
        bool IWaterConsumptionResponseDto.IsDeleted { get => base.IsDeleted; set => base.IsDeleted = value; }
        long IBaseResponseData.Ctime { get => base.Ctime; set => base.Ctime = value; }
        long IBaseResponseData.Mtime { get => base.Mtime; set => base.Mtime = value; }
        Guid IBaseResponseData.Cby { get => base.Cby; set => base.Cby = value; }
        Guid IBaseResponseData.Mby { get => base.Mby; set => base.Mby = value; }
    }
}
