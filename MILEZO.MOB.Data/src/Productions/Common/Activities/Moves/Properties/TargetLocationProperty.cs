/*
 * Binds a move's target location id to BaseLocationProperty, which works with the given
 * LocationManager; the constructor only renames the metadata and records the production type.
 */
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Units;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Moves.Properties
{
    public static class TargetLocationProperty
    {
        public static readonly string METADATA_ID = "targetlocation";
    }

    public class TargetLocationProperty<TObj> : BaseLocationProperty<TObj> where TObj : class, IMove
    {
        /// <summary>
        /// The id is kept as the raw string in TargetLocationId, with no parsing in either
        /// direction.
        /// </summary>
        protected override string InternalValue { get { return Obj.TargetLocationId; } set { Obj.TargetLocationId = value; } }

        public TargetLocationProperty(LocationManager manager, ObjectPropMetadata propMeta, ProductionType prodType)
            : base(manager)
        {
            Metadata.Id = TargetLocationProperty.METADATA_ID;
            Metadata.Name = TargetLocationProperty.METADATA_ID;
            Metadata.Required = propMeta.Required;
            // ProdType is set after the metadata changes, and the display name is left as the base
            // constructor set it.
            ProdType = prodType;
        }
    }
}
