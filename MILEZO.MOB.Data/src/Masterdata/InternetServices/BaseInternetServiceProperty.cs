/*
 * Base for properties whose value is an InternetService object. It fixes the resource id and sets
 * metadata giving a localized display name and an object value type. It renders the object as its
 * name.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Masterdata.InternetServices
{
    public abstract class BaseInternetServiceProperty<TObj> : BaseTypeObjectObjProperty<TObj, InternetService> where TObj : class
    {
        public override string ResourceId => "masterdata/internetservices";

        protected BaseInternetServiceProperty(ITypeObjectPropModelManager<InternetService> manager) : base(manager)
        {
            Metadata = new ObjMetadata
            {
                DisplayName = MasterDataPropertyStrings.InternetServicePropertyName,
                ValueType = DataType.Object
            };
        }

        protected override string GetString(InternetService obj)
        {
            // A null object displays as a dash instead of throwing; a present object with no name
            // gives null.
            return obj != null ? obj.Name : "-";
        }
    }
}
