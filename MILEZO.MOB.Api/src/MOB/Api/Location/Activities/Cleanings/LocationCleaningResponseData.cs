/*
 * Location cleaning record as the server returns it, with non-nullable ids, ActivityTick and a
 * FarmId beyond the request. Its obsolete, deleted and audit members are forwarded to
 * BaseResponseDto rather than stored here, so every view of the object shares one value.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Location.V1;
using MOB.Common.Http;
using System;

namespace MILEZO.MOB.Api.Location.Activities.Cleanings
{
    public class LocationCleaningResponseData : BaseResponseDto, ICleaningResponseDto, IBaseResponseData
    {
        
        public Guid Id { get; set; }

        public Guid LocationId { get; set; }

        public Guid FarmId { get; set; }

        public Guid CleaningSubstanceId { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// ServiceProviderId and Dosage stay nullable in the response, so a record without a
        /// provider or dosage reads as null rather than Guid.Empty or zero.
        /// </summary>
        public Guid? ServiceProviderId { get; set; }

        public decimal? Dosage { get; set; }

        public string Method { get; set; }

        public string ServiceNo { get; set; }

        public long ActivityTick { get; set; }

        #region ICleaningResponseDto

        /// <summary>
        /// Setting IsDeleted through ICleaningResponseDto changes the base member, so the
        /// class-level IsDeleted reports it too.
        /// </summary>
        bool ICleaningResponseDto.IsObsolete { get => IsObsolete; set => IsObsolete = value; }
        bool ICleaningResponseDto.IsDeleted { get => this.IsDeleted; set => this.IsDeleted = value; }

        #endregion ICleaningResponseDto

        #region IBaseResponseData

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

        Guid IBaseResponseData.Cby
        {
            get { return base.Cby; }
            set { base.Cby = value; }
        }

        Guid IBaseResponseData.Mby
        {
            get { return base.Mby; }
            set { base.Mby = value; }
        }

        #endregion IBaseResponseData
    }
}
