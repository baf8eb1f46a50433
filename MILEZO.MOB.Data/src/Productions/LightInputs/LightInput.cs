/*
 * Local record of one light-program entry on a farm: location and move-in ids as strings, batch
 * day, start and end times as whole seconds, intensity and source type.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Productions.LightInputs
{
    public class LightInput : BaseFarmModel
    {
        public string LocationId { get; set; }
        public string MoveInId { get; set; }
        public int Batchday { get; set; }
        public int StartTime { get; set; }
        public int EndTime { get; set; }
        public int Intensity { get; set; }
        public int SourceType { get; set; }
    }
}
