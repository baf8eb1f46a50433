/*
 * Binds the generic edit fragment to the chicken broiler Campylobacter types. The controller is
 * resolved from the application container, and the adapter is built over the current model data.
 */
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Campylobacters;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Campylobacters;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Campylobacters.Edit
{
    internal class ChickenBroilerCampylobacterEditFragment :
        BaseCampylobacterEditFragment<ChickenBroilerCampylobacter, ChickenBroilerCampylobacterManager>
    {
        /// <summary>
        /// Stores the record id in Arguments, where OnCreate reads it on a fresh start.
        /// </summary>
        public static ChickenBroilerCampylobacterEditFragment NewInstance(string id)
        {
            ChickenBroilerCampylobacterEditFragment lFragment = new ChickenBroilerCampylobacterEditFragment();
            lFragment.Arguments = ChickenBroilerCampylobacterEditFragment.CreateArgument(id);

            return lFragment;
        }

        public override BaseCampylobacterController<ChickenBroilerCampylobacter, ChickenBroilerCampylobacterManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<ChickenBroilerCampylobacterController>();
        }

        public override BaseCampylobacterEditAdapter<ChickenBroilerCampylobacter> GetAdapter()
        {
            // Called from OnCreateView, after OnCreate has set Data, so ModelData is available
            // here.
            return new ChickenBroilerCampylobacterEditAdapter(Data.ModelData);
        }
    }
}
