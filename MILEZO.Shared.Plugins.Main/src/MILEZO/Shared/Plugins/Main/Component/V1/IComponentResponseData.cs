/*
 * Component response: the request's nullable values are non-nullable here, except FeedSupplierId,
 * and an IsDeleted flag is added.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.Main.Component.V1
{
    public interface IComponentResponseData : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid FarmId { get; set; }
        string Name { get; set; }
        Category Category { get; set; }
        decimal PercentageOfWheat { get; set; }
        Coccidiostat Coccidiostat { get; set; }
        Guid? FeedSupplierId { get; set; }
        string ProductNumber { get; set; }
        bool IsDeleted { get; set; }
    }
}
