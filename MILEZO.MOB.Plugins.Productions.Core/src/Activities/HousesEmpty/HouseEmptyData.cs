/*
 * House-empty form state: the model with its properties and the earliest allowed date tick.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.HousesEmpty
{
    public class HouseEmptyData<T> where T : IModel
    {
        public ModelData<T> ModelData { get; set; }
        public long MinDateTick { get; set; }
    }
}
