/*
 * Response shape for a UI setting; Id, FarmId and Revision are non-nullable here, while ObjectId
 * may still be null.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Setting.V1
{
    public interface IUiSettingResponseDto : IBaseResponseData
    {
            Guid Id { get; set; }
            Guid FarmId { get; set; }
            int Revision { get; set; }
            Guid? ObjectId { get; set; }
            string DataKey { get; set; }
            string DataValue { get; set; }
    }
}
