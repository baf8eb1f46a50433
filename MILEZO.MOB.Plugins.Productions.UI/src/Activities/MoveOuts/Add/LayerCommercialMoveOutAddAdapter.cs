/*
 * Binds the move-out add list to commercial-layer records. It only fixes the generic type and
 * passes the model data through to BaseMoveOutAddAdapter.
 */
using Android.Content;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveOuts;
using MILEZO.MOB.Plugins.Productions.UI;
using MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Add;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Add {
    class LayerCommercialMoveOutAddAdapter : BaseMoveOutAddAdapter<LayerCommercialMoveOut> {
        public LayerCommercialMoveOutAddAdapter(ModelData<LayerCommercialMoveOut> datas)
            : base(datas) { }
    }
}
