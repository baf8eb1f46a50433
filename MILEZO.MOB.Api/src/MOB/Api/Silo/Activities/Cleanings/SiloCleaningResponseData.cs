/*
 * Silo cleaning as returned by SiloCleaningApi. Compared with the request, Id, SiloId,
 * CleaningSubstanceId and ActivityTick are not nullable and FarmId is added, while Dosage and
 * ServiceProviderId stay optional. IsObsolete, IsDeleted and the four stamps are explicit
 * interface members that forward to the base class, so each value is stored once.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Silo.V1;
namespace MILEZO.MOB.Api.Silo.Activities.Cleanings
{
    public class SiloCleaningResponseData
        : BaseResponseDto
        , ISiloCleaningResponseDto
    {
        #region ISiloCleaningResponseDto Members

        public System.Guid Id { get; set; }
        public System.Guid SiloId { get; set; }
        public System.Guid FarmId { get; set; }
        public System.Guid CleaningSubstanceId { get; set; }
        public string Description { get; set; }
        public System.Decimal? Dosage { get; set; }
        public string Method { get; set; }
        public System.Guid? ServiceProviderId { get; set; }
        public string ServiceNo { get; set; }
        public long ActivityTick { get; set; }

        #endregion

        #region ISiloCleaningResponseDto Members

        /// <summary>
        /// Because the implementation is explicit, these two can be reached only through
        /// ISiloCleaningResponseDto, and both read and write the base-class flags.
        /// </summary>
        bool ISiloCleaningResponseDto.IsObsolete
        {
            get { return base.IsObsolete; }
            set { base.IsObsolete = value; }
        }

        bool ISiloCleaningResponseDto.IsDeleted
        {
            get { return base.IsDeleted; }
            set { base.IsDeleted = value; }
        }

        #endregion

        #region IBaseResponseData Members

        /// <summary>
        /// The stamp accessors below hold no state of their own; each one passes straight through
        /// to the matching base member.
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
