/*
 * Base for properties whose string value is a key to a referenced TRefObj record, such as a farm
 * or organization used as an address. Setting Value writes the subclass's InternalValue and then
 * looks up Data again through the manager; Initialize and Refresh do the same lookup, so Data
 * follows the stored key. Subclasses supply the name, address and contact display texts drawn from
 * Data.
 */
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Farms;
using MOB.Common.Data.Helper;
using MOB.Common.Error;
using System;

namespace MILEZO.MOB.Data.Property
{
    public abstract class BaseTypeAddressObjProperty<TObj, TRefObj> : BaseObjProperty<TObj>, ITypeAddressObjProperty
        where TObj:class
        where TRefObj:class, new()
    {
        protected readonly ITypeObjectPropModelManager<TRefObj> mManager;
        protected readonly CountryManager mCountryManager;

        public TRefObj Data { get; protected set; }

        /// <summary>
        /// Reads and writes are ignored while Obj is null, and the getter then returns null.
        /// </summary>
        public sealed override string Value
        {
            get
            {
                if (Obj != null)
                {
                    return InternalValue;
                }

                return null;
            }
            set
            {
                if (Obj != null)
                {
                    InternalValue = value;

                    UpdateData();
                }
            }
        }

        protected abstract string InternalValue { get; set; }

        public abstract bool HasContactName { get; }

        protected BaseTypeAddressObjProperty(ITypeObjectPropModelManager<TRefObj> manager, CountryManager countryManager
            )
        {
            mManager = manager;
            mCountryManager = countryManager;
        }

        public override void Initialize()
        {
            UpdateData();
        }

        public override IComparable GetRawValue()
        {
            return GetDisplay();
        }

        /// <summary>
        /// The property itself has no single display text, so GetRawValue sorts on this empty
        /// string.
        /// </summary>
        public override string GetDisplay()
        {
            return string.Empty;
        }

        /// <summary>
        /// A null key clears Data. An empty key gives a fresh TRefObj, so display code has an
        /// object with blank fields. Any other key is looked up through mManager.
        /// </summary>
        protected virtual void UpdateData()
        {
            if (Obj != null)
            {
                if (string.IsNullOrEmpty(InternalValue))
                {
                    if (InternalValue == string.Empty)
                    {
                        Data = new TRefObj();
                    }
                    else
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
        
        #region Obj作为地址时的属性和样式

        public void Refresh()
        {
            UpdateData();
        }

        public abstract string GetNameDisplay();
        public abstract string GetAddress1Display();
        public abstract string GetAddress2Display();

        public abstract string GetContactNameDisplay();
        public abstract string GetContactNumberDisplay();
        public abstract string GetContactEmailDisplay();

        #endregion
    }
}
