/*
 * Version 2 weight metadata for ducks that, like V1, adds a mandatory Uniformity property that
 * subclasses can override.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V2.Weight
{
    public class DuckWeightObjectInfoV2 : DuckWeightObjectInfo
    {
        #region Properties

        public virtual ObjectPropMetadata Uniformity =>
            new ObjectPropMetadata(mandatory: true);

        #endregion // Properties
    }
}
