/*
 * Describes the light entry fields as metadata, using ObjectPropMetadata for the ids and
 * NumericPropMetadata for the numeric fields. Each getter builds a new metadata object on every
 * read. All properties are virtual, so a subclass can override any of them.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.ProductionMgmt.Web
{
    public class LightObjectInfo
    {
        public virtual ObjectPropMetadata LocationId => new ObjectPropMetadata(true);

        public virtual ObjectPropMetadata MoveInId => new ObjectPropMetadata(true);

        public virtual NumericPropMetadata Batchday =>
            new NumericPropMetadata(true, 0,
                    1000);

        public virtual NumericPropMetadata StartTime =>
            new NumericPropMetadata(true, 0,
                    86400);

        /// <summary>
        /// EndTime passes 86401 where StartTime passes 86400; all other arguments match.
        /// </summary>
        public virtual NumericPropMetadata EndTime =>
            new NumericPropMetadata(true, 0,
                    86401);

        public virtual NumericPropMetadata Intensity =>
            new NumericPropMetadata(true, 0,
                    999);
    }
}
