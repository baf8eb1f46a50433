/*
 * Presents a move-in's Gender integer as an enum choice in the delivery category, mapping the
 * stored numbers to localized labels.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveIns.Properties
{
    public static class GenderProperty
    {
        public static readonly string METADATA_ID = "gender";
    }

    public class GenderProperty<TObj> : BaseTypeEnumObjProperty<TObj, Gender>
      where TObj : class, IMoveIn
    {
        /// <summary>
        /// The value is the raw nullable integer on the move-in; null means no gender is set, and
        /// the number is not checked against the Enums keys here.
        /// </summary>
        protected override int? InternalValue
        {
            get
            {
                return Obj.Gender;
            }

            set
            {
                Obj.Gender = value;
            }
        }
        public GenderProperty(ObjectPropMetadata propMeta)
        {
            Metadata = new ObjMetadata
            {
                Category = "delivery",
                Id = GenderProperty.METADATA_ID,
                Name = GenderProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.MoveInPropertyCategory_Delivery,
                DisplayName = MasterDataPropertyStrings.GenderPropertyName_Gender,
                Required = propMeta.Required,
                ValueType = DataType.Enum
            };

            // Keys are the stored integers: 0 shows the as-hatched label, 1 male and 2 female, so
            // a move-in with Gender 2 displays the female text.
            Enums = new System.Collections.Generic.Dictionary<int, string>
            {
                { 0, MasterDataPropertyStrings.GenderPropertyDisplay_AsHatched },
                { 1, MasterDataPropertyStrings.GenderPropertyDisplay_Male },
                { 2, MasterDataPropertyStrings.GenderPropertyDisplay_Female }
            };
        }
    }
}
