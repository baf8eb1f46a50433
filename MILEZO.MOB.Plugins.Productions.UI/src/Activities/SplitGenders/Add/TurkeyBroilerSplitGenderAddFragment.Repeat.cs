/*
 * Gives the base add fragment its turkey broiler parts. NewInstance puts the location id into the
 * arguments, the controller comes from the application container, and the adapter wraps the
 * current Data.ModelData.
 */
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.SplitGenders;
using MILEZO.MOB.Plugins.Productions.Core.Activities.SplitGenders;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.SplitGenders.Add
{
    internal class TurkeyBroilerSplitGenderAddFragment : BaseSplitGenderAddFragment<TurkeyBroilerSplitGender, TurkeyBroilerSplitGenderManager>
    {
        public static TurkeyBroilerSplitGenderAddFragment NewInstance(string locationId)
        {
            var fragment = new TurkeyBroilerSplitGenderAddFragment();

            fragment.Arguments = CreateArgument(locationId);

            return fragment;
        }

        public override BaseSplitGenderController<TurkeyBroilerSplitGender, TurkeyBroilerSplitGenderManager> GetController()
        {
            return AppState.Instance.Container
                .GetInstance<TurkeyBroilerSplitGenderController>();
        }

        /// <summary>
        /// This runs after OnCreate has set Data, so ModelData is either the restored model or the
        /// empty one.
        /// </summary>
        public override BaseSplitGenderAddAdapter<TurkeyBroilerSplitGender> GetAdapter()
        {
            return new TurkeyBroilerSplitGenderAddAdapter(Data.ModelData);
        }
    }
}
