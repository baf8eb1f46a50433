using System.Collections.Generic;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Assessment.Web.Answer;

namespace MILEZO.MOB.Data.Assessments.Properties
{
    /// <summary>
    /// Choice list for the flock's gender, stored as the enum's int value.
    /// </summary>
    public class GenderProperty : BaseTypeEnumObjProperty<Assessment, Gender>
    {
        public static readonly string METADATA_ID = "gender";
        protected override int? InternalValue
        {
            get { return Obj.Gender; }
            set { Obj.Gender = value; }
        }

        /// <summary>
        /// The constructor defaults to false, which includes AsHatched.
        /// </summary>
        public GenderProperty(bool isLayerCommercial = false)
        {
            AssessmentObjectInfo metaData = new AssessmentObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.GenderPropertyName_Gender,
                Required = metaData.Gender.Required,
                ValueType = DataType.Enum,
            };

            // Insertion order sets the display order: AsHatched (if present), then male, then
            // female.
            Enums = new Dictionary<int, string>();

            if (!isLayerCommercial)
            {
                // At the moment we don't expect layer commercial to have AsHatched option
                Enums.Add((int)Gender.AsHatched, MasterDataPropertyStrings.GenderPropertyDisplay_AsHatched);
            }

            Enums.Add((int)Gender.Male, MasterDataPropertyStrings.GenderPropertyDisplay_Male);
            Enums.Add((int)Gender.Female, MasterDataPropertyStrings.GenderPropertyDisplay_Female);
        }
    }
}
