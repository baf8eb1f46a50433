/*
 * Turns a right-menu choice for commercial layer production into an activity launch. Only
 * ActivityLog, MoveIn, Treatment, Vaccination and MoveOut have cases. Every case passes the
 * location id, and the activity log case also passes ProductionType.LayerCommercial as an int. Any
 * other menu type leaves the intent null, and nothing starts. ProductionsOverviewUIFactory creates
 * this helper for LayerCommercial.
 */
using Android.Content;
using MILEZO.MOB.Plugins.Productions.Core.Overview;
using MILEZO.MOB.Plugins.Productions.UI.Activities;
using MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Add;
using MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Add;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Add;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Add;
using MILEZO.MOB.Plugins.Productions.UI.Logs;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Plugins.Productions.UI.Overview.LayerCommercial
{
    public class LayerCommercialOverviewUIHelper : IProductionsOverviewUIHelper
    {
        /// <summary>
        /// The factory compares this value with the requested type to decide whether to reuse its
        /// cached helper.
        /// </summary>
        public ProductionType ProductionType { get { return ProductionType.LayerCommercial; } }

        public void HandleMenuClicked(Context context, ProductionMenuType type, string locationId)
        {
            Intent intent = null;
            switch (type)
            {
                case ProductionMenuType.ActivityLog:
                    intent = new Intent(context, typeof(ActivityLogActivity));
                    intent.PutExtra(ActivityLogActivity.BUNDLE_ID, locationId);
                    // Stored as int so that ActivityLogActivity can read it with GetIntExtra and
                    // cast it back.
                    intent.PutExtra(ActivityLogActivity.BUNDLE_PRODUCTION_TYPE, (int)ProductionType);
                    break;

                case ProductionMenuType.MoveIn:
                    intent = new Intent(context, typeof(LayerCommercialMoveInAddActivity));
                    // Add screens expect the location under BaseAddActivity.BUNDLE_LOCATION_ID.
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationId);
                    break;

                case ProductionMenuType.Treatment:
                    intent = new Intent(context, typeof(LayerCommercialTreatmentAddActivity));
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationId);
                    break;

                case ProductionMenuType.Vaccination:
                    intent = new Intent(context, typeof(LayerCommercialVaccinationAddActivity));
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationId);
                    break;

                case ProductionMenuType.MoveOut:
                    intent = new Intent(context, typeof(LayerCommercialMoveOutAddActivity));
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationId);
                    break;
            }
            // This guard covers menu types with no case above, such as Campylobacter or Move, so
            // they start nothing.
            if (intent != null)
            {
                context.StartActivity(intent);
            }
        }
    }
}
