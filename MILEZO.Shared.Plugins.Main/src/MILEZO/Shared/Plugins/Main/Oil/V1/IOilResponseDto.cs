/*
 * Oil response; Id and FarmId are non-nullable, and an IsDeleted flag is added.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.Oil.V1
{
    public interface IOilResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid FarmId { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        bool IsDeleted { get; set; }
    }
}
