/*
 * Binds the property list of a chicken broiler house-empty record being added; all row and
 * notification logic comes from BaseHouseEmptyAddAdapter.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.HousesEmpty;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.HousesEmpty.Add
{
    internal class ChickenBroilerHouseEmptyAddAdapter : BaseHouseEmptyAddAdapter<ChickenBroilerHouseEmpty>
    {
        public ChickenBroilerHouseEmptyAddAdapter(ModelData<ChickenBroilerHouseEmpty> datas) : base(datas)
        {
        }
    }
}
