/*
 * Moves values between a settings object's properties and key/value table rows, using reflection
 * on the runtime type of Parent, so Initialize must run before any of the members that read it.
 * FillData converts each row's text to the matching property's type, decrypting strings flagged by
 * SettingAttribute, and records the row's Id in Parent.KeyIdMap. GenerateData goes the other way:
 * it turns each attributed property into a text row and reads that Id back from KeyIdMap for the
 * property's name. GetDefault and Compare build rows from attribute defaults, and
 * FillPluginServerData copies values between two settings objects by property name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MOB.Common.DB.Tables;
using MOB.Common.Data.Cipher;
using MOB.Common.Data.Helper;

namespace MOB.Common.DB.Attribute
{
    /// <summary>
    /// Helper functions for DB atrcibute run Time to handle these attribute.
    /// </summary>
    public class SettingAttributeHelper
    {
        /// <summary>
        /// Set only through Initialize; every reflection lookup below that uses ParentType works on
        /// this object's runtime type, not on BaseSetting.
        /// </summary>
        public BaseSetting Parent { get; private set; }

        /// <summary>
        /// Recomputed on each access, so a null Parent, before Initialize, fails with
        /// NullReferenceException wherever this is read.
        /// </summary>
        private Type ParentType { get { return Parent.GetType(); } }

        public void Initialize(BaseSetting parent)
        {
            Parent = parent;
        }

        /// <summary>
        /// Each row's KeyField must name a public property of Parent; the row's Value text is
        /// converted according to that property's type, then assigned.
        /// </summary>
        public void FillData<T>(IEnumerable<T> tableItems) where T : ISettings, IDbTable
        {
            foreach (var keyField in tableItems)
            {
                var property = ParentType.GetRuntimeProperty(keyField.KeyField);
                object propertyValue = null;

                // check if property need decript or not.
                if (property.PropertyType == typeof(string))
                {
                    // A string property without SettingAttribute falls through with propertyValue
                    // still null, and null is what gets assigned below.
                    var customAttribute = property.GetCustomAttributes<SettingAttribute>(true);
                    if (customAttribute.Count() > 0)
                    {
                        if (customAttribute.First().NeedTextEncryption)
                        {
                            propertyValue = keyField.Value.DecryptText();
                        }
                        else 
                        {
                            propertyValue = keyField.Value;
                        }
                    }
                }
                else if (property.PropertyType == typeof(bool))
                {
                    // bool.Parse accepts "True" or "False" in any letter case, which matches the
                    // bool.TrueString and bool.FalseString text that GenerateData writes.
                    propertyValue = bool.Parse(keyField.Value);
                }
                else if (property.PropertyType == typeof(ulong))
                {
                    // The integer parses throw on empty or non-numeric text and on values out of
                    // range, e.g. "-1" for a ulong property raises OverflowException.
                    propertyValue = ulong.Parse(keyField.Value);
                }
                else if (property.PropertyType == typeof(long))
                {
                    propertyValue = long.Parse(keyField.Value);
                }
                else if (property.PropertyType == typeof(uint))
                {
                    propertyValue = uint.Parse(keyField.Value);
                }
                else if (property.PropertyType == typeof(int))
                {
                    propertyValue = int.Parse(keyField.Value);
                }
                else if (property.PropertyType == typeof(DateTime))
                {
                    propertyValue = null;
                    // An empty or null stored value leaves propertyValue null instead of
                    // attempting to parse it.
                    if (!string.IsNullOrEmpty(keyField.Value))
                    {
                        propertyValue = keyField.Value.GetIso8601DateTime();
                    }
                }
                else if (property.PropertyType == typeof(DateTimeOffset))
                {
                    propertyValue = null;
                    if (!string.IsNullOrEmpty(keyField.Value))
                    {
                        propertyValue = keyField.Value.GetIso8601DateTimeOffset();
                    }
                }

                // Any property type not handled above, like an unattributed string, reaches this
                // assignment with propertyValue still null.
                ParentType.GetRuntimeProperties().First(p => p.Name == keyField.KeyField).SetValue(Parent, propertyValue);

                // The row Id kept here is what GenerateData later attaches to the row built for
                // the same key.
                Parent.KeyIdMap[keyField.KeyField] = keyField.Id.Value;
            }
        }

        /// <summary>
        /// T2 must be an enum with a member named like each attributed property, matched ignoring
        /// case, or Enum.Parse throws. The rows built here get no Id.
        /// </summary>
        public IEnumerable<T1> GetDefault<T1, T2>() where T1 : ISettings, IDbTable, new()
        {
            IList<T1> defaultPropertyValues = new List<T1>();
            foreach (var property in ParentType.GetRuntimeProperties())
            {
                var customAttributes = property.GetCustomAttributes<SettingAttribute>(true);
                if (customAttributes.Count() > 0)
                {
                    var attribute = customAttributes.First();
                    var value = attribute.DefaultValue;
                    // check if Default Value need encript or not
                    if (attribute.NeedTextEncryption && property.PropertyType == typeof(string))
                    {
                        // Only string defaults are encrypted, mirroring FillData, which decrypts
                        // only string properties; other types keep the attribute's default text as
                        // is.
                        value = value.EncryptText();
                    }

                    // add default database item from attribute
                    defaultPropertyValues.Add(new T1
                                  {
                                      KeyField = property.Name,
                                      Value = value,
                                      UserState = Enum.Parse(typeof(T2), property.Name, true),
                                  });
                }
            }

            return defaultPropertyValues;
        }

        /// <summary>
        /// Rows are matched by KeyField alone, through SettingItemComparer, so differing Values
        /// never make a key count as added or deleted.
        /// </summary>
        public void Compare<T>(IEnumerable<T> tableItems, out IEnumerable<T> addedItems, out IEnumerable<T> deletedItems) where T : ISettings, IDbTable, new()
        {
            // The items hold only KeyField and the attribute's DefaultValue; the query is lazy, so
            // new instances are built each time it is enumerated.
            var tmpItems = ParentType.GetRuntimeProperties().Where(i => i.GetCustomAttributes<SettingAttribute>(true).Count() != 0).Select(i => new T
                                                                                              {
                                                                                                  KeyField = i.Name,
                                                                                                  Value = i.GetCustomAttributes<SettingAttribute>(true).First().DefaultValue
                                                                                              });

            // Example: attributed properties A and B with rows B and C give addedItems A and
            // deletedItems C. Both results are deferred Except queries, evaluated only when
            // enumerated.
            addedItems = tmpItems.Except(tableItems, new SettingItemComparer<T>());
            deletedItems = tableItems.Except(tmpItems, new SettingItemComparer<T>());
        }

        /// <summary>
        /// Produces one text row per attributed property, in the formats FillData parses back;
        /// reading KeyIdMap for each name relies on FillData having recorded an Id under that name.
        /// </summary>
        public IEnumerable<T1> GenerateData<T1, T2>() where T1 : ISettings, IDbTable, new()
        {
            var settingItems = new List<T1>();
            foreach (var propertyInfo in ParentType.GetRuntimeProperties())
            {
                var propertyAttributes = propertyInfo.GetCustomAttributes<SettingAttribute>(true);
                if (propertyAttributes.Count() > 0)
                {
                    object actualValue = null;
                    // The current in-memory value is read here; for a non-string value type it is
                    // boxed, which the casts below unbox.
                    var curValue = propertyInfo.GetValue(Parent);
                    if (propertyInfo.PropertyType == typeof(string))
                    {
                        // check if property need decript or not.
                        if (propertyAttributes.Count() > 0)
                        {
                            if (propertyAttributes.First().NeedTextEncryption)
                            {
                                // The plain in-memory text is encrypted before storage, so
                                // FillData's DecryptText restores it on the next load.
                                actualValue = ((string)curValue).EncryptText();
                            }
                            else
                            {
                                actualValue = curValue;
                            }
                        }
                    }
                    else if (propertyInfo.PropertyType == typeof(bool))
                    {
                        // Writes "True" or "False", the form bool.Parse reads back in FillData.
                        actualValue = (bool)curValue ? bool.TrueString : bool.FalseString;
                    }
                    else if (propertyInfo.PropertyType == typeof(long))
                    {
                        actualValue = string.Format("{0}", (long)curValue);
                    }
                    else if (propertyInfo.PropertyType == typeof(ulong))
                    {
                        actualValue = string.Format("{0}", (ulong)curValue);
                    }
                    else if (propertyInfo.PropertyType == typeof(uint))
                    {
                        actualValue = string.Format("{0}", (uint)curValue);
                    }
                    else if (propertyInfo.PropertyType == typeof(int))
                    {
                        actualValue = string.Format("{0}", (int)curValue);
                    }
                    else if (propertyInfo.PropertyType == typeof(DateTime))
                    {
                        // Pairs with GetIso8601DateTime in FillData, so a saved date loads back
                        // through the same ISO 8601 form.
                        actualValue = ((DateTime) curValue).GetIso8601String();
                    }
                    else if (propertyInfo.PropertyType == typeof(DateTimeOffset))
                    {
                        actualValue = ((DateTimeOffset)curValue).GetIso8601String();
                    }
                    else
                    {
                        // Types without a case here are stored as empty text.
                        actualValue = string.Empty;
                    }
                    // initialize the database item, when the row added, then the AUTO INCREMENT is available for this row
                    settingItems.Add(new T1
                    {
                        KeyField = propertyInfo.Name,
                        Value = (string)actualValue,
                        UserState = Enum.Parse(typeof(T2), propertyInfo.Name, true),
                        Id = Parent.KeyIdMap[propertyInfo.Name]
                    });
                }
            }

            return settingItems;
        }

        public class SettingItemComparer<T> : IEqualityComparer<T> where T : ISettings, IDbTable
        {
            public bool Equals(T c1, T c2)
            {
                return c1.KeyField == c2.KeyField;
            }

            public int GetHashCode(T c)
            {
                // A constant hash puts every item in the same bucket, so matching rests entirely
                // on Equals comparing KeyField.
                return 0;
            }
        }
        
        //从一个插件的Setting拷贝数据到另一个插件的Setting，本处
        //Suppress，因为toSetting不知道真实类型, 并且此函数有调用抑制的必要
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
          "Performance", 
          "CA1822: Mark members as static",
          Justification = "Not need to be static.")]
        public void FillPluginServerData<T1, T2>(T1 fromSetting, T2 toSetting, Type mType)
        {
            // Properties are listed from the source's runtime type but looked up by name on mType;
            // a name mType lacks yields a null pi and is skipped.
            foreach (var property in fromSetting.GetType().GetRuntimeProperties())
            {
                var pi = mType.GetRuntimeProperty(property.Name);
                FillPluginServerSingleData(fromSetting, toSetting, pi, property.Name);
            }
        }

        //从一个插件的Setting拷贝数据到另一个插件的Setting，
        //本处Suppress，因为toSetting不知道真实类型, 并且此
        //函数有调用抑制的必要
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
          "Performance", 
          "CA1822: Mark members as static", 
          Justification = "Not need to be static.")]
        public void FillPluginServerSingleData<T1, T2>(T1 fromSetting, T2 toSetting, PropertyInfo pi, string propertyName)
        {
            // With a null pi nothing is written to the target for this name.
            if (pi != null)
            {
                object actualValue = null;
                if (pi.PropertyType == typeof(string))
                {
                    // check if property need decript or not.
                    var customAttribute = pi.GetCustomAttributes<SettingAttribute>(true);
                    // A string property on mType without SettingAttribute leaves actualValue null,
                    // so null is written to the target.
                    if (customAttribute.Count() > 0)
                    {
                        // Both branches copy the source value unchanged; the encryption flag does
                        // not change what is copied between the two in-memory settings.
                        if (customAttribute.First().NeedTextEncryption)
                        {
                            var curValue = fromSetting.GetType().GetRuntimeProperty(propertyName).GetValue(fromSetting);
                            actualValue = curValue;
                        }
                        else
                        {
                            var curValue = fromSetting.GetType().GetRuntimeProperty(propertyName).GetValue(fromSetting);
                            actualValue = curValue;
                        }
                    }
                }
                else if (pi.PropertyType == typeof(bool))
                {
                    // Each value is round-tripped through ToString and the target type's Parse, so
                    // the source value must be non-null and its text valid for the target type,
                    // e.g. an int 5 copied into a long target becomes 5L.
                    actualValue = bool.Parse(fromSetting.GetType().GetRuntimeProperty(propertyName).GetValue(fromSetting).ToString());
                }
                else if (pi.PropertyType == typeof(ulong))
                {
                    actualValue = ulong.Parse(fromSetting.GetType().GetRuntimeProperty(propertyName).GetValue(fromSetting).ToString());
                }
                else if (pi.PropertyType == typeof(long))
                {
                    actualValue = long.Parse(fromSetting.GetType().GetRuntimeProperty(propertyName).GetValue(fromSetting).ToString());
                }
                else if (pi.PropertyType == typeof(uint))
                {
                    actualValue = uint.Parse(fromSetting.GetType().GetRuntimeProperty(propertyName).GetValue(fromSetting).ToString());
                }
                else if (pi.PropertyType == typeof(int))
                {
                    actualValue = int.Parse(fromSetting.GetType().GetRuntimeProperty(propertyName).GetValue(fromSetting).ToString());
                }
                else if (pi.PropertyType == typeof(DateTime))
                {
                    actualValue = null;
                    // The source value's ToString text must be in a form GetIso8601DateTime reads;
                    // empty text leaves the target assigned null.
                    if (!String.IsNullOrEmpty(fromSetting.GetType().GetRuntimeProperty(propertyName).GetValue(fromSetting).ToString()))
                    {
                        actualValue = fromSetting.GetType().GetRuntimeProperty(propertyName).GetValue(fromSetting).ToString().GetIso8601DateTime();
                    }
                }
                else if (pi.PropertyType == typeof(DateTimeOffset))
                {
                    actualValue = null;
                    if (!String.IsNullOrEmpty(fromSetting.GetType().GetRuntimeProperty(propertyName).GetValue(fromSetting).ToString()))
                    {
                        actualValue = fromSetting.GetType().GetRuntimeProperty(propertyName).GetValue(fromSetting).ToString().GetIso8601DateTimeOffset();
                    }
                }

                // The target property is found by name on toSetting's own runtime type; First
                // throws InvalidOperationException if that type has no property with this name.
                toSetting.GetType().GetRuntimeProperties().First(p => p.Name == propertyName).SetValue(toSetting, actualValue);
            }
        }
    }
}
