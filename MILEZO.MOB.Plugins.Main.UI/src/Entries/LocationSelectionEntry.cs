using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Plugins.Entries.Objects;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Main.UI.Entries
{
    /// <summary>
    /// Object picker for "locations". Unlike the other pickers, it passes the whole property to the
    /// dialog, not only its value and metadata.
    /// </summary>
    public class LocationSelectionEntry : BaseObjectSelectionEntry
    {
        public override string ResourceId => "locations";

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
            var newFragment = LocationInputDialog.NewInstance(data.Prop,position, null,Strings.App_Cancel);
            // The target fragment and request code route the chosen location back to the caller.
            newFragment.SetTargetFragment(fragment, requestCode);
            newFragment.Show(fragment.FragmentManager, tag);

            return Task.CompletedTask;
        }
    }
}
