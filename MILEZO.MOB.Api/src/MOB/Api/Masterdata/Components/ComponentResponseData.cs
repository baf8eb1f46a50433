/*
 * Server record of a farm's feed component, also readable through IComponentResponseData, whose
 * members map onto the same stored values.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Component;
using MILEZO.Shared.Plugins.Main.Component.V1;

namespace MILEZO.MOB.Api.Masterdata.Components
{
    /// <summary>
    /// Feed component of a farm; FeedSupplierId stays nullable because a component need not come
    /// from a feed supplier.
    /// </summary>
    public class ComponentResponseData : BaseResponseDto, IComponentResponseData
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Category, PercentageOfWheat and Coccidiostat are not nullable here, so they hold their
        /// type default rather than null when unset.
        /// </summary>
        public Category Category { get; set; }
        public decimal PercentageOfWheat { get; set; }
        public Coccidiostat Coccidiostat { get; set; }
        public Guid? FeedSupplierId { get; set; }
        public string ProductNumber { get; set; }

        /// <summary>
        /// These explicit interface members forward to the inherited BaseResponseDto properties, so
        /// IsDeleted, Ctime, Mtime, Cby and Mby give the same values through the interface or the
        /// class.
        /// </summary>
        bool IComponentResponseData.IsDeleted { get => base.IsDeleted; set => base.IsDeleted = value; }
        long IBaseResponseData.Ctime { get => base.Ctime; set => base.Ctime = value; }
        long IBaseResponseData.Mtime { get => base.Mtime; set => base.Mtime = value; }
        Guid IBaseResponseData.Cby { get => base.Cby; set => base.Cby = value; }
        Guid IBaseResponseData.Mby { get => base.Mby; set => base.Mby = value; }
    }
}
