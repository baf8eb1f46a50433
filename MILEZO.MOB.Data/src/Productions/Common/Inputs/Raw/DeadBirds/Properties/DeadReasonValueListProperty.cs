/*
 * Exposes a dead-bird record's DeadReasonValueList string as a hidden string property, passing
 * reads and writes straight to the wrapped object.
 */
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{
    public static class DeadReasonValueListProperty
    {
        public static readonly string METADATA_ID = "deadreasonvaluelist";
    }

    public class DeadReasonValueListProperty<TObj> : BaseTypeStringObjProperty<TObj>
        where TObj : class, IDeadBird
    {
        protected override string InternalValue
        {
            get
            {
                return Obj.DeadReasonValueList;
            }
            set
            {
                Obj.DeadReasonValueList = value;
            }
        }

        public DeadReasonValueListProperty()
        {
            // The metadata carries only an id, a name, a value type and visibility. No category or
            // display names are set, and there is no property-list constructor.
            Metadata = new ObjMetadata
            {
                Id = DeadReasonValueListProperty.METADATA_ID,
                Name = DeadReasonValueListProperty.METADATA_ID,
                ValueType = DataType.String,
                Visible = false,
            };
        }
    }
}
