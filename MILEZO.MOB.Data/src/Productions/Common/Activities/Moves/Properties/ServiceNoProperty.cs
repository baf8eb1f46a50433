/*
 * Exposes a move's service number as a plain string property whose maximum comes from the string
 * metadata's MaxLength.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Moves.Properties
{
    public static class ServiceNoProperty
    {
        public static readonly string METADATA_ID = "serviceno";
    }

    public class ServiceNoProperty<TObj> : BaseTypeStringObjProperty<TObj>
        where TObj : class, IMove
    {
        /// <summary>
        /// The string goes to and from the move's ServiceNo unchanged, null included.
        /// </summary>
        protected override string InternalValue
        {
            get { return Obj.ServiceNo; }
            set { Obj.ServiceNo = value; }
        }

        public ServiceNoProperty(StringPropMetadata propMeta)
        {
            Metadata = new ObjMetadata
            {
                Id = ServiceNoProperty.METADATA_ID,
                Name = ServiceNoProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.MovePropertyName_ServiceNo,
                Required = propMeta.Required,
                ValueType = DataType.String
            };

            // For this string property Max carries the length limit, and unlike the treatment text
            // properties no Min of zero is set here.
            Max = propMeta.MaxLength;
        }
    }
}
