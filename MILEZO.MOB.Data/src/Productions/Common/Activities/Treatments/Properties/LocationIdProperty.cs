/*
 * Gives a treatment's location id a hidden metadata entry whose Id and Name both come from the
 * static class's constant. The string on the object is read and written as is, and the constructor
 * builds the metadata once.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Treatments.Properties
{
    public static class LocationIdProperty
    {
        public static readonly string METADATA_ID = "locationid";
    }

    /// <summary>
    /// Location id of a treatment, kept as a string and hidden from display.
    /// </summary>
    public class LocationIdProperty<TObj> : BaseTypeStringObjProperty<TObj>
        where TObj : class, ITreatment
    {
        /// <summary>
        /// Passed through unchanged: unlike the Guid-typed move version, a null or non-Guid string
        /// is neither parsed nor replaced with Guid.Empty.
        /// </summary>
        protected override string InternalValue
        {
            get { return Obj.LocationId; }
            set { Obj.LocationId = value; }
        }

        public LocationIdProperty(ObjectPropMetadata propMeta)
        {
            // Only Required is taken from the caller's metadata.
            Metadata = new ObjMetadata()
            {
                Id = LocationIdProperty.METADATA_ID,
                Name = LocationIdProperty.METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Guid,
                Visible = false,
                Required = propMeta.Required
            };
        }
    }
}
