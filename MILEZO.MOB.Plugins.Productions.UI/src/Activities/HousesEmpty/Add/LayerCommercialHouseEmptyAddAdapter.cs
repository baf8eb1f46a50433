/*
 * Binds the property list of a commercial layer house-empty record being added; all row and
 * notification logic comes from BaseHouseEmptyAddAdapter.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.HousesEmpty;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.HousesEmpty.Add
{
    internal class LayerCommercialHouseEmptyAddAdapter : BaseHouseEmptyAddAdapter<LayerCommercialHouseEmpty>
    {
        public LayerCommercialHouseEmptyAddAdapter(ModelData<LayerCommercialHouseEmpty> datas) : base(datas)
        {
        }
    }
}
