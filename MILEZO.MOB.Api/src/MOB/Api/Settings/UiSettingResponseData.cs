/*
 * UI setting as returned by UiSettingApi. Unlike in the request, Id, FarmId and Revision are not
 * nullable, while ObjectId stays optional. The four IBaseResponseData stamps are implemented
 * explicitly and forward to the base-class members, so reads and writes through the interface
 * share the base storage.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Setting.V1;
using System;
namespace MILEZO.MOB.Api.Settings
{
    public class UiSettingResponseData
        : BaseResponseDto
        , IUiSettingResponseDto
    {
        #region IUiSettingResponseDto Members

        public System.Guid Id { get; set; }
        public System.Guid FarmId { get; set; }
        public int Revision { get; set; }

        public System.Guid? ObjectId { get; set; }
        public string DataKey { get; set; }
        public string DataValue { get; set; }
        #endregion

        #region IBaseResponseData Members

        /// <summary>
        /// Each accessor only forwards, and this class stores none of these values itself.
        /// </summary>
        long IBaseResponseData.Ctime
        {
            get { return base.Ctime; }
            set { base.Ctime = value; }
        }

        long IBaseResponseData.Mtime
        {
            get { return base.Mtime; }
            set { base.Mtime = value; }
        }

        System.Guid IBaseResponseData.Cby
        {
            get { return base.Cby; }
            set { base.Cby = value; }
        }

        System.Guid IBaseResponseData.Mby
        {
            get { return base.Mby; }
            set { base.Mby = value; }
        }

        #endregion
    }
}
