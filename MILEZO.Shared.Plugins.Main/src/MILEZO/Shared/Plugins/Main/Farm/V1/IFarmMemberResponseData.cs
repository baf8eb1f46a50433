/*
 * Farm membership response: non-nullable farm, org user and role ids, plus a deletion flag.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Farm.V1
{
    public interface IFarmMemberResponseData : IBaseResponseData
    {
        Guid FarmId { get; set; }
        Guid OrgUserId { get; set; }
        Guid RoleId { get; set; }
        bool IsDeleted { get; set; }
    }
}
