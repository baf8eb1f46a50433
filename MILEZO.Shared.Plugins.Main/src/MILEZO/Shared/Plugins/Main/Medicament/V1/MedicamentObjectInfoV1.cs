namespace MILEZO.Shared.Plugins.Main.Medicament.V1
{
    /// <summary>
    /// Version 1 keeps the base medicine rules unchanged.
    /// </summary>
    public class MedicamentObjectInfoV1 : MedicamentObjectInfo { }
}
