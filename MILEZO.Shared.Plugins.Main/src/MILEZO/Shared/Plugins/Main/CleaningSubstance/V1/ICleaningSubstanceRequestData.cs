/*
 * Cleaning substance request: optional id and farm id, a name and a description, on top of the
 * base sync fields.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.CleaningSubstance.V1
{
    public interface ICleaningSubstanceRequestData : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? FarmId { get; set; }
        string Name { get; set; }
        string Description { get; set; }
    }
}
