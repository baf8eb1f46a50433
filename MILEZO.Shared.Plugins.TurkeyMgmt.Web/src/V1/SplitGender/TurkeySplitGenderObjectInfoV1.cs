/*
 * V1 split-gender metadata, identical to TurkeySplitGenderObjectInfo.
 */
namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.SplitGender
{
    public class TurkeySplitGenderObjectInfoV1 : TurkeySplitGenderObjectInfo
    {
    }
}
