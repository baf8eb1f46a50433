namespace MILEZO.MOB.UI.Helper
{
    /// <summary>
    /// Passes .NET objects where a Java.Lang.Object is required (adapter items) and takes them
    /// back: a Java object stays as it is, any other object travels in a <see cref="JavaHolder"/>.
    /// </summary>
    public static class JavaTypeConverter
    {
        public static Java.Lang.Object ToJavaObject(object instance)
        {
            if (instance == null)
            {
                return null;
            }
            return instance as Java.Lang.Object ?? new JavaHolder(instance);
        }

        public static T ToNetObject<T>(Java.Lang.Object instance)
        {
            JavaHolder holder = instance as JavaHolder;
            if (holder != null)
            {
                return (T)holder.Instance;
            }
            return (T)(object)instance;
        }
    }
}
