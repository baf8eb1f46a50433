/*
 * Binds a move-in's CurveProfileId string to a curve profile choice on top of
 * BaseCurveProfileProperty, adding the production type and one extra rule for what counts as
 * empty.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Enums;
using System;
using MILEZO.MOB.Data.CurveProfiles;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveIns.Properties
{
    public static class CurveProfileProperty
    {
        public static readonly string METADATA_ID = "curveprofile";
    }

    public class CurveProfileProperty<TObj> : BaseCurveProfileProperty<TObj>
      where TObj : class, IMoveIn
    {
        protected override string InternalValue
        {
            get
            {
                return Obj.CurveProfileId;
            }

            set
            {
                Obj.CurveProfileId = value;
            }
        }

        /// <summary>
        /// Adjusts the Metadata the base constructor already built, as the supplier property does,
        /// and stores prodType in ProdType for the base class to use.
        /// </summary>
        public CurveProfileProperty(ITypeObjectPropModelManager<CurveProfile> manager, ObjectPropMetadata propMeta, ProductionType prodType)
          : base(manager)
        {
            Metadata.Category = "delivery";
            Metadata.Id = CurveProfileProperty.METADATA_ID;
            Metadata.Name = CurveProfileProperty.METADATA_ID;
            Metadata.DisplayCategory = ProductionsPropertyStrings.MoveInPropertyCategory_Delivery;
            Metadata.Required = propMeta.Required;
            ProdType = prodType;
        }

        /// <summary>
        /// Counts the empty GUID's text as no selection, so a stored Guid.Empty reads as empty even
        /// though the string is not blank; any other value falls back to the base check.
        /// </summary>
        public override bool IsEmptyValue()
        {
            if (Value == Guid.Empty.ToString())
                return true;

            return base.IsEmptyValue();
        }
    }
}
