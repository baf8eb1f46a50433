/*
 * Defines a unit called AttachmentCount for plain attachment counts, with its symbol taken from
 * the silo management resource strings, and registers it in the same way under each of the four
 * listed unit systems.
 */
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Plugins.SiloMngt.Core
{
    public class AttachmentCountUnit : BaseUnit
    {
        public AttachmentCountUnit()
        {
            Id = "AttachmentCount";
            Category = "AttachmentCount";
            Name = "AttachmentCount";
            Direction = UnitDirection.Right;
            Symbol = SiloMngtPropertyStrings.FeedDeliveryPropertyAttachment_Unit;
            // A factor of 1 with an offset of 0 leaves a count unchanged when it is converted to
            // its base value.
            FactorToBase = 1;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Us);

        }

    }

}
