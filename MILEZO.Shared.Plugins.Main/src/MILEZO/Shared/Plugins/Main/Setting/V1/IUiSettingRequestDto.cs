/*
 * Request contract for a UI setting held as a DataKey/DataValue string pair with a revision
 * number; every member is nullable.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Setting.V1
{
    public interface IUiSettingRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? FarmId { get; set; }
        int? Revision { get; set; }
        Guid? ObjectId { get; set; }
        string DataKey { get; set; }
        string DataValue { get; set; }
    }
}
