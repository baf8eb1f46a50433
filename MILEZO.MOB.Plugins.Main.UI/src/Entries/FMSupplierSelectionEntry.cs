/*
 * Opens a supplier input dialog for selection fields tied to the "feedmanagement/suppliers"
 * resource, seeded with the property's current value, resource id and display name.
 */
using Android.Content;
using System.Threading.Tasks;
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using MILEZO.MOB.UI.Plugins.Entries.Objects;
using MILEZO.MOB.UI;
using MILEZO.MOB.Core.Resources;

namespace MILEZO.MOB.Plugins.Main.UI.Entries
{
    public class FMSupplierSelectionEntry : BaseObjectSelectionEntry
    {
        /* IMPLEMENTATIONS */
        public override string ResourceId
        {
            get
            {
                return "feedmanagement/suppliers";
            }
        }

        public override Task InvokeAsync(BaseFragment fragment, ObjectSelectionData data, int position, int requestCode, string tag = "Object")
        {
            // Every argument except position comes from data.Prop, so a null Prop or Metadata
            // throws here.
            FMSupplierInputDialog _dialog = FMSupplierInputDialog.NewInstance(data.Prop.Value, data.Prop.ResourceId, position, data.Prop.Metadata.DisplayName, null, Strings.App_Cancel);
            _dialog.SetTargetFragment(fragment, requestCode);
            _dialog.Show(fragment.FragmentManager, tag);

            // The dialog is shown without awaiting anything, so an already completed task is
            // returned.
            return Task.CompletedTask;
        }
    }
}
