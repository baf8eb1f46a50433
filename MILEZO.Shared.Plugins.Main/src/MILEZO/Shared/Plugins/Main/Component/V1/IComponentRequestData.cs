/*
 * Component request on top of the base sync fields. Every value-typed member is nullable, so a
 * request can leave any of them without a value.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Component;
using System;

namespace MILEZO.Shared.Plugins.Main.Component.V1
{
    public interface IComponentRequestData: IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? FarmId { get; set; }
        string Name { get; set; }
        Category? Category { get; set; }
        decimal? PercentageOfWheat { get; set; }
        Coccidiostat? Coccidiostat { get; set; }
        Guid? FeedSupplierId { get; set; }
        string ProductNumber { get; set; }
    }
}
