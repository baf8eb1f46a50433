/*
 * Fill level as returned by SiloFillLevelApi. Here Id, SiloId, Amount, SourceType and ActivityTick
 * are non-nullable, and FarmId is added. IsObsolete, IsDeleted and the IBaseResponseData stamps
 * are explicit interface members that forward to the base class, so each value is kept once.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Silo.V2;
namespace MILEZO.MOB.Api.Silo.Activities.FillLevels
{
    public class SiloFillLevelResponseData
        : BaseResponseDto
        , ISiloFillLevelResponseData
    {
        #region IDataObject Members

        public System.Guid Id { get; set; }
        public System.Guid SiloId { get; set; }
        public System.Guid FarmId { get; set; }
        public System.Decimal Amount { get; set; }
        public SourceType SourceType { get; set; }
        public long ActivityTick { get; set; }
        #endregion

        #region ISiloFillLevelResponseData Members

        /// <summary>
        /// Only callers using ISiloFillLevelResponseData reach these flags, and they act on the
        /// base-class values.
        /// </summary>
        bool ISiloFillLevelResponseData.IsObsolete
        {
            get { return base.IsObsolete; }
            set { base.IsObsolete = value; }
        }

        bool ISiloFillLevelResponseData.IsDeleted
        {
            get { return base.IsDeleted; }
            set { base.IsDeleted = value; }
        }

        #endregion

        #region IBaseResponseData Members

        /// <summary>
        /// Each stamp accessor below passes through to the base member, and nothing is stored here.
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
