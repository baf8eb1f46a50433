/*
 * Alarm response: the request's optional values are non-nullable here, and IsObsolete and
 * IsDeleted flags are added.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Farm.V1
{
    public interface IAlarmResponseData : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid FarmId { get; set; }
        string Description { get; set; }
        long ActivityTick { get; set; }
        bool IsObsolete { get; set; }
        bool IsDeleted { get; set; }
    }
}
