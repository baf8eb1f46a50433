/*
 * Version 1 component metadata that overrides PercentageOfWheat and Coccidiostat. Because the
 * getters are virtual, these values apply even when read through a ComponentObjectInfo reference.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Component.V1
{
    #region Versioned Metadata Class

    public class ComponentObjectInfoV1 : ComponentObjectInfo
    {
        #region Columns

        public override NumericPropMetadata PercentageOfWheat { get { return new NumericPropMetadata(false, 0, 100);} }

        public override ObjectPropMetadata Coccidiostat { get { return new ObjectPropMetadata(false); } }

        #endregion

    }
    #endregion
}
