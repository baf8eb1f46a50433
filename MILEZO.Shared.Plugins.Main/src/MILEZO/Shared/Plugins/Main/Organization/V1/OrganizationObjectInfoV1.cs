namespace MILEZO.Shared.Plugins.Main.Organization.V1
{
    /// <summary>
    /// Version 1 keeps the base organisation rules unchanged; override properties here to diverge.
    /// </summary>
    public class OrganizationObjectInfoV1 : OrganizationObjectInfo { }
}
