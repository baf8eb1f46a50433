namespace MILEZO.Shared.Plugins.Main.Organization.V1
{
    /// <summary>
    /// Version 1 keeps the base organisation user rules unchanged; override here to diverge.
    /// </summary>
    public class OrganizationUserObjectInfoV1 : OrganizationUserObjectInfo { }
}
