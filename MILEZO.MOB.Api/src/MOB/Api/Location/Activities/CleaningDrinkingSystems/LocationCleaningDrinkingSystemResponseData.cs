/*
 * Drinking-system cleaning record as returned by the server: non-nullable ids, a FarmId the
 * request lacks, and ActivityTick. The explicit interface members hold no state of their own; each
 * reads and writes the matching BaseResponseDto member, so a value set through either interface or
 * the class reads back the same.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Location.V1;
using MOB.Common.Http;
using System;

namespace MILEZO.MOB.Api.Location.Activities.CleaningDrinkingSystems
{
    public class LocationCleaningDrinkingSystemResponseData : BaseResponseDto, ICleaningDrinkingSystemResponseDto, IBaseResponseData
    {

        public Guid Id { get; set; }

        public Guid LocationId { get; set; }

        public Guid FarmId { get; set; }

        public Guid CleaningSubstanceId { get; set; }

        public string Description { get; set; }

        public Guid? ServiceProviderId { get; set; }

        public decimal? Dosage { get; set; }

        public string Method { get; set; }

        public string ServiceNo { get; set; }

        public long ActivityTick { get; set; }

        #region ICleaningDrinkingSystemResponseDto

        /// <summary>
        /// Unqualified IsObsolete and this.IsDeleted resolve to the inherited members, since an
        /// explicit implementation cannot be reached through this.
        /// </summary>
        bool ICleaningDrinkingSystemResponseDto.IsObsolete { get => IsObsolete; set => IsObsolete = value; }
        bool ICleaningDrinkingSystemResponseDto.IsDeleted { get => this.IsDeleted; set => this.IsDeleted = value; }

        #endregion ICleaningDrinkingSystemResponseDto

        #region IBaseResponseData

        /// <summary>
        /// Both BaseResponseDto and IBaseResponseData expose these names; forwarding keeps one
        /// stored copy.
        /// </summary>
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
