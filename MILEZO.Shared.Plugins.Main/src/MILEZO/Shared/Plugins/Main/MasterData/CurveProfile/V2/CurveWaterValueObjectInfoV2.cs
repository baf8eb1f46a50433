namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V2
{
    /// <summary>
    /// Version 2 keeps the base water value rules unchanged.
    /// </summary>
    public class CurveWaterValueObjectInfoV2 : CurveWaterValueObjectInfo { }
}
