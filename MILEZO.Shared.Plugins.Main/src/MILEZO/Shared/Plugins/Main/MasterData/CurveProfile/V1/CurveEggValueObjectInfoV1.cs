namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V1
{
    /// <summary>
    /// Version 1 keeps the base egg value rules unchanged.
    /// </summary>
    public class CurveEggValueObjectInfoV1 : CurveEggValueObjectInfo { }
}
