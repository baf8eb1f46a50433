/*
 * Timezone selection dialog. NewInstance stores the shared selection arguments through
 * CreateArgument, and OnCreate resolves a TimezoneSelectionController from the app container to
 * drive the base dialog.
 */
using MILEZO.MOB.Plugins.Main.Core.Selection;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Inputs;
using Android.OS;

namespace MILEZO.MOB.Plugins.Main.UI
{
    public class TimezoneInputDialog : ObjectInputDialog
    {
        public static TimezoneInputDialog NewInstance(string selectedId, string resourceId, int position, string titleText, string positiveButtonText, string negativeButtonText)
        {
            TimezoneInputDialog dialog = new TimezoneInputDialog();
            dialog.Arguments = CreateArgument(selectedId, resourceId, position, titleText, positiveButtonText, negativeButtonText);
            return dialog;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The controller is set after base.OnCreate on every creation, so recreation from
            // saved state also gets a freshly resolved one.
            mController = AppState.Instance.Container.GetInstance<TimezoneSelectionController>();
        }
    }
}
