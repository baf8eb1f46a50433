/*
 * Column metadata for a temperature reading at a location. All three columns pass the flag true,
 * and Temperature also passes 0 and 45. Neither the V1 nor the V2 subclass changes any of them.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Location
{
    #region Based Metadata Class

    public class TemperatureObjectInfo
    {
        #region Columns

        public virtual ObjectPropMetadata LocationId { get { return new ObjectPropMetadata(true); } }

        public virtual TickPropMetadata ActivityTick { get { return new TickPropMetadata(true); } }

        public virtual NumericPropMetadata Temperature { get { return new NumericPropMetadata(true, 0, 45); } }


        #endregion

    }
    #endregion
}
