/*
 * Offers a treatment's route of administration as an enum choice, storing the route as a nullable
 * int on the treatment and mapping each allowed RouteType value to its display string.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Metadata;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Treatments.Properties
{
    public static class RouteTypeProperty
    {
        public static readonly string METADATA_ID = "routetype";
    }

    public class RouteTypeProperty<TObj> : BaseTypeEnumObjProperty<TObj, RouteType>
        where TObj : class, ITreatment
    {
        protected override int? InternalValue
        {
            // The int held here is the RouteType value cast to int, matching the keys of Enums.
            get { return Obj.RouteType; }
            set { Obj.RouteType = value; }
        }

        public RouteTypeProperty(ObjectPropMetadata propMeta)
        {
            Metadata = new ObjMetadata()
            {
                Id = RouteTypeProperty.METADATA_ID,
                Name = RouteTypeProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.TreatmentPropertyName_RouteType,
                ValueType = DataType.Enum,
                Required = propMeta.Required
            };

            // Nine routes are offered, keyed by their int values: drinking water, food, spray and
            // aerosol, then wing web, intraocular, nasal drop, subcutaneous and intramuscular. A
            // RouteType member missing from this list has no entry in Enums, so adding a route
            // means adding a line here with its resource string.
            Enums = new Dictionary<int, string>
            {
                { (int)RouteType.DrinkingWater, ProductionsPropertyStrings.TreatmentPropertyDisplay_DrinkingWater },
		        { (int)RouteType.Food, ProductionsPropertyStrings.TreatmentPropertyDisplay_Food },
		        { (int)RouteType.Spray, ProductionsPropertyStrings.TreatmentPropertyDisplay_Spray },
		        { (int)RouteType.Aerosol, ProductionsPropertyStrings.TreatmentPropertyDisplay_Aerosol },
		        { (int)RouteType.WingWeb, ProductionsPropertyStrings.TreatmentPropertyDisplay_WingWeb },
		        { (int)RouteType.Intraocular, ProductionsPropertyStrings.TreatmentPropertyDisplay_Intraocular },
		        { (int)RouteType.NasalDrop, ProductionsPropertyStrings.TreatmentPropertyDisplay_NasalDrop },
		        { (int)RouteType.Subcutaneous, ProductionsPropertyStrings.TreatmentPropertyDisplay_Subcutaneous },
		        { (int)RouteType.Intramuscular, ProductionsPropertyStrings.TreatmentPropertyDisplay_Intramuscular }
            };
        }
    }
}
