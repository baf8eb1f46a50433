using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data.OrganizationUsers
{
    /// <summary>
    /// Organization User data
    /// </summary>
    public class OrganizationUserMe : OrganizationUser
	{
	}
}
