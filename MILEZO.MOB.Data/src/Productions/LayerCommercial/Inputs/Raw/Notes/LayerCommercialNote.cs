/*
 * Local record for one farm note: its text, the location it belongs to and an optional activity
 * tick, beside the common farm model fields.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Notes;


namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Notes
{
    public class LayerCommercialNote : BaseFarmModel, INote
    {
        #region INote Properties

        public string LocationId { get; set; }

        #endregion INote Properties

        public long? ActivityTick { get; set; }

        public string Note { get; set; }
    }
}
