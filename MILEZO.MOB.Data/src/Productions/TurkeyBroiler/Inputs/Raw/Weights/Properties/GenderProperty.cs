/*
 * Exposes a turkey weight's gender as an enum-typed daily-input property. The base enum property
 * reads and writes through InternalValue, which maps straight to the weight's integer Gender
 * field. The constructor sets the display metadata and the three selectable labels.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web.V3.Weight;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights.Properties
{
    public class GenderProperty : BaseTypeEnumObjProperty<TurkeyBroilerWeight, Gender>
    {
        /// <summary>
        /// Serves as both the metadata Id and Name.
        /// </summary>
        public static readonly string METADATA_ID = "gender";
        protected override int? InternalValue
        {
            get { return Obj.Gender; }
            set { Obj.Gender = value; }
        }
        public GenderProperty()
        {
            var metadata = new TurkeyWeightObjectInfoV3();

            // The category text is built by formatting the weight property name into the
            // daily-input category template. Required comes from the V3 weight object info.
            Metadata = new ObjMetadata
            {
                Category = "dailyinput",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.WeightPropertyName_Weight),
                DisplayName = ProductionsPropertyStrings.DailyInput_WeightPropertyName_Gender,
                ValueType = DataType.Enum,
                Required = metadata.Gender.Required,
            };

            Enums = new Dictionary<int, string>
            {
                {(int)Gender.AsHatched,ProductionsPropertyStrings.WeightPropertyGender_AsHatched},
                {(int)Gender.Male,ProductionsPropertyStrings.WeightPropertyGender_Male},
                {(int)Gender.Female,ProductionsPropertyStrings.WeightPropertyGender_Female},
            };

        }
    }
}
