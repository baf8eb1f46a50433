/*
 * Add screen for chicken broiler records. NewInstance stores the location id in the arguments, the
 * controller comes from the app's container, and the adapter wraps the fragment's current model
 * data.
 */
using MILEZO.MOB.UI;
using MILEZO.MOB.Plugins.Productions.Core.Activities;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Campylobacters;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Campylobacters;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Campylobacters.Add
{
    class ChickenBroilerCampylobacterAddFragment : BaseCampylobacterAddFragment<ChickenBroilerCampylobacter, ChickenBroilerCampylobacterManager>
    {
        public static ChickenBroilerCampylobacterAddFragment NewInstance(string locationId)
        {
            var fragment = new ChickenBroilerCampylobacterAddFragment();
            fragment.Arguments = CreateArgument(locationId);

            return fragment;
        }

        public override BaseCampylobacterController<ChickenBroilerCampylobacter, ChickenBroilerCampylobacterManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<ChickenBroilerCampylobacterController>();
        }

        public override BaseCampylobacterAddAdapter<ChickenBroilerCampylobacter> GetAdapter()
        {
            // Called from OnCreateView, after OnCreate has set Data.
            return new ChickenBroilerCampylobacterAddAdapter(Data.ModelData);
        }
    }
}
