/*
 * Holds one turkey broiler note record: the farm-scoped base fields plus a location, an activity
 * tick and the note text.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Notes
{
    public class TurkeyBroilerNote : BaseFarmModel, Common.Inputs.Raw.Notes.INote
    {
        public string LocationId { get; set; }
        public long? ActivityTick { get; set; }
        public string Note { get; set; }
    }
}
