/*
 * Maps a vaccination's location id, kept on the object as a string, to a hidden property typed as
 * Guid. It has no label and no bounds, and only its required flag comes from the settings passed
 * in.
 */
using System;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations.Properties
{
    public static class LocationIdProperty
    {
        public static readonly string METADATA_ID = "locationid";
    }

    public class LocationIdProperty<TObj> : BaseTypeStringObjProperty<TObj>
        where TObj : class, IVaccination
    {
        protected override string InternalValue
        {
            get { return Obj.LocationId; }
            set { Obj.LocationId = value; }
        }

        public LocationIdProperty(ObjectPropMetadata propMeta)
        {
            // ValueType Guid declares the kind of value while storage stays a string, so the text
            // on Obj.LocationId is read and written as is.
            Metadata = new ObjMetadata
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
