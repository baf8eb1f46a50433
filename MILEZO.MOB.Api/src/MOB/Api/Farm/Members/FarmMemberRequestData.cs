using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.Main.Farm.V1;
using MOB.Common.Http;
using System;

namespace MILEZO.MOB.Api.Farm.Members
{
    /// <summary>
    /// The request data for FarmMemberApi
    /// </summary>
    public class FarmMemberRequestData : BaseSyncRequestData, IFarmMemberRequestData
    {
        /// <summary>
        /// The farm member Id, at API-level FarmMemberId
        /// </summary>
        public Guid? Id { get; set; }

        /// <summary>
        /// The associated farm's Id; FarmMember is a relationship entity
        /// </summary>
        public Guid? FarmId { get; set; }

        /// <summary>
        /// Organization member Id
        /// </summary>
        public Guid? OrgUserId { get; set; }

        /// <summary>
        /// Assigned role Id
        /// </summary>
        public Guid? RoleId { get; set; }
    }
}
