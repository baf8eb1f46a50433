using System;
using System.Reflection;
using MOB.Common.SystemUtil;

namespace MOB.Common.DB.Helper
{
    /// <summary>
    /// The assemblies loaded in the current application domain.
    /// </summary>
    public class AppDomainWrapperInstance : IAppDomain
    {
        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }
    }
}
