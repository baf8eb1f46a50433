/*
 * Shows a selection dialog of FM suppliers: NewInstance packs the selected id, resource id,
 * position, title and button texts into the arguments, and OnCreate attaches a supplier selection
 * controller.
 */
using Android.Content;
using Android.OS;
using MILEZO.MOB.Data;
using MILEZO.MOB.Plugins.Main.Core.Selection;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Inputs;
using SimpleInjector;

namespace MILEZO.MOB.Plugins.Main.UI
{
    public class FMSupplierInputDialog : ObjectInputDialog
    {
        public static FMSupplierInputDialog NewInstance(string selectedId, string resourceId, int position, string titleText, string positiveButtonText, string negativeButtonText)
        {
            var fragment = new FMSupplierInputDialog();
            fragment.Arguments = CreateArgument(selectedId, resourceId, position, titleText, positiveButtonText, negativeButtonText);
            return fragment;
        }

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The controller is not saved, so it is fetched from the container again on every
            // creation.
            mController = AppState.Instance.Container.GetInstance<FMSupplierSelectionController>();
        }
    }
}
