/*
 * Exposes a batch record's BatchName as a string property whose metadata marks it read-only.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Landscape.Property
{
    public class BatchNameProperty : BaseTypeStringObjProperty<HousesDailyBatchByTime>
    {
        public static readonly string METADATA_ID = "batchname";

        protected override string InternalValue
        {
            get
            {
                return Obj.BatchName;
            }
            set
            {
                Obj.BatchName = value;
            }
        }

        public BatchNameProperty()
        {
            // ReadOnly only marks the metadata; the setter above still writes BatchName, so any
            // editing limit depends on whatever reads this metadata.
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.HousesPropertyName_BatchName,
                ValueType = DataType.String,
                ReadOnly = true,
            };
        }
    }
}
