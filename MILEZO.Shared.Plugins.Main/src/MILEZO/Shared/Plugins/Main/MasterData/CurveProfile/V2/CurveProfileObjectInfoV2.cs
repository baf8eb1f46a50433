namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V2
{
    /// <summary>
    /// Version 2 keeps the base curve profile rules unchanged.
    /// </summary>
    public class CurveProfileObjectInfoV2 : CurveProfileObjectInfo { }
}
