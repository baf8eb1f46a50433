/*
 * Exposes a weight record's stored source type as a hidden enum property. The static class
 * supplies the id used for both Id and Name. The constructor fills the metadata and the label map,
 * so the property is usable as soon as it is built.
 */
using System;
using System.Collections.Generic;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights.Properties
{
    public static class SourceTypeProperty
    {
        #region Constants

        /// <summary>
        /// Unlike the other ids here, this one is in mixed case.
        /// </summary>
        public static readonly string METADATA_ID = "SourceType";

        #endregion
    }
    public class SourceTypeProperty<TObj>: BaseTypeEnumObjProperty<TObj,SourceType> where TObj: class, IWeight
    {
        #region Properties

        /// <summary>
        /// Kept as a nullable int, so a null source type reaches the base as null rather than as an
        /// enum value.
        /// </summary>
        protected override int? InternalValue
        {
            get { return Obj.SourceType; }
            set { Obj.SourceType = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Takes no caller metadata, so Required is left unset here, unlike the other properties
        /// that copy it.
        /// </summary>
        public SourceTypeProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = SourceTypeProperty.METADATA_ID,
                Name = SourceTypeProperty.METADATA_ID,
                DisplayName = String.Empty,
                ValueType = DataType.Enum,
                Visible = false
            };
            // Only these two values get labels; any other stored value has no entry in this map.
            Enums = new Dictionary<int, string>
            {
                {(int) SourceType.BigFarmNet, ProductionsPropertyStrings.SourceTypePropertyName_BigFarmNet},
                {(int) SourceType.FarmBookPro, ProductionsPropertyStrings.SourceTypePropertyName_FarmBookPro},
            };
        }

        #endregion
    }
}
