/*
 * Versioned V1 name for the animal catcher metadata, inheriting every property unchanged.
 */
namespace MILEZO.Shared.Plugins.Main.AnimalCatcher.V1
{
    public class AnimalCatcherObjectInfoV1: AnimalCatcherObjectInfo
    {
    }
}
