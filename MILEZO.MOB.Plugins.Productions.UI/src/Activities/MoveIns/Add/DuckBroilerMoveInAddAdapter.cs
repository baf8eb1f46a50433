/*
 * Binds duck broiler move-in model data to the shared move-in add adapter, adding no behaviour of
 * its own beyond fixing the record type.
 */
using Android.Views;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveIns;
using MILEZO.MOB.Plugins.Productions.Core.Activities.MoveIns;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Add
{
    internal class DuckBroilerMoveInAddAdapter : BaseMoveInAddAdapter<DuckBroilerMoveIn>
    {
        public DuckBroilerMoveInAddAdapter(ModelData<DuckBroilerMoveIn> datas)
            : base(datas)
        {
        }
    }
}
