/*
 * Holds a water value as returned by the server, adding its own id and the farm id to the request
 * fields. Only the creation time and creator are mapped through the DTO interface. Each is
 * forwarded to the BaseResponseDto member, so both views share one stored value.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V2;
using System;

namespace MILEZO.MOB.Api.CurveProfiles.WaterValues
{
    public class CurveWaterValueResponseData : BaseResponseDto, ICurveWaterValueResponseDto
    {
        #region Constructor
        public CurveWaterValueResponseData()
        {
        }
        #endregion

        #region Property
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid CurveProfileId { get; set; }
        public bool IsAuto { get; set; }
        public int Day { get; set; }
        public decimal MinFactor { get; set; }
        public decimal MaxFactor { get; set; }

        #region IBaseResponseData
        long ICurveWaterValueResponseDto.Ctime {
            get => base.Ctime;
            set => base.Ctime = value;
        }

        Guid ICurveWaterValueResponseDto.Cby {
            get => base.Cby;
            set => base.Cby = value;
        }
        #endregion
        #endregion
    }
}
