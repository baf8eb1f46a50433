using Java.Lang;

namespace MILEZO.MOB.UI.Helper
{
    /// <summary>
    ///     An object and class where can hold a (non-Java) c# object and use it as Java object in some case that
    ///     we need a Java object.
    /// </summary>
    public class JavaHolder : Object
    {
        /// <summary>
        ///     Holder object
        /// </summary>
        public readonly object Instance;

        /// <summary>
        ///     Function to initialize a <see cref="JavaHolder"/> instance.
        /// </summary>
        /// <param name="instance"></param>
        /// <remarks>
        ///     Something like a class to act a wrapper or a container
        /// </remarks>
        public JavaHolder(object instance)
        {
            // Wraps any .NET object so it can be passed where a Java.Lang.Object is required. It
            // is read back from Instance.
            Instance = instance;
        }
    }
}
