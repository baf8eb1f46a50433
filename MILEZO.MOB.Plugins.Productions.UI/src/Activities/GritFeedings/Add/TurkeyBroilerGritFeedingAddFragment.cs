/*
 * Binds the grit feeding add fragment to the turkey broiler model and manager. NewInstance stores
 * the location id as arguments, and the controller is resolved from the app container. The adapter
 * is built from the current Data.ModelData, which the base OnCreate sets before the view asks for
 * it.
 */
using MILEZO.MOB.UI;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.GritFeedings;
using MILEZO.MOB.Plugins.Productions.Core.Activities.GritFeedings;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.GritFeedings.Add
{
    internal class TurkeyBroilerGritFeedingAddFragment : BaseGritFeedingAddFragment<TurkeyBroilerGritFeeding, TurkeyBroilerGritFeedingManager>
    {
        public static TurkeyBroilerGritFeedingAddFragment NewInstance(string locationId)
        {
            var frag = new TurkeyBroilerGritFeedingAddFragment();
            frag.Arguments = CreateArgument(locationId);
            return frag;
        }

        public override BaseGritFeedingController<TurkeyBroilerGritFeeding, TurkeyBroilerGritFeedingManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<TurkeyBroilerGritFeedingController>();
        }

        public override BaseGritFeedingAddAdapter<TurkeyBroilerGritFeeding> GetAdapter()
        {
            return new TurkeyBroilerGritFeedingAddAdapter(Data.ModelData);
        }

    }
}
