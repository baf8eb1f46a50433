namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V2
{
    /// <summary>
    /// Version 2 keeps the base feed rules unchanged.
    /// </summary>
    public class CurveFeedObjectInfoV2 : CurveFeedObjectInfo { }
}
