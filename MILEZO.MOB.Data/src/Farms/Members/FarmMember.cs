/*
 * Local record that links an organization user and a role to a farm through the inherited FarmId.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Farms.Members
{
    public class FarmMember : BaseFarmModel
    {
        public string OrganizationUserId { get; set; }

        public string RoleId { get; set; }

        public FarmMember()
        {
        }
    }
}
