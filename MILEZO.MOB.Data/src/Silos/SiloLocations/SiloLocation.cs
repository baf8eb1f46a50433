/*
 * Models the link between a silo and a location on a farm, with a helper that builds a composite
 * id and a copy constructor.
 */
namespace MILEZO.MOB.Data.Silos.SiloLocations
{
    public class SiloLocation : Model.BaseFarmModel
    {
        public string SiloId { get; set; }

        public string LocationId { get; set; }

        /// <summary>
        /// The id is the two parts joined by a dot: "S1" and "L2" give "S1.L2".
        /// </summary>
        public static string CreateId(string siloId, string locationId)
        {
            return siloId + "." + locationId;
        }

        public SiloLocation()
        {
        }

        public SiloLocation(SiloLocation model)
        {
            this.Id = model.Id;
            this.FarmId = model.FarmId;
            this.SiloId = model.SiloId;
            this.LocationId = model.LocationId;
        }
    }
}
