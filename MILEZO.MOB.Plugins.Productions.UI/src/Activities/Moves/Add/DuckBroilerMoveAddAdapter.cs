/*
 * Gives the generic move add adapter a duck broiler row type and adds no behaviour of its own.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Moves;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Moves.Add
{
    internal class DuckBroilerMoveAddAdapter : BaseMoveAddAdapter<DuckBroilerMove>
    {
        public DuckBroilerMoveAddAdapter(ModelData<DuckBroilerMove> datas)
            : base(datas)
        {
        }
    }
}
