/*
 * Response for a commercial-layer house-empty entry. IDs, tick and move-in link come back
 * non-nullable, together with a SourceType. The deletion flag and audit fields forward to
 * BaseResponseDto, keeping a single stored value behind every interface view.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.HouseEmpty;
using MILEZO.Shared.Production.HouseEmpty;
using System;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Activities.HousesEmpty
{
    public class LayerCommercialHouseEmptyResponseData : BaseResponseDto, IHouseEmptyResponseDto
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        public long ActivityTick { get; set; }
        public Guid MoveInId { get; set; }
        public SourceType SourceType { get; set; }

        /// <summary>
        /// Forwards IHouseEmptyResponseDto.IsDeleted to the inherited flag.
        /// </summary>
        bool IHouseEmptyResponseDto.IsDeleted
        {
            get => IsDeleted;
            set => IsDeleted = value;
        }

        /// <summary>
        /// Each audit member forwards to the inherited property of the same name and keeps no
        /// separate state.
        /// </summary>
        long IBaseResponseData.Ctime
        {
            get => Ctime;
            set => Ctime = value;
        }

        long IBaseResponseData.Mtime
        {
            get => Mtime;
            set => Mtime = value;
        }

        Guid IBaseResponseData.Cby
        {
            get => Cby;
            set => Cby = value;
        }

        Guid IBaseResponseData.Mby
        {
            get => Mby;
            set => Mby = value;
        }
    }
}
