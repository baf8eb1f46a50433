/*
 * Carries a move-out's model data together with the earliest tick its date may take.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.MoveOuts
{
    public class MoveOutData<T> where T : IModel
    {
        public ModelData<T> ModelData { get; set; }
        public long MinDateTick { get; set; }
    }
}
