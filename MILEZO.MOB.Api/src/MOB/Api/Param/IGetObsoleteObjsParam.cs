/*
 * Adds an optional obsolete filter to request parameter types.
 */
namespace MILEZO.MOB.Api.Param
{
    public interface IGetObsoleteObjsParam
    {
        bool? IsObsolete { get; set; }
    }
}
