/*
 * Response for a commercial-layer move-out. The count, loading-start tick and move-in link become
 * required values, while the feeding-line-empty tick and animal catcher stay nullable. Deletion
 * and audit members forward to the properties inherited from BaseResponseDto.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.MoveOut;
using MILEZO.Shared.Production.MoveOut;
using System;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Activities.MoveOuts
{
    public class LayerCommercialMoveOutResponseData : BaseResponseDto, IMoveOutResponseDto
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        public SourceType SourceType { get; set; }
        public int NumberOfAnimals { get; set; }
        /// <summary>
        /// FeedingLineEmptyTick and AnimalCatcherId remain nullable in the response, so a returned
        /// move-out may lack either one.
        /// </summary>
        public long? FeedingLineEmptyTick { get; set; }
        public Guid? AnimalCatcherId { get; set; }
        /// <summary>
        /// StartOfLoadingTick is non-nullable here, though the request allows null.
        /// </summary>
        public long StartOfLoadingTick { get; set; }
        public Guid MoveInId { get; set; }
        public string ReceiptNo { get; set; }
        public string ServiceNo { get; set; }
        public long ActivityTick { get; set; }

        /// <summary>
        /// Forwards IMoveOutResponseDto.IsDeleted to the inherited flag.
        /// </summary>
        bool IMoveOutResponseDto.IsDeleted
        {
            get => IsDeleted;
            set => IsDeleted = value;
        }

        /// <summary>
        /// Ctime, Mtime, Cby and Mby each forward to the inherited property of the same name, so
        /// IBaseResponseData and the base type never diverge.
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
