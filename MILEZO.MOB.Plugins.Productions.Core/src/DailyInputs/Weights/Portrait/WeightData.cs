/*
 * Holds the state of one weight form: the model and its properties, the bird count, the targets,
 * and whether the daily record limit is reached. The constructor ensures ModelData is never null.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Model;
using MILEZO.Shared.Core;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Portrait
{
    public class WeightData<T> where T : IModel
    {
        public ModelData<T> ModelData { get; set; }
        public ProductionBirdCountData BirdCount { get; set; }
        public decimal? AimForToday { get; set; }
        public Dictionary<int, decimal?> AimForTodayByGender { get; set; } = new Dictionary<int, decimal?>();
        public bool IsMaxReach { get; set; }

        public WeightData()
        {
            ModelData = new ModelData<T>();
        }
    }
}
