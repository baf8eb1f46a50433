/*
 * Add screen for turkey broiler records. NewInstance stores the location id in the arguments, the
 * controller comes from the app's container, and the adapter wraps the fragment's current model
 * data.
 */
using MILEZO.MOB.UI;
using MOB.Common.Error;
using MILEZO.MOB.Plugins.Productions.Core.Activities;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Campylobacters;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Campylobacters;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Campylobacters.Add
{
    class TurkeyBroilerCampylobacterAddFragment : BaseCampylobacterAddFragment<TurkeyBroilerCampylobacter, TurkeyBroilerCampylobacterManager>
    {
        public static TurkeyBroilerCampylobacterAddFragment NewInstance(string locationId)
        {
            var fragment = new TurkeyBroilerCampylobacterAddFragment();
            fragment.Arguments = CreateArgument(locationId);

            return fragment;
        }

        public override BaseCampylobacterController<TurkeyBroilerCampylobacter, TurkeyBroilerCampylobacterManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<TurkeyBroilerCampylobacterController>();
        }

        public override BaseCampylobacterAddAdapter<TurkeyBroilerCampylobacter> GetAdapter()
        {
            // Called from OnCreateView, after OnCreate has set Data.
            return new TurkeyBroilerCampylobacterAddAdapter(Data.ModelData);
        }
    }
}
