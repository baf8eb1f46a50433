/*
 * Binds the shared grit feeding edit adapter to turkey broiler records, passing the model data
 * straight to the base adapter.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.GritFeedings;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.GritFeedings.Edit
{
    internal class TurkeyBroilerGritFeedingEditAdapter : BaseGritFeedingEditAdapter<TurkeyBroilerGritFeeding>
    {
        public TurkeyBroilerGritFeedingEditAdapter(ModelData<TurkeyBroilerGritFeeding> datas) : base(datas)
        {
        }
    }
}
