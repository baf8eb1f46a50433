/*
 * Exposes a Language's NativeName as a string property under the metadata id "language_display".
 * LanguageManager.GetPropertyList returns it together with IdProperty, and writes through
 * InternalValue change the bound Language's NativeName.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Languages.Property
{
    public class NativeNameProperty : BaseTypeStringObjProperty<Language>
    {
        public static readonly string METADATA_ID = @"language_display";
        protected override string InternalValue { get => Obj.NativeName; set => Obj.NativeName = value; }

        public NativeNameProperty()
        {
            Metadata = new ObjMetadata
                       {
                           Id          = METADATA_ID,
                           Name        = METADATA_ID,
                           DisplayName = PropertyStrings.LanguagePropertyName_NativeName,
                           ValueType   = DataType.String
                       };
        }
    }
}
