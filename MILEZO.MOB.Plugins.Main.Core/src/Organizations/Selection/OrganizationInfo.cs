/*
 * Holds the selected organization id together with the list of organizations to choose from, both
 * marked for data-contract serialization.
 */
using System.Runtime.Serialization;
using MILEZO.MOB.Core.Data.Overview;
using MILEZO.MOB.Data.Organizations;

namespace MILEZO.MOB.Plugins.Main.Core.Organizations.Selection
{
    public class OrganizationInfo
    {
        [DataMember]
        public string SelectedOrganizationId { get; set; }

        [DataMember]
        public UiModelOverview<Organization> OrganizationList { get; set; }

        public OrganizationInfo()
        {
            // Starts with an empty list, so OrganizationList is non-null right after construction.
            OrganizationList = new UiModelOverview<Organization>();
        }
    }
}
