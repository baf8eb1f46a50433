/*
 * Location disinfection record as returned, implementing the V2 response interface by full name
 * since that namespace is not imported. Obsolete, deleted and audit members are explicit
 * implementations that forward to BaseResponseDto, so no separate state sits behind the
 * interfaces.
 */
using MILEZO.Shared.Core.Data;
using MOB.Common.Http;
using System;

namespace MILEZO.MOB.Api.Location.Activities.Disinfections
{
    public class LocationDisinfectionResponseData : BaseResponseDto, Shared.Plugins.Main.Location.V2.IDisinfectionResponseDto
    {
        
        public Guid Id { get; set; }

        public Guid LocationId { get; set; }

        public Guid FarmId { get; set; }

        public Guid DisinfectantId { get; set; }

        public string Description { get; set; }

        public decimal? Dosage { get; set; }

        public string Method { get; set; }

        public Guid? ServiceProviderId { get; set; }

        public string ServiceNo { get; set; }

        public long ActivityTick { get; set; }

        #region IBaseResponseData

        bool Shared.Plugins.Main.Location.V2.IDisinfectionResponseDto.IsObsolete { get => IsObsolete; set => IsObsolete = value; }
        bool Shared.Plugins.Main.Location.V2.IDisinfectionResponseDto.IsDeleted { get => this.IsDeleted; set => this.IsDeleted = value; }
        /// <summary>
        /// IBaseResponseData is not on the class line, so it reaches the class through
        /// BaseResponseDto or the V2 interface; C# requires that for an explicit implementation.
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
