/*
 * Local model of a role, with its organization, name and description.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Roles
{
    public class Role : BaseModel
    {
        public string OrganizationId { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }
    }
}
