/*
 * Version 1 weight metadata for ducks that adds a mandatory Uniformity property, declared virtual
 * so further subclasses can override it.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V1.Weight
{
    public class DuckWeightObjectInfoV1 : DuckWeightObjectInfo
    {
        #region Properties

        public virtual ObjectPropMetadata Uniformity => new ObjectPropMetadata(mandatory: true);

        #endregion // Properties
    }
}
