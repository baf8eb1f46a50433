/*
 * Supplies the turkey broiler types to the generic grit feeding editor. NewInstance packs the
 * record id into arguments, the controller comes from the app container, and the adapter wraps the
 * current model data.
 */
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.GritFeedings;
using MILEZO.MOB.Plugins.Productions.Core.Activities.GritFeedings;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.GritFeedings.Edit
{
    internal class TurkeyBroilerGritFeedingEditFragment : BaseGritFeedingEditFragment<TurkeyBroilerGritFeeding, TurkeyBroilerGritFeedingManager>
    {
        public static TurkeyBroilerGritFeedingEditFragment NewInstance(string id)
        {
            TurkeyBroilerGritFeedingEditFragment fragment = new TurkeyBroilerGritFeedingEditFragment();
            fragment.Arguments = CreateArgument(id);

            return fragment;
        }

        public override BaseGritFeedingController<TurkeyBroilerGritFeeding, TurkeyBroilerGritFeedingManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<TurkeyBroilerGritFeedingController>();
        }

        public override BaseGritFeedingEditAdapter<TurkeyBroilerGritFeeding> GetAdapter()
        {
            // Data is set in the base OnCreate before OnCreateView calls this, so ModelData is
            // read from an existing container.
            return new TurkeyBroilerGritFeedingEditAdapter(Data.ModelData);
        }
    }
}
