/*
 * Payload for one UI setting, a DataKey and DataValue pair with an optional farm id, object id and
 * revision. Every member is nullable, so unset fields stay null.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Setting.V1;
using System;
namespace MILEZO.MOB.Api.Settings
{
    public class UiSettingRequestData
        : BaseSyncRequestData
        , IUiSettingRequestDto
    {
        #region IUiSettingRequestDto Members

        public System.Guid? Id { get; set; }
        public System.Guid? FarmId { get; set; }
        public int? Revision { get; set; }

        public System.Guid? ObjectId { get; set; }
        public string DataKey { get; set; }
        public string DataValue { get; set; }
        #endregion
    }
}
