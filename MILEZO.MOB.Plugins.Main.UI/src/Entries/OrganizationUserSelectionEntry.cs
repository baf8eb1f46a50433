/*
 * Opens a picker of organization users for an edited property, optionally limited to the current
 * farm through a property extra.
 */
using System;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Plugins.Entries.Objects;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Main.UI.Entries
{
    public class OrganizationUserSelectionEntry : BaseObjectSelectionEntry
    {
        public override string ResourceId => "organizations/users";

        /// <summary>
        /// Shows the select objects.
        /// </summary>
        /// <param name="fragment">The fragment.</param>
        /// <param name="data">The data.</param>
        /// <param name="position">The position.</param>
        /// <param name="requestCode">The request code.</param>
        /// <param name="tag">The tag.</param>
        public override Task InvokeAsync(BaseFragment fragment, ObjectSelectionData data, int position, int requestCode,
            string tag = "Object")
        {
            var filterByFarm = false;
            // filterbyfarm takes effect only when the key is present and holds a bool. A missing
            // key, or a value of another type such as the string "true", leaves filtering off.
            if (data.Prop.Extras.ContainsKey("filterbyfarm") && data.Prop.Extras["filterbyfarm"] is bool)
            {
                filterByFarm = (bool) data.Prop.Extras["filterbyfarm"];
            }

            var newFragment = OrganizationUserInputDialog.NewInstance(filterByFarm, data.Prop.Value, data.Prop.ResourceId, position, data.Prop.Metadata.DisplayName, null,
                Strings.App_Cancel);
            // The dialog targets the calling fragment under requestCode, and the task is already
            // complete when the method returns.
            newFragment.SetTargetFragment(fragment, requestCode);
            newFragment.Show(fragment.FragmentManager, tag);

            return Task.CompletedTask;
        }
    }
}
