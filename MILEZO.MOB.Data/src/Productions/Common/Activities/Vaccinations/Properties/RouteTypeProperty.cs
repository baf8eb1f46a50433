/*
 * Maps how a vaccine is given, stored on the vaccination as a nullable int, to an enum property
 * over RouteType. The constructor builds metadata with a localized label and a required flag from
 * settings. It then builds a table of nine route values, each paired with its localized display
 * text.
 */
using System;
using System.Collections.Generic;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations.Properties
{
    public static class RouteTypeProperty
    {
        public static readonly string METADATA_ID = "routetype";
    }

    public class RouteTypeProperty<TObj> : BaseTypeEnumObjProperty<TObj, RouteType>
        where TObj : class, IVaccination
    {
        /// <summary>
        /// Values cross as ints: choosing drinking water stores (int)RouteType.DrinkingWater on
        /// Obj.RouteType, and null stays null.
        /// </summary>
        protected override int? InternalValue
        {
            get { return Obj.RouteType; }
            set { Obj.RouteType = value; }
        }

        public RouteTypeProperty(ObjectPropMetadata propMeta)
        {
            Metadata = new ObjMetadata
            {
                Id = RouteTypeProperty.METADATA_ID,
                Name = RouteTypeProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.VaccinationPropertyName_RouteType,
                ValueType = DataType.Enum,
                Required = propMeta.Required
            };

            // Entries are added one by one by the collection initializer, which throws
            // ArgumentException if two RouteType members cast to the same int. A RouteType member
            // left out of this table has no display text here.
            Enums = new Dictionary<int, string>
            {
                { (int)RouteType.DrinkingWater, ProductionsPropertyStrings.VaccinationPropertyDisplay_DrinkingWater },
                { (int)RouteType.Food, ProductionsPropertyStrings.VaccinationPropertyDisplay_Food },
                { (int)RouteType.Spray, ProductionsPropertyStrings.VaccinationPropertyDisplay_Spray },
                { (int)RouteType.Aerosol, ProductionsPropertyStrings.VaccinationPropertyDisplay_Aerosol },
                { (int)RouteType.WingWeb, ProductionsPropertyStrings.VaccinationPropertyDisplay_WingWeb },
                { (int)RouteType.Intraocular, ProductionsPropertyStrings.VaccinationPropertyDisplay_Intraocular },
                { (int)RouteType.NasalDrop, ProductionsPropertyStrings.VaccinationPropertyDisplay_NasalDrop },
                { (int)RouteType.Subcutaneous, ProductionsPropertyStrings.VaccinationPropertyDisplay_Subcutaneous },
                { (int)RouteType.Intramuscular, ProductionsPropertyStrings.VaccinationPropertyDisplay_Intramuscular }
            };
        }
    }
}
