using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Farm.V1;
using System;

namespace MILEZO.MOB.Api.Farm.Members
{
    /// <summary>
    /// the response model for API farm member
    /// </summary>
    public class FarmMemberResponseData : BaseResponseDto, IFarmMemberResponseData
    {
        /// <summary>
        /// Farm member Id, at API-level, is FarmMemberId
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Farm id; farm that registered the farm member
        /// </summary>
        public Guid FarmId { get; set; }

        /// <summary>
        /// Organization's member Id
        /// </summary>
        public Guid OrgUserId { get; set; }

        /// <summary>
        /// Assigned role Id
        /// </summary>
        public Guid RoleId { get; set; }

        /// <summary>
        /// Only IsDeleted is mapped; this interface has no IsObsolete.
        /// </summary>
        bool IFarmMemberResponseData.IsDeleted { get => base.IsDeleted; set => base.IsDeleted = value; }

        #region IBaseResponseData

        /// <summary>
        /// Audit members forward to the base storage.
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
