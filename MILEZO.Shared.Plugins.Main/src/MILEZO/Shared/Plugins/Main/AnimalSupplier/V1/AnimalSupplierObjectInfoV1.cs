/*
 * Versioned V1 name for the animal supplier metadata, adding no overrides.
 */
namespace MILEZO.Shared.Plugins.Main.AnimalSupplier.V1
{
    public class AnimalSupplierObjectInfoV1: AnimalSupplierObjectInfo
    {
    }
}
