/*
 * String property for a cleaning substance's description; its required flag and maximum length
 * come from the shared CleaningSubstanceObjectInfo definition.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.CleaningSubstance;

namespace MILEZO.MOB.Data.Masterdata.CleaningSubstances.Property
{
    public class DescriptionProperty : BaseTypeStringObjProperty<CleaningSubstance>
    {
        public static readonly string METADATA_ID = "description";

        #region Properties
        protected override string InternalValue
        {
            get
            {
                return Obj.Description;
            }

            set
            {
                Obj.Description = value;
            }
        }
        #endregion

        public DescriptionProperty()
        {
            // A fresh object info is created for each property instance only to read the
            // description rules.
            var objInfo = new CleaningSubstanceObjectInfo();
            this.Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.CleaningSubstancePropertyName_Description,
                ValueType = DataType.String,
                Required = objInfo.Description.Required
            };

            // Min and Max bound the description, and Max is taken from the shared MaxLength, so
            // the limit is defined in one place and changing it there changes it here.
            this.Min = 0;
            this.Max = objInfo.Description.MaxLength;
        }

    }
}
