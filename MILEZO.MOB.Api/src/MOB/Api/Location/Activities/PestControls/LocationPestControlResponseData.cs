/*
 * Pest control record as the server returns it, with non-nullable location, farm and record ids
 * and ActivityTick. The IPestControlResponseDto and IBaseResponseData members are explicit,
 * block-bodied forwards to BaseResponseDto, so they hold no state of their own and stay in step
 * with the inherited members.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Location.V1;
using MOB.Common.Http;
using System;

namespace MILEZO.MOB.Api.Location.Activities.PestControls
{
    public class LocationPestControlResponseData : BaseResponseDto, IPestControlResponseDto, IBaseResponseData
    {
        
        public Guid Id { get; set; }

        public Guid LocationId { get; set; }

        public Guid FarmId { get; set; }

        public string Description { get; set; }

        public decimal? Dosage { get; set; }

        public string Method { get; set; }

        /// <summary>
        /// PesticideId is nullable, unlike CleaningSubstanceId and DisinfectantId in the sibling
        /// records, so a record may name no agent.
        /// </summary>
        public Guid? PesticideId { get; set; }

        public Guid? ServiceProviderId { get; set; }

        public string ServiceNo { get; set; }

        public long ActivityTick { get; set; }

        /// <summary>
        /// Reading the class member after setting through the interface gives the same value.
        /// </summary>
        bool IPestControlResponseDto.IsObsolete
        {
            get { return base.IsObsolete; }
            set { base.IsObsolete = value; }
        }

        bool IPestControlResponseDto.IsDeleted
        {
            get { return base.IsDeleted; }
            set { base.IsDeleted = value; }
        }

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
