using Android.OS;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Inputs;
using SimpleInjector;
using MILEZO.MOB.Plugins.SiloMngt.Core.Selection;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Selection
{
    /// <summary>
    /// Selecting dialog for Silo elements.
    /// </summary>
    public class SiloInputDialog : ObjectInputDialog
    {
        /// <summary>
        /// Used as the key both in the arguments and in the saved state.
        /// </summary>
        private static readonly string PARAMS_LOCATION_ID = "locationid";

        /// <summary>
        /// Create a new instance of the Silo select dialog.
        /// </summary>
        /// <param name="locationId">The id of a location an element should be filtered by or <c>null</c>.</param>
        /// <param name="selectedId">The preselected element id or <c>null</c>.</param>
        /// <param name="resourceId">The resource Id.</param>
        /// <param name="position">The position of this dialog, which can be useful for callback handling.</param>
        /// <param name="titleText">A title text.</param>
        /// <param name="positiveButtonText">A positive button text.</param>
        /// <param name="negativeButtonText">A negative button text.</param>
        /// <returns>The new instance.</returns>
        public static SiloInputDialog NewInstance(string locationId, string selectedId, string resourceId, int position,
            string titleText, string positiveButtonText, string negativeButtonText)
        {
            var f = new SiloInputDialog();
            var args = ObjectInputDialog.CreateArgument(selectedId, resourceId, position, titleText, positiveButtonText, negativeButtonText);
            
            // The location id is only stored when given, so its absence means no location filter.
            if (locationId != null)
            {
                args.PutString(PARAMS_LOCATION_ID, locationId);
            }
            
            f.Arguments = args;

            return f;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            
            // mController is set to a SiloSelectionController in OnCreate, so this cast holds
            // after creation.
            var c = (SiloSelectionController)mController;
            if (c.LocationId != null)
            {
                outState.PutString(PARAMS_LOCATION_ID, c.LocationId);
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The controller is replaced after base creation so the location filter can be applied
            // to it.
            mController = AppState.Instance.Container.GetInstance<SiloSelectionController>();

            string locationId = null;

            // Saved state takes precedence over the original arguments when the dialog is
            // recreated.
            if (savedInstanceState != null)
            {
                if (savedInstanceState.ContainsKey(PARAMS_LOCATION_ID))
                {
                    locationId = savedInstanceState.GetString(PARAMS_LOCATION_ID); 
                }
            }
            else
            {
                if (Arguments.ContainsKey(PARAMS_LOCATION_ID))
                {
                    locationId = Arguments.GetString(PARAMS_LOCATION_ID);
                }
            }

            var c = (SiloSelectionController)mController;
            // Without a location id the controller keeps its default LocationId.
            if (locationId != null)
            {
                c.LocationId = locationId;
            }
        }
    }
}
