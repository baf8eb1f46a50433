namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V1
{
    /// <summary>
    /// Version 1 keeps the base liveability rules unchanged.
    /// </summary>
    public class CurveLiveabilityObjectInfoV1 : CurveLiveabilityObjectInfo { }
}
