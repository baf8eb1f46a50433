/*
 * Holds the model, its properties and the state of the add form for one dead-bird entry: the limit
 * flag, the bird count, the daily aim and the hidden dead-reason ids.
 */
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using System.Collections.Generic;
namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Portrait
{
	public class DeadBirdData<T> where T : IModel
	{
		public ModelData<T> ModelData { get; set; }

		public ProductionBirdCountData BirdCount { get; set; }
		public bool IsMaxReach { get; set; }
		public decimal? AimForToday { get; set; }
		public List<string> HideDeadReasonMetadataIds { get; set; }
		/// <summary>
		/// Both collections are created here, so callers can assign ModelData.Model at once.
		/// AimForToday starts as null.
		/// </summary>
		public DeadBirdData()
		{
			ModelData = new ModelData<T>();
			HideDeadReasonMetadataIds = new List<string>();
		}
	}
}
