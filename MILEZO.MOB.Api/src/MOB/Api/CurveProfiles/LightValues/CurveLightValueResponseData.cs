/*
 * Holds a light value as returned by the server, adding its own id and the farm id to the request
 * fields. Only the creation time and creator are mapped through the DTO interface. Each is
 * forwarded to the BaseResponseDto member, so both views share one value.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V1;
using System;

namespace MILEZO.MOB.Api.CurveProfiles.LightValues
{
    public class CurveLightValueResponseData : BaseResponseDto, ICurveLightValueResponseDto
    {
        #region Constructor
        public CurveLightValueResponseData()
        {
        }
        #endregion

        #region Property
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid CurveProfileId { get; set; }
        public int Day { get; set; }
        public int StartTime { get; set; }
        public int EndTime { get; set; }
        public int Intensity { get; set; }

        #region IBaseResponseData
        long ICurveLightValueResponseDto.Ctime {
            get => base.Ctime;
            set => base.Ctime = value;
        }

        Guid ICurveLightValueResponseDto.Cby {
            get => base.Cby;
            set => base.Cby = value;
        }
        #endregion
        #endregion
    }
}
