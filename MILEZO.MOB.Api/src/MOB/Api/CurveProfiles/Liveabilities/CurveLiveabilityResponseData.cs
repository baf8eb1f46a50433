/*
 * Holds a liveability value as returned by the server, with its own id and farm id on top of the
 * request fields. The creation time and creator are exposed explicitly through the DTO interface.
 * Both are forwarded to BaseResponseDto, so both views share one stored value.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V1;
using System;

namespace MILEZO.MOB.Api.CurveProfiles.Liveabilities
{
    public class CurveLiveabilityResponseData : BaseResponseDto, ICurveLiveabilityResponseDto
    {
        #region Constructor
        public CurveLiveabilityResponseData()
        {
        }
        #endregion

        #region Property
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid CurveProfileId { get; set; }
        public bool IsAuto { get; set; }
        public int Day { get; set; }
        public decimal Liveability { get; set; }

        #region IBaseResponseData
        long ICurveLiveabilityResponseDto.Ctime {
            get => base.Ctime;
            set => base.Ctime = value;
        }

        Guid ICurveLiveabilityResponseDto.Cby {
            get => base.Cby;
            set => base.Cby = value;
        }
        #endregion
        #endregion
    }
}
