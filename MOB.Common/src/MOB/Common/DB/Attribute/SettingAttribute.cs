using System;

namespace MOB.Common.DB.Attribute
{
    /// <summary>
    /// A custom attribute that can be applied to properties of classes derived from <see cref="BaseSetting" />
    /// for storage of user and device settings on a mobile device.
    /// </summary>
    /// <remarks>
    /// <para>This attribute allows for implicit instance initialization of properties tagged
    /// with this attribute to factory defaults on first run, and on subsequent runs from persisted
    /// storage.</para>
    /// <para>This reduces YANS (Yet Another Silly Setting) syndrome, since one does not explicitly
    /// have to hard code defaults into the constructor of the <see cref="BaseSetting" />. Also this will
    /// reduce maintenance for adding more settings, since case statements to identify
    /// properties only need to be written using a means that is faster to type.</para>
    /// </remarks>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class SettingAttribute : System.Attribute
    {
        #region Constructor

        /// <summary>
        /// Can target any element and be applied more than once.
        /// </summary>
        public SettingAttribute()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Null unless set where the attribute is applied. It is text, matching the string Value
        /// column of setting rows.
        /// </summary>
        public string DefaultValue
        {
            get;
            set;
        }

        public bool NeedTextEncryption
        {
            get;
            set;
        }

        #endregion
    }
}
