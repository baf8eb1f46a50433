/*
 * Duck house-empty record as read back from the service, on top of BaseResponseDto and
 * IHouseEmptyResponseDto. Interface members for deletion and audit data are implemented explicitly
 * and delegate to the inherited base properties, so this class holds no second copy of those
 * values. ActivityTick and MoveInId are non-nullable here though optional in the request type, so
 * unset values read as 0 and Guid.Empty.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V1.HouseEmpty;
using MILEZO.Shared.Production.HouseEmpty;
using System;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Activities.HousesEmpty
{
    /// <summary>
    /// 
    /// </summary>
    public class DuckBroilerHouseEmptyResponseData : BaseResponseDto, IHouseEmptyResponseDto
    {
        /// <summary>
        /// 
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Guid FarmId { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Guid LocationId { get; set; }

        /// <summary>
        /// 
        /// </summary>
        bool IHouseEmptyResponseDto.IsDeleted
        {
            // Exposed only through IHouseEmptyResponseDto; both accessors act on the base flag, so
            // a write through the interface is seen by code reading the base property.
            get
            {
                return base.IsDeleted;
            }
            set
            {
                base.IsDeleted = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        long IBaseResponseData.Ctime
        {
            get
            {
                // The cast narrows the base creation time to the interface's long; assigning a
                // long back needs no cast.
                return (long)base.Ctime;
            }
            set
            {
                base.Ctime = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        long IBaseResponseData.Mtime
        {
            get
            {
                return (long)base.Mtime;
            }
            set
            {
                base.Mtime = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        Guid IBaseResponseData.Cby
        {
            get
            {
                return base.Cby;
            }
            set
            {
                base.Cby = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        Guid IBaseResponseData.Mby
        {
            get
            {
                return base.Mby;
            }
            set
            {
                base.Mby = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public long ActivityTick { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Guid MoveInId { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public SourceType SourceType { get; set; }
    }
}
