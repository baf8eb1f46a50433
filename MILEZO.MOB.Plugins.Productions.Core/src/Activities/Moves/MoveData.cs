/*
 * Holds a move form's state: the model with its properties, the earliest allowed activity tick and
 * the bird count.
 */
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.Moves
{
    public class MoveData<T> where T : IModel
    {
        public ModelData<T> ModelData { get; set; }
        public long MinDateTick { get; set; }
        public ProductionBirdCountData BirdCount { get; set; }
    }
}
