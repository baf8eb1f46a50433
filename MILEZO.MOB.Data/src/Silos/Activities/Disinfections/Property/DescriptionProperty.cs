/*
 * Descriptor for a silo disinfection's free-text description. Its required flag and maximum length
 * come from the shared disinfection object info.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Silo;

namespace MILEZO.MOB.Data.Silos.Activities.Disinfections.Property
{
    public class DescriptionProperty : BaseTypeStringObjProperty<SiloDisinfection>
    {
        public static readonly string METADATA_ID = "description";

        #region Constructors
        public DescriptionProperty()
        {
            var objInfo = new SiloDisinfectionObjectInfo();
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.DisinfectionPropertyName_Description,
                ValueType = DataType.String,
                Required = objInfo.Description.Required,
            };
            // The minimum length of 0 places no lower bound here; whether an empty value is
            // accepted depends on the Required flag. The upper bound is the object info's
            // MaxLength.
            Min = 0;
            Max = objInfo.Description.MaxLength;
        }
        #endregion Constructors

        /// <summary>
        /// Reads and writes the model's Description with no trimming or conversion.
        /// </summary>
        protected override string InternalValue
        {
            get => Obj.Description;
            set => Obj.Description = value;
        }
    }
}
