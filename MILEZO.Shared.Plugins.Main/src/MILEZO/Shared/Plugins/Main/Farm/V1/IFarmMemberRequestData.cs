/*
 * Farm membership request linking an optional farm, org user and role, with no id of its own.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Farm.V1
{
    public interface IFarmMemberRequestData : IBaseSyncRequestData
    {
        Guid? FarmId { get; set; }
        Guid? OrgUserId { get; set; }
        Guid? RoleId { get; set; }
    }
}
