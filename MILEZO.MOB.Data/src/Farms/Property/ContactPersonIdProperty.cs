/*
 * Binds a farm's ContactPersonId to an organization-user property. The base class is given the
 * user model manager, and this constructor only changes the id, name, label and required flag.
 */
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Farm;

namespace MILEZO.MOB.Data.Farms.Property
{
  public class ContactPersonIdProperty : BaseOrganizationUserProperty<Farm>
  {
    public static readonly string METADATA_ID = "contactpersonid";

    protected override string InternalValue
    {
      get { return Obj.ContactPersonId; }
      set { Obj.ContactPersonId = value; }
    }

    public ContactPersonIdProperty(ITypeObjectPropModelManager<OrganizationUser> manager) : base(manager)
    {
      var farmObjectInfo = new FarmObjectInfo();

      // Metadata is edited in place rather than replaced, so every other field the base
      // constructor set up is kept.
      Metadata.Id = METADATA_ID;
      Metadata.Name = METADATA_ID;
      Metadata.DisplayName = PropertyStrings.FarmPropertyName_ContactPerson;
      Metadata.Required = farmObjectInfo.ContactPersonId.Required;

    }
  }
}
