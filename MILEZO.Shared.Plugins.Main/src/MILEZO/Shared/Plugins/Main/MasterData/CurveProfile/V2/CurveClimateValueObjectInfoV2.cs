namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V2
{
    /// <summary>
    /// Version 2 keeps the base climate value rules unchanged.
    /// </summary>
    public class CurveClimateValueObjectInfoV2 : CurveClimateValueObjectInfo { }
}
