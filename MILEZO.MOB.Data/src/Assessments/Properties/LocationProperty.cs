/*
 * Binds an assessment's LocationId to the shared location property, narrowed to one production
 * type.
 */
using MILEZO.MOB.Data.Locations;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Assessment.Web.Answer;

namespace MILEZO.MOB.Data.Assessments.Properties
{
	public class LocationProperty : BaseLocationProperty<Assessment>
    {
        public static readonly string METADATA_ID = "location";

        protected override string InternalValue
        {
            get { return Obj.LocationId; }
            set { Obj.LocationId = value; }
        }

        public LocationProperty(LocationManager manager, ProductionType prodType)
            : base(manager)
        {
            AssessmentObjectInfo metaData = new AssessmentObjectInfo();

            // These lines change the Metadata the base class created rather than replacing it. All
            // other metadata fields keep the base values, so Metadata must already exist at this
            // point.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = metaData.LocationId.Required;

            ProdType = prodType;
        }
    }
}
