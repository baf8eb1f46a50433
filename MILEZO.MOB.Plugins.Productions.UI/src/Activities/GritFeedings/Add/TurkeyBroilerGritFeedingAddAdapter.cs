/*
 * Ties the grit feeding add adapter to the turkey broiler grit feeding model, passing the model
 * data to the base.
 */
namespace MILEZO.MOB.Plugins.Productions.UI.Activities.GritFeedings.Add
{
    using Data.Productions.TurkeyBroiler.Activities.GritFeedings;
    using MILEZO.MOB.Data.Model;

    internal class TurkeyBroilerGritFeedingAddAdapter : BaseGritFeedingAddAdapter<TurkeyBroilerGritFeeding>
    {
        public TurkeyBroilerGritFeedingAddAdapter(ModelData<TurkeyBroilerGritFeeding> datas)
            : base(datas)
        {
        }
    }
}
