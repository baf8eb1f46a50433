/*
 * Response model for a silo-location link, including the owning farm. Its deleted flag and audit
 * members are explicit interface implementations that read and write the BaseResponseDto
 * properties.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.SiloLocation.V1;
using System;


namespace MILEZO.MOB.Api.Silo.SiloLocations
{
    public class SiloLocationResponseData : BaseResponseDto, ISiloLocationResponseData
    {
        public string Id { get; set; }
        public Guid SiloId { get; set; }
        public Guid LocationId { get; set; }
        public Guid FarmId { get; set; }

        /// <summary>
        /// Forwarding to base keeps the interface view and the inherited property on one value.
        /// </summary>
        bool ISiloLocationResponseData.IsDeleted
        {
            get => base.IsDeleted;
            set => base.IsDeleted = value;
        }

        long IBaseResponseData.Ctime
        {
            get => base.Ctime;
            set => base.Ctime = value;
        }

        long IBaseResponseData.Mtime
        {
            get => base.Mtime;
            set => base.Mtime = value;
        }

        Guid IBaseResponseData.Cby
        {
            get => base.Cby;
            set => base.Cby = value;
        }

        Guid IBaseResponseData.Mby
        {
            get => base.Mby;
            set => base.Mby = value;
        }
    }
}
