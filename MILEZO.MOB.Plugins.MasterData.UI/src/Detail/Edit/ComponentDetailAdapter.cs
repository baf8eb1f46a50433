/*
 * Detail adapter for components that hands ModelData to the base adapter and also stores it in
 * Datas.
 */
using MILEZO.MOB.Data.Model;

using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.MasterData.UI.Detail.Edit
{
    public class ComponentDetailAdapter : MasterDataDetailAdapter
    {
        public ComponentDetailAdapter(ModelData datas) : base(datas)
        {
            Datas = datas;
        }
    }
}
