/*
 * Pesticide entry read back in a response, tied to a farm by FarmId, with a name, a free-text
 * description and an IsDeleted flag.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Pesticide.V1
{
    /// <summary>
    /// Pesticide as returned.
    /// </summary>
    public interface IPesticideResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid FarmId { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        bool IsDeleted { get; set; }
    }
}
