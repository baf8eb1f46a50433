/*
 * Disinfectant request whose members match the cleaning substance request: optional id and farm
 * id, name and description.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Disinfectant.V1
{
    public interface IDisinfectantRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? FarmId { get; set; }
        string Name { get; set; }
        string Description { get; set; }
    }
}
