/*
 * Base for properties whose value is a Language. It sets shared metadata with the language display
 * name and object value type, points at the languages resource, and shows a language by its
 * NativeName, or a dash when none is set.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Languages
{
    public abstract class BaseLanguageProperty<TObj> : BaseTypeObjectObjProperty<TObj, Language> where TObj : class
    {
        public override string ResourceId => @"languages";

        protected BaseLanguageProperty(ITypeObjectPropModelManager<Language> manager) : base(manager)
        {
            Metadata = new ObjMetadata
                       {
                           DisplayName = PropertyStrings.LanguagePropertyName,
                           ValueType   = DataType.Object
                       };
        }
        
        protected override string GetString(Language obj)
        {
            return obj?.NativeName ?? @"-";
        }
    }
}
