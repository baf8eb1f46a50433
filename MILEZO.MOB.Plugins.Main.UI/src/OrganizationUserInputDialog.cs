/*
 * Shows a selection dialog of organization users, optionally filtered by farm. NewInstance adds
 * the filter flag to the argument bundle. OnCreate applies that flag to a selection controller
 * from the container, preferring the saved state on recreation, and OnSaveInstanceState writes the
 * controller's current flag back out.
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
    public class OrganizationUserInputDialog : ObjectInputDialog
    {
        private static readonly string PARAMS_FILTERBYFARM = "filterbyfarm";

        public static OrganizationUserInputDialog NewInstance(bool filterByFarm, string selectedId, string resourceId, int position, string titleText, string positiveButtonText, string negativeButtonText)
        {
            var fragment = new OrganizationUserInputDialog();

            Bundle bund = CreateArgument(selectedId, resourceId, position, titleText, positiveButtonText, negativeButtonText);
            bund.PutBoolean(PARAMS_FILTERBYFARM, filterByFarm);
            fragment.Arguments = bund;
            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // The cast relies on OnCreate having already set mController to an
            // OrganizationUserSelectionController.
            var controller = (OrganizationUserSelectionController)mController;
            outState.PutBoolean(PARAMS_FILTERBYFARM, controller.FilterByFarm);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var controller = AppState.Instance.Container.GetInstance<OrganizationUserSelectionController>();
            if (controller != null)
            {
                // Saved state takes priority over Arguments, so a flag changed on the controller
                // after the dialog opened survives recreation; if neither bundle holds the key,
                // the controller keeps its own value.
                if (savedInstanceState != null)
                {
                    if (savedInstanceState.ContainsKey(PARAMS_FILTERBYFARM))
                    {
                        controller.FilterByFarm = savedInstanceState.GetBoolean(PARAMS_FILTERBYFARM);
                    }
                }
                else
                {
                    if (Arguments.ContainsKey(PARAMS_FILTERBYFARM))
                    {
                        controller.FilterByFarm = Arguments.GetBoolean(PARAMS_FILTERBYFARM);
                    }
                }
            }
            mController = controller;
        }
    }
}
