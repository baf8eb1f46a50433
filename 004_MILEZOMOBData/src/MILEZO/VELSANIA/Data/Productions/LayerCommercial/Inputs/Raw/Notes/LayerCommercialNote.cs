using MILEZO.VELSANIA.Data.Model;
using MILEZO.VELSANIA.Data.Productions.Common.Inputs.Raw.Notes;


namespace MILEZO.VELSANIA.Data.Productions.LayerCommercial.Inputs.Raw.Notes
{
    /// <summary>
    /// Local record for a free-text note on a commercial laying flock.
    /// </summary>
    public class LayerCommercialNote : BaseFarmModel, INote
    {
        #region INote Properties

        public string LocationId { get; set; }

        #endregion INote Properties

        public long? ActivityTick { get; set; }

        public string Note { get; set; }
    }
}
