/*
 * Opens the edit screen behind a tapped commercial layer log row. ActivityLogFragment gets this
 * helper from ProductionsLogUIFactory for LayerCommercial and passes the row's ResourceId and
 * ObjId. The method picks an edit activity from the resource id, attaches the object id and starts
 * it from the given context. The helper keeps no state, so the factory can reuse its cached
 * instance across calls.
 */
using Android.Content;
using MILEZO.MOB.Plugins.Productions.UI.Activities;
using MILEZO.MOB.Plugins.Productions.UI.Activities.HousesEmpty.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Edit;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Plugins.Productions.UI.Logs.LayerCommercial
{
    /// <summary>
    /// Maps commercial layer resource ids to their edit screens. Only five activity kinds are
    /// handled.
    /// </summary>
    public class LayerCommercialLogUIHelper : IProductionsLogUIHelper
    {
        /// <summary>
        /// ProductionsLogUIFactory compares this value with the requested type; if it returned
        /// anything else, the factory would build a new helper on every call.
        /// </summary>
        public ProductionType ProductionType => ProductionType.LayerCommercial;

        public void HandleItemClicked(Context context, string resourceId, string objectId)
        {
            // Ids without a case leave the intent null, and then nothing is started.
            Intent intent = null;
            // Matching is exact and case-sensitive, so only the five "layercommercial/..." ids
            // open a screen, the same five that get an icon in ActivityLogAdapter;
            // "turkey/moveins" or a null id falls through.
            switch (resourceId)
            {
                case "layercommercial/moveins":
                    intent = new Intent(context, typeof(LayerCommercialMoveInEditActivity));
                    // The object id is put in unchecked, so a null id still starts the screen.
                    intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                    break;
                case "layercommercial/moveouts":
                    intent = new Intent(context, typeof(LayerCommercialMoveOutEditActivity));
                    intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                    break;
                case "layercommercial/vaccinations":
                    intent = new Intent(context, typeof(LayerCommercialVaccinationEditActivity));
                    intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                    break;
                case "layercommercial/treatments":
                    intent = new Intent(context, typeof(LayerCommercialTreatmentEditActivity));
                    intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                    break;
                case "layercommercial/houseempties":
                    intent = new Intent(context, typeof(LayerCommercialHouseEmptyEditActivity));
                    intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                    break;
            }

            if (intent != null)
            {
                context.StartActivity(intent);
            }
        }
    }
}
