/*
 * Holds a farm as the server returns it. Id, type, organization and priority are non-nullable
 * here, while water source and contact person stay nullable as in the request. Code and HasDevice
 * appear only in the response. The explicit interface members forward the deleted flag and the
 * audit fields to BaseResponseDto, so both views share one value.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Farm.V1;
using System;

namespace MILEZO.MOB.Api.Farm.Farms
{
    public class FarmResponseData : BaseResponseDto, IFarmResponseData
    {
        #region Constructor
        public FarmResponseData()
        {
        }
        #endregion

        #region Property
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public FarmType FarmType { get; set; }
        public string TimezoneId { get; set; }
        public Guid OrganizationId { get; set; }
        public int Priority { get; set; }
        public string Country { get; set; }
        public string Street { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string Region { get; set; }
        public string RegisterId1 { get; set; }
        public string RegisterId2 { get; set; }
        public WaterSource? WaterSource { get; set; }
        public Guid? ContactPersonId { get; set; }
        public bool HasDevice { get; set; }

        #region IBaseResponseData
        /// <summary>
        /// Explicit, so IsDeleted is reachable only through the farm interface. Unlike the activity
        /// responses, no obsolete flag is mapped here.
        /// </summary>
        bool IFarmResponseData.IsDeleted {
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
