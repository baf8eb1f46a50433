namespace MILEZO.Shared.Plugins.Main.OilSupplier.V1
{
    /// <summary>
    /// Version 1 keeps the base oil supplier rules; override properties here to diverge.
    /// </summary>
    public class OilSupplierObjectInfoV1 : OilSupplierObjectInfo { }
}
