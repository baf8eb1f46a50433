/*
 * Binds the property list of a turkey broiler house-empty record being added; row and notification
 * logic comes from BaseHouseEmptyAddAdapter.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.HousesEmpty;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.HousesEmpty.Add
{
    internal class TurkeyBroilerHouseEmptyAddAdapter : BaseHouseEmptyAddAdapter<TurkeyBroilerHouseEmpty>
    {
        public TurkeyBroilerHouseEmptyAddAdapter(ModelData<TurkeyBroilerHouseEmpty> datas) : base(datas)
        {
        }
    }
}
