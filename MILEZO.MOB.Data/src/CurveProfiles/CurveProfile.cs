/*
 * Local curve profile record. Production and environment types are kept as nullable integers, and
 * the API extension methods convert them to and from enums.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.CurveProfiles
{
    public class CurveProfile : BaseFarmModel
    {
        public string Name { get; set; }

        public int? ProductionType { get; set; }

        public int? EnvironmentType { get; set; }

        public string BreedName { get; set; }

        public bool IsDeleted { get; set; }
    }
}
