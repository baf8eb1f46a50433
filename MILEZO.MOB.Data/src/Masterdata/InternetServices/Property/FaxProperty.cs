/*
 * Exposes an internet service's Fax field as a string property with a localized label. Its
 * required flag and maximum length come from InternetServiceObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.InternetService;
using MOB.Common.Error;

namespace MILEZO.MOB.Data.Masterdata.InternetServices.Property
{
    public class FaxProperty : BaseTypeStringObjProperty<InternetService>
    {
        /// <summary>
        /// Serves as the metadata's Id and Name alike.
        /// </summary>
        public static readonly string METADATA_ID = "fax";

        #region Property overrides
        protected override string InternalValue
        {
            get => Obj.Fax;
            set => Obj.Fax = value;
        }
        #endregion Property overrides

        public FaxProperty() : base()
        {
            var internetServiceObjInfo = new InternetServiceObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.InternetServicePropertyName_Fax,
                ValueType = DataType.String,
                Required = internetServiceObjInfo.Fax.Required
            };
            Min = 0;
            // The lower length bound is 0 and the upper bound is the fax MaxLength from the object
            // info built in this constructor.
            Max = internetServiceObjInfo.Fax.MaxLength;
        }
    }
}
