/*
 * Exposes the male dead-bird count of a HousesDailyBatchByTime as a numeric property with
 * precision 0 and no unit.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Landscape.Property
{

    public class MaleDeadBirdProperty : BaseTypeNumericObjProperty<HousesDailyBatchByTime>
    {
        public static readonly string METADATA_ID = "maledeadbirds";

        protected override decimal? InternalValue
        {
            get { return Obj.MaleDeadBirds; }
            set { Obj.MaleDeadBirds = value; }
        }

        public MaleDeadBirdProperty()
        {
            // The display name is the general dead-birds string rather than a male-specific one,
            // so only the id "maledeadbirds" tells this property apart.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.HousesPropertyName_DeadBirds,
                ValueType = DataType.Numeric,
                Precision = 0
            };
        }
    }
}
