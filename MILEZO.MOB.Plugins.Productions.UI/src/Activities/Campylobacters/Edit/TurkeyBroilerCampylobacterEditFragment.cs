/*
 * Binds the generic edit fragment to the turkey broiler Campylobacter types. The controller is
 * resolved from the application container, and the adapter is built over the current model data.
 */
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Campylobacters;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Campylobacters;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Campylobacters.Edit
{
    internal class TurkeyBroilerCampylobacterEditFragment :
        BaseCampylobacterEditFragment<TurkeyBroilerCampylobacter, TurkeyBroilerCampylobacterManager>
    {
        /// <summary>
        /// Stores the record id in Arguments, where OnCreate reads it on a fresh start.
        /// </summary>
        public static TurkeyBroilerCampylobacterEditFragment NewInstance(string id)
        {
            TurkeyBroilerCampylobacterEditFragment lFragment = new TurkeyBroilerCampylobacterEditFragment();
            lFragment.Arguments = TurkeyBroilerCampylobacterEditFragment.CreateArgument(id);

            return lFragment;
        }

        public override BaseCampylobacterController<TurkeyBroilerCampylobacter, TurkeyBroilerCampylobacterManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<TurkeyBroilerCampylobacterController>();
        }

        public override BaseCampylobacterEditAdapter<TurkeyBroilerCampylobacter> GetAdapter()
        {
            // Called from OnCreateView, after OnCreate has set Data, so ModelData is available
            // here.
            return new TurkeyBroilerCampylobacterEditAdapter(Data.ModelData);
        }
    }
}
