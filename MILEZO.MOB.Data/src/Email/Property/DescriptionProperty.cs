/*
 * Binds the support email's Description to a multi-line string property whose required flag and
 * maximum length come from EmailObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Email;

namespace MILEZO.MOB.Data.Email.Property
{
    public class DescriptionProperty : BaseTypeStringObjProperty<EmailData>
    {
        public static readonly string METADATA_ID = "description";

        protected override string InternalValue
        {
            get => Obj.Description;
            set => Obj.Description = value;
        }

        public DescriptionProperty()
        {
            var info = new EmailObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.EmailPropertyName_Description,
                ValueType = DataType.String,
                Required = info.Description.Required,
                MultiLine = true
            };
            // Minimum of zero; the maximum comes from EmailObjectInfo's MaxLength, so the local
            // limit matches that rule.
            Min = 0;
            Max = info.Description.MaxLength;
        }
    }
}
