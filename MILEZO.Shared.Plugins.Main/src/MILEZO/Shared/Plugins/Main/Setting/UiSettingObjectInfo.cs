/*
 * Describes a keyed UI setting as metadata for a farm reference, a revision number, an optional
 * object reference, and a key and value string.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Setting
{
    public class UiSettingObjectInfo
    {
        public virtual ObjectPropMetadata FarmId => new ObjectPropMetadata(true);

        /// <summary>
        /// Revision is the only numeric entry here, with bounds of 1 and 999999.
        /// </summary>
        public virtual NumericPropMetadata Revision => new NumericPropMetadata(true, 1, 999999);

        public virtual ObjectPropMetadata ObjectId => new ObjectPropMetadata(false);

        public virtual StringPropMetadata DataKey => new StringPropMetadata(true, 100);

        /// <summary>
        /// DataValue has the largest string length in this document, 750.
        /// </summary>
        public virtual StringPropMetadata DataValue => new StringPropMetadata(true, 750);
    }
}
