/*
 * Holds a curve profile as the server returns it, with non-nullable identifiers and enums. The
 * explicit interface members below forward the deleted flag and each audit field to the matching
 * BaseResponseDto member. Code that holds the object through its interfaces therefore reads and
 * writes the same values as code using the class.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V2;
using System;

namespace MILEZO.MOB.Api.CurveProfiles
{
    public class CurveProfileResponseData : BaseResponseDto, ICurveProfileResponseDto
    {
        #region Constructor
        public CurveProfileResponseData()
        {
        }
        #endregion

        #region Property
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public string Name { get; set; }
        public ProductionType ProductionType { get; set; }
        public EnvironmentType EnvironmentType { get; set; }
        public string BreedName { get; set; }

        #region IBaseResponseData
        /// <summary>
        /// Explicit, so IsDeleted is reachable here only through the profile interface; the value
        /// itself lives in the base class.
        /// </summary>
        bool ICurveProfileResponseDto.IsDeleted {
            get => base.IsDeleted;
            set => base.IsDeleted = value;
        }

        long IBaseResponseData.Ctime {
            get => base.Ctime;
            set => base.Ctime = value;
        }

        long IBaseResponseData.Mtime {
            get => base.Mtime;
            set => base.Mtime = value;
        }

        Guid IBaseResponseData.Cby {
            get => base.Cby;
            set => base.Cby = value;
        }

        Guid IBaseResponseData.Mby {
            get => base.Mby;
            set => base.Mby = value;
        }
        #endregion
        #endregion
    }
}
