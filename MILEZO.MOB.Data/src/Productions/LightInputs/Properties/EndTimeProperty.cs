/*
 * Presents LightInput.EndTime, stored as whole seconds, as a time-typed TimeSpan property,
 * converting in both directions.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.LightInputs.Properties
{
    public class EndTimeProperty : BaseTypeTimeObjProperty<LightInput>
    {
        public static readonly string METADATA_ID = "endtime";

        protected override TimeSpan? InternalValue
        {
            // Seconds are scaled to ticks, so 3600 reads as 01:00:00. The getter never yields
            // null.
            get => new TimeSpan(Obj.EndTime * TimeSpan.TicksPerSecond);
            // Ticks are divided back to whole seconds and fractions are dropped: 06:30:00.9 stores
            // 23400. A null value stores 0.
            set => this.Obj.EndTime = value.HasValue ? (int)(value.Value.Ticks / TimeSpan.TicksPerSecond) : 0;
        }

        public EndTimeProperty()
        {
            this.Init();
        }

        /// <summary>
        /// Same metadata as the parameterless form plus Required; Min and Max in propMeta are not
        /// used.
        /// </summary>
        public EndTimeProperty(NumericPropMetadata propMeta)
        {
            this.Init();
            this.Metadata.Required = propMeta.Required;
        }

        private void Init()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = ProductionsPropertyStrings.LightInputPropertyName_EndTime,
                ValueType = DataType.Time
            };
        }
    }
}
