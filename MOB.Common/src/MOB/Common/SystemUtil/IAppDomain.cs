using System.Reflection;
namespace MOB.Common.SystemUtil
{
    /// <summary>
    /// 没有解耦request的代码， 有的时候查 AppDomain 有的时候 AppDomainWrapper
    /// </summary>
    public interface IAppDomain
    {
        /// <summary>
        /// Assembly lookup goes through this interface instead of AppDomain directly.
        /// </summary>
        Assembly[] GetAssemblies();
    }
}
