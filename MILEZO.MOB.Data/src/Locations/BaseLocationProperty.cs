/*
 * Base for properties whose value refers to a Location. It is tied to the "locations" resource and
 * shows the location by its name. It extends the generic typed-object property, so concrete
 * subclasses bind it to a field of TObj.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core;
using MILEZO.Shared.Core.Enums;
using MOB.Common.Error;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Locations
{
    public abstract class BaseLocationProperty<TObj> : global::MILEZO.MOB.Data.Property.BaseTypeObjectObjProperty<TObj, Location>, ILocationProperty where TObj : class
    {
        public override string ResourceId => "locations";
        public ProductionType? ProdType { get; set; }
        /// <summary>
        /// The constructor starts this as an empty list, so callers can add ids without a null
        /// check.
        /// </summary>
        public List<string> FilterIds { get; set; }

        protected BaseLocationProperty(global::MILEZO.MOB.Data.Property.ITypeObjectPropModelManager<Location> manager)
            : base(manager)
        {
            FilterIds = new List<string>();
            // The shared metadata marks the value as an object reference; subclasses can adjust it
            // after this constructor runs.
            Metadata = new global::MILEZO.MOB.Data.Property.ObjMetadata
            {
                DisplayName = PropertyStrings.LocationPropertyDisplay_House,
                ValueType = global::MILEZO.MOB.Data.Property.DataType.Object
            };
        }

        protected override string GetString(Location obj)
        {
            // A missing location is shown as "-" rather than an empty string.
            return obj != null ? obj.Name : "-";
        }
    }
}
