namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V2
{
    /// <summary>
    /// Version 2 keeps the base feed value rules unchanged.
    /// </summary>
    public class CurveFeedValueObjectInfoV2 : CurveFeedValueObjectInfo { }
}
