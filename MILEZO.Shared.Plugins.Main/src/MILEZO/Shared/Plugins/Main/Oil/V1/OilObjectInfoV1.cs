namespace MILEZO.Shared.Plugins.Main.Oil.V1
{
    /// <summary>
    /// Version 1 keeps the base oil rules; override properties here to diverge.
    /// </summary>
    public class OilObjectInfoV1 : OilObjectInfo { }
}
