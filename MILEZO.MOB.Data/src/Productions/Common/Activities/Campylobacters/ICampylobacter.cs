/*
 * A farm-scoped campylobacter record that adds a location, an optional tick, a veterinarian and a
 * description to the Id and FarmId from IFarmModel.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Campylobacters
{
    public interface ICampylobacter : IFarmModel
    {
        string LocationId { get; set; }
        long? ActivityTick { get; set; }

        string VeterinarianId { get; set; }

        /// <summary>   Description. </summary>
        string Description { get; set; }
    }
}
