/*
 * Response record for a silo maintenance, with a description, an optional service provider, a
 * service number and an ActivityTick, but no dosage or substance fields. IsObsolete, IsDeleted and
 * the four IBaseResponseData stamps are explicit interface members that forward to
 * BaseResponseDto. Whichever view a caller uses, it reads and writes one stored value.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Silo.V1;


using MILEZO.MOB.Api.Data;


using MOB.Common.Api;                                   // IApiAuthService
using MOB.Common.Http;                                  // IHttpService, HttpQueryParamAttribute



namespace MILEZO.MOB.Api.Silo.Activities.Maintenances
{
    public class SiloMaintenanceResponseData
        : BaseResponseDto
        , ISiloMaintenanceResponseDto
    {
        #region ISiloMaintenanceResponseDto Members

        public System.Guid Id { get; set; }
        public System.Guid SiloId { get; set; }
        public System.Guid FarmId { get; set; }
        public string Description { get; set; }
        public System.Guid? ServiceProviderId { get; set; }
        public string ServiceNo { get; set; }

        public long ActivityTick { get; set; }

        #endregion

        #region ISiloMaintenanceResponseDto Members

        /// <summary>
        /// These flags are visible only through ISiloMaintenanceResponseDto, and both getter and
        /// setter go to the base-class members.
        /// </summary>
        bool ISiloMaintenanceResponseDto.IsObsolete
        {
            get { return base.IsObsolete; }
            set { base.IsObsolete = value; }
        }

        bool ISiloMaintenanceResponseDto.IsDeleted
        {
            get { return base.IsDeleted; }
            set { base.IsDeleted = value; }
        }

        #endregion

        #region IBaseResponseData Members

        /// <summary>
        /// The stamps follow the same pass-through pattern, so BaseResponseDto holds the only copy
        /// of each.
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

        System.Guid IBaseResponseData.Cby
        {
            get { return base.Cby; }
            set { base.Cby = value; }
        }

        System.Guid IBaseResponseData.Mby
        {
            get { return base.Mby; }
            set { base.Mby = value; }
        }

        #endregion
    }
}
