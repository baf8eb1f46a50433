/*
 * Base class for properties whose value is a curve profile. It fixes the resource key used to look
 * profiles up and marks the value as an object in the metadata. It shows a profile by its name,
 * and ProdType holds an optional production type next to the value.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data.CurveProfiles
{
    public abstract class BaseCurveProfileProperty<TObj> : BaseTypeObjectObjProperty<TObj, CurveProfile>, ICurveProfileProperty
        where TObj : class
    {
        public override string ResourceId
        {
            get
            {
                return "curveprofiles";
            }
        }

        public ProductionType? ProdType
        {
            get;
            set;
        }

        protected BaseCurveProfileProperty(ITypeObjectPropModelManager<CurveProfile> manager)
            : base(manager)
        {
            this.Metadata = new ObjMetadata()
            {
                DisplayName = MasterDataPropertyStrings.CurveProfilePropertyName,
                ValueType = DataType.Object
            };
        }

        protected override string GetString(CurveProfile obj)
        {
            // A missing profile shows as a dash, so the display never ends up blank.
            return obj != null ? obj.Name : "-";
        }
    }
}
