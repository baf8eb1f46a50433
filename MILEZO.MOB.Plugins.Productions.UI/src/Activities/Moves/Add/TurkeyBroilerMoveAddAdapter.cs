/*
 * Gives the generic move add adapter the turkey broiler row type without adding any behaviour of
 * its own.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Moves;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Moves.Add
{
    internal class TurkeyBroilerMoveAddAdapter : BaseMoveAddAdapter<TurkeyBroilerMove>
    {
        public TurkeyBroilerMoveAddAdapter(ModelData<TurkeyBroilerMove> datas)
            : base(datas)
        {
        }
    }
}
