/*
 * Descriptor for a silo disinfection's service number, stored as free text. Its required flag and
 * maximum length come from the shared disinfection object info.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Silo;

namespace MILEZO.MOB.Data.Silos.Activities.Disinfections.Property
{
    public class ServiceNoProperty : BaseTypeStringObjProperty<SiloDisinfection>
    {
        public static readonly string METADATA_ID = "serviceno";

        #region Constructors
        public ServiceNoProperty()
        {
            var objInfo = new SiloDisinfectionObjectInfo();
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.DisinfectionPropertyName_ServiceNo,
                ValueType = DataType.String,
                Required = objInfo.ServiceNo.Required,
            };
            // A minimum length of 0 sets no lower bound, so only the object info's MaxLength
            // limits the text.
            Min = 0;
            Max = objInfo.ServiceNo.MaxLength;
        }
        #endregion Constructors

        /// <summary>
        /// Reads and writes the model's ServiceNo field as is.
        /// </summary>
        protected override string InternalValue
        {
            get => Obj.ServiceNo;
            set => Obj.ServiceNo = value;
        }
    }
}
