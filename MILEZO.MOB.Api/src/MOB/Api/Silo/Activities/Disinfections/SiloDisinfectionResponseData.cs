/*
 * Silo disinfection as returned by SiloDisinfectionApi. Compared with the request, Id, SiloId,
 * DisinfectantId and ActivityTick lose their nullability and FarmId is added, while Dosage and
 * ServiceProviderId remain optional. IsObsolete, IsDeleted and the IBaseResponseData stamps are
 * explicit members forwarding to BaseResponseDto, so each value is stored once in the base.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Silo.V2;
namespace MILEZO.MOB.Api.Silo.Activities.Disinfections
{
    public class SiloDisinfectionResponseData
        : BaseResponseDto
        , ISiloDisinfectionResponseDto
    {
        #region ISiloDisinfectionResponseDto Members

        public System.Guid Id { get; set; }
        public System.Guid SiloId { get; set; }
        public System.Guid FarmId { get; set; }
        public System.Guid DisinfectantId { get; set; }
        public string Description { get; set; }
        public System.Decimal? Dosage { get; set; }
        public string Method { get; set; }
        public System.Guid? ServiceProviderId { get; set; }
        public string ServiceNo { get; set; }
        public long ActivityTick { get; set; }

        #endregion

        #region ISiloDisinfectionResponseDto Members

        /// <summary>
        /// These flags can be reached only through ISiloDisinfectionResponseDto. The flag read or
        /// written is the base one, so no separate copy can drift from it.
        /// </summary>
        bool ISiloDisinfectionResponseDto.IsObsolete
        {
            get { return base.IsObsolete; }
            set { base.IsObsolete = value; }
        }

        bool ISiloDisinfectionResponseDto.IsDeleted
        {
            get { return base.IsDeleted; }
            set { base.IsDeleted = value; }
        }

        #endregion

        #region IBaseResponseData Members

        /// <summary>
        /// Ctime, Mtime, Cby and Mby below only pass through to the base members of the same name.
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
