/*
 * Opens a curve profile input dialog for an object-selection field whose resource id is
 * "curveprofiles", passing along whether the field is marked as a caged location.
 */
using Android.Content;
using System.Threading.Tasks;
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using MILEZO.MOB.UI.Plugins.Entries.Objects;
using MILEZO.MOB.UI;
using MILEZO.MOB.Core.Resources;
using MOB.Common.Util;

namespace MILEZO.MOB.Plugins.Main.UI.Entries
{
    public class CurveProfileSelectionEntry : BaseObjectSelectionEntry
    {
        public override string ResourceId
			{
			get
				{
				return "curveprofiles";
				}
			}

			public override Task InvokeAsync(BaseFragment fragment, ObjectSelectionData data, int position, int requestCode, string tag = "Object")
			{
			// Stays null unless the property's Extras hold "iscagedlocation" as a bool. A missing
			// key or a value of another type gives the dialog null.
			bool? cagedLocationProp = null;
			if (data.Prop.Extras.ContainsKey("iscagedlocation") &&
				data.Prop.Extras["iscagedlocation"] is bool)
				{
				cagedLocationProp = (bool)data.Prop.Extras["iscagedlocation"];
				}
				CurveProfileInputDialog _dialog = CurveProfileInputDialog.NewInstance(cagedLocationProp, data.Prop, position, null, Strings.App_Cancel);
                // Targeting the calling fragment with requestCode lets the dialog report its
                // result back to that fragment.
                _dialog.SetTargetFragment(fragment, requestCode);
          _dialog.Show(fragment.FragmentManager, tag);

			return Task.CompletedTask;
			}
    }
}
