/*
 * Extends the move-in metadata with a plan batch days range of 0 to 999 and narrows
 * ReferenceFactor to the range -0.5 to 0.5.
 */
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Production.MoveIn;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveIns
{
    public class LayerCommercialMoveInObjectInfoExtensions : MoveInObjectInfo
    {
        public virtual NumericPropMetadata PlanBatchDays =>
            new NumericPropMetadata(false, 0, 999);

        public override NumericPropMetadata ReferenceFactor =>
            new NumericPropMetadata(true, -0.5M, 0.5M);
    }
}
