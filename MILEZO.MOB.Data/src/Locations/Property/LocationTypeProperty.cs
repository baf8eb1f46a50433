/*
 * Exposes a Location's LocationType as a hidden enum property stored as a nullable int, with
 * Required taken from LocationObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Enums;
using System;
using System.Collections.Generic;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Property
{
    public class LocationTypeProperty : BaseTypeEnumObjProperty<Location, LocationType>
    {
        public static readonly string METADATA_ID = "locationtype";

        protected override int? InternalValue
        {
            get
            {
                // Passes the raw int through with no check, and only the three values listed in
                // Enums have display text.
                return Obj.LocationType;
            }
            set
            {
                Obj.LocationType = value;
            }
        }

        public LocationTypeProperty()
        {
            LocationObjectInfo locationMetadata = new LocationObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.PropertyStrings.LocationPropertyName_LocationType,
                ValueType = DataType.Enum,
                Visible = false,
                Required = locationMetadata.LocationType.Required
            };

            // House, Section and Pen are keyed by their enum members cast to int, so a House row
            // stores (int)LocationType.House, and any other number has no entry here.
            Enums = new Dictionary<int, string>
            {
                { (int)LocationType.House, Resources.PropertyStrings.LocationPropertyDisplay_House },
                { (int)LocationType.Section, Resources.PropertyStrings.LocationPropertyDisplay_Section },
                { (int)LocationType.Pen, Resources.PropertyStrings.LocationPropertyDisplay_Pen }
            };
        }
    }
}
