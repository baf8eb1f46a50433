/*
 * Holds a reference to another object through a string key stored on the wrapped object, and keeps
 * Data, the resolved object, in step with that key. Setting Value stores the key and resolves Data
 * again, and Initialize resolves it from whatever key is already stored. The injected manager
 * resolves non-empty keys, an empty key gives a fresh TRefObj, and a null key gives null Data.
 * Subclasses supply the key storage, ResourceId and the text shown for Data.
 */
using MILEZO.MOB.Data.Error;
using MILEZO.MOB.Data.Resources;
using MOB.Common.Error;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Property
{
    public abstract class BaseTypeObjectObjProperty<TObj, TRefObj> : BaseObjProperty<TObj>, ITypeObjectObjProperty
        where TObj : class
        where TRefObj : class, new()
    {
        #region Declaration

        /// <summary>
        /// Turns a stored key into the referenced object.
        /// </summary>
        protected readonly ITypeObjectPropModelManager<TRefObj> mManager;

        #endregion

        #region Properties

        public TRefObj Data { get; protected set; }
        public abstract string ResourceId { get; }
        protected abstract string InternalValue { get; set; }
        public sealed override string Value
        {
            get
            {
                if (Obj != null)
                    return InternalValue;
                return null;
            }
            set
            {
                if (Obj != null)
                {
                    InternalValue = value;
                    // Data is refreshed right after the key changes, so the two agree after each
                    // write made while Obj is set.
                    UpdateData();
                }
            }
        }
        /// <summary>
        /// Free-form extra values, empty on construction.
        /// </summary>
        public Dictionary<string, object> Extras { get; set; }

        #endregion

        protected BaseTypeObjectObjProperty(ITypeObjectPropModelManager<TRefObj> manager)
        {
            mManager = manager;
            Extras = new Dictionary<string, object>();
        }

        #region Methods

        public override void Initialize()
        {
            // Data is otherwise refreshed only by the Value setter, so this must run before
            // GetDisplay reads Data for a key that was already stored.
            UpdateData();
        }

        protected abstract string GetString(TRefObj obj);

        public override string GetDisplay()
        {
            if (!this.IsEmptyValue())
                return GetString(Data);
            return "-";
        }

        public override IComparable GetRawValue()
        {
            return Value;
        }

        public override bool IsEmptyValue()
        {
            return string.IsNullOrEmpty(Value);
        }

        protected virtual void UpdateData()
        {
            // With no Obj, Data is left as it was.
            if (Obj != null)
            {
                if (string.IsNullOrEmpty(InternalValue))
                {
                    // Empty and null are told apart: empty gives a new blank object, while null
                    // means there is no referenced object.
                    if (InternalValue == string.Empty) //create new instance if empty value
                    {
                        Data = new TRefObj();
                    }
                    else //null value
                    {
                        Data = null;
                    }
                }
                else
                {
                    Data = mManager.GetData(InternalValue);
                }
            }
        }

        #endregion
    }
}
