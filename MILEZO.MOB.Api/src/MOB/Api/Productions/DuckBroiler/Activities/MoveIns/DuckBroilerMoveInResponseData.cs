/*
 * Duck move-in record as read back from the service. Unlike the other response types here, it
 * names IBaseResponseData directly in its base list next to IDuckMoveInResponseDto and
 * BaseResponseDto, and its explicit accessors route the deletion flag and audit fields to the
 * inherited base properties. NumberOfAnimals, TargetMoveOutTick, CurveProfileId, Gender, MoveInAge
 * and ActivityTick are non-nullable, so unset values read as their type's default (0, Guid.Empty),
 * whereas supplier, move-in weight, parent age and reference factor stay nullable.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V2.MoveIn;
using System;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Activities.MoveIns
{
    /// <summary>
    /// 
    /// </summary>
    public class DuckBroilerMoveInResponseData : BaseResponseDto, IDuckMoveInResponseDto, IBaseResponseData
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
        public string BatchName { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int NumberOfAnimals { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public long TargetMoveOutTick { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Guid CurveProfileId { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Gender Gender { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Guid? AnimalSupplierId { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public decimal? MoveInWeight { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string ParentBatchNumber { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? ParentAge { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int MoveInAge { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public decimal? ReferenceFactor { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string DeliveryNoteNo { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public long ActivityTick { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public SourceType SourceType { get; set; }

        /// <summary>
        /// 
        /// </summary>
        bool IDuckMoveInResponseDto.IsDeleted
        {
            // Only an IDuckMoveInResponseDto reference sees this property; get and set both go to
            // the inherited flag.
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
                // The base creation time is cast down to long for the interface; the setter relies
                // on long converting implicitly to the base type.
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
                // Same narrowing on read and implicit conversion on write as Ctime, applied to the
                // modification time.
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
                // Creator id is handed through unchanged in both directions.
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
                // Modifier id likewise passes through with no conversion.
                return base.Mby;
            }
            set
            {
                base.Mby = value;
            }
        }
    }
}
