/*
 * Presents LightInput.StartTime, stored as whole seconds, as a time-typed TimeSpan property,
 * converting ticks to seconds and back.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.LightInputs.Properties
{
    public class StartTimeProperty : BaseTypeTimeObjProperty<LightInput>
    {
        public static readonly string METADATA_ID = "starttime";

        protected override TimeSpan? InternalValue
        {
            // Seconds are scaled to ticks: 23400 reads as 06:30:00. The getter never yields null.
            get => new TimeSpan(Obj.StartTime * TimeSpan.TicksPerSecond);
            // Fractions of a second are dropped: 01:00:00.5 stores 3600. A null value stores 0.
            set => this.Obj.StartTime = value.HasValue ? (int)(value.Value.Ticks / TimeSpan.TicksPerSecond) : 0;
        }

        public StartTimeProperty()
        {
            this.Init();
        }
        /// <summary>
        /// Same metadata as the parameterless form plus Required; Min and Max in propMeta are not
        /// used.
        /// </summary>
        public StartTimeProperty(NumericPropMetadata propMeta)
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
                DisplayName = ProductionsPropertyStrings.LightInputPropertyName_StartTime,
                ValueType = DataType.Time
            };
        }
    }
}
