/*
 * Binds the shared move edit adapter to the duck and turkey broiler move types; each class only
 * forwards the model data to the base constructor.
 */
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Moves;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Moves;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Moves.Edit
{
    internal class DuckBroilerMoveEditAdapter : BaseMoveEditAdapter<DuckBroilerMove>
    {
        public DuckBroilerMoveEditAdapter(Data.Model.ModelData<DuckBroilerMove> datas) : base(datas)
        {
        }
    }

    internal class TurkeyBroilerMoveEditAdapter : BaseMoveEditAdapter<TurkeyBroilerMove>
    {
        public TurkeyBroilerMoveEditAdapter(Data.Model.ModelData<TurkeyBroilerMove> datas) : base(datas)
        {
        }
    }
}
