/*
 * Binds a user's Culture string to the language property base, which gets Language models from the
 * given manager.
 */
using MILEZO.MOB.Data.Languages;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.User;

namespace MILEZO.MOB.Data.Users.Property
{
    public class CultureProperty : BaseLanguageProperty<User>
    {
        public static readonly string METADATA_ID = "culture";

        protected override string InternalValue { get => Obj.Culture; set => Obj.Culture = value; }

        public CultureProperty(ITypeObjectPropModelManager<Language> manager): base(manager) {
            var objInfo = new UserObjectInfo();
            // Metadata is edited in place rather than replaced, so its display name and value type
            // stay as the base constructor set them. Required comes from the shared
            // UserObjectInfo.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = objInfo.Culture.Required;
        }
    }
}
