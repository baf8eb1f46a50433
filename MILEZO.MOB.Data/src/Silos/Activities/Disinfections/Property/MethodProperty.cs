/*
 * Descriptor for a silo disinfection's method text. Its required flag and maximum length come from
 * the shared disinfection object info.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Silo;

namespace MILEZO.MOB.Data.Silos.Activities.Disinfections.Property
{
    public class MethodProperty : BaseTypeStringObjProperty<SiloDisinfection>
    {
        public static readonly string METADATA_ID = "method";

        #region Constructors
        public MethodProperty()
        {
            var objInfo = new SiloDisinfectionObjectInfo();
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.DisinfectionPropertyName_Method,
                ValueType = DataType.String,
                Required = objInfo.Method.Required,
            };
            // A minimum length of 0 sets no lower bound, so only the object info's MaxLength
            // limits the text.
            Min = 0;
            Max = objInfo.Method.MaxLength;
        }
        #endregion Constructors

        /// <summary>
        /// Reads and writes the model's Method field as is.
        /// </summary>
        protected override string InternalValue
        {
            get => Obj.Method;
            set => Obj.Method = value;
        }
    }
}
