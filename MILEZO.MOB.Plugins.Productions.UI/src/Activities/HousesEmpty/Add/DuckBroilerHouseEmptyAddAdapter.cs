/*
 * Binds the property list of a duck broiler house-empty record being added; all row and
 * notification logic comes from BaseHouseEmptyAddAdapter.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.HousesEmpty;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.HousesEmpty.Add
{
    internal class DuckBroilerHouseEmptyAddAdapter : BaseHouseEmptyAddAdapter<DuckBroilerHouseEmpty>
    {
        public DuckBroilerHouseEmptyAddAdapter(ModelData<DuckBroilerHouseEmpty> datas) : base(datas)
        {
        }
    }
}
