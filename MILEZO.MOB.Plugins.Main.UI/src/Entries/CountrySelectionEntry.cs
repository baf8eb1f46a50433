/*
 * Opens a country picker dialog for a property being edited, passing the property's current value,
 * resource id, list position and display name, and returns at once.
 */
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Plugins.Entries.Objects;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Main.UI.Entries
{
    public class CountrySelectionEntry : BaseObjectSelectionEntry
    {
        public override string ResourceId => "countries";

        /// <summary>
        /// Shows the select objects.
        /// </summary>
        /// <param name="fragment">The fragment.</param>
        /// <param name="data">The data.</param>
        /// <param name="position">The position.</param>
        /// <param name="requestCode">The request code.</param>
        /// <param name="tag">The tag.</param>
        public override Task InvokeAsync(BaseFragment fragment, ObjectSelectionData data, int position, int requestCode, string tag = "Object")
        {
            var newFragment = CountryInputDialog.NewInstance(data.Prop.Value,data.Prop.ResourceId, position, data.Prop.Metadata.DisplayName, null,
                Strings.App_Cancel);
            // Registering the calling fragment as the target under requestCode lets the dialog
            // hand its choice back to that fragment. The returned task completes before the user
            // picks anything.
            newFragment.SetTargetFragment(fragment, requestCode);
            newFragment.Show(fragment.FragmentManager, tag);

            return Task.CompletedTask;
        }
    }
}
