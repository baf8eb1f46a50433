/*
 * Plain data record for a broiler note: location id, optional activity tick and note text, on top
 * of the shared farm-model fields.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Notes;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Notes
{
    public class ChickenBroilerNote : BaseFarmModel, INote
    {
        #region Properties
        public string LocationId { get; set; }

        public long? ActivityTick { get; set; }

        public string Note { get; set; }
        #endregion
    }
}
