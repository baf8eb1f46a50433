/*
 * Builds a "start - end" text for a PefOtherInfo from two inner date properties that share its
 * object. Setting Obj hands the same object to both inner properties, and Initialize initializes
 * them as well. Both steps therefore need to run before GetDisplay. InternalValue returns the
 * display text and ignores writes.
 */
using System;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Houses.Core.Resources;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Property.Pef.Other
{
    public class PefDurationProperty : BaseTypeStringObjProperty<PefOtherInfo>
    {
        public static readonly string METADATA_ID = "pefduration";

		/// <summary>
		/// Created in the constructor with the farm time-zone helper, so they exist before Obj can
		/// be assigned.
		/// </summary>
		private PefStartDateProperty mStartProperty;
		private PefEndDateProperty mEndProperty;

		protected override string InternalValue
		{
			get
			{
				return GetDisplay();
			}
			// Writes are discarded because the value is derived from the two dates.
			set
			{
				
			}
		}

		public override PefOtherInfo Obj
		{
			get
			{
				return base.Obj;
			}
			set
			{
				// base.Obj is set first, so the getter returns the new object when it is passed to
				// the inner properties.
				base.Obj = value;

				mStartProperty.Obj = Obj;
				mEndProperty.Obj = Obj;
			}
		}

        /// <summary>
        /// The helper goes only to the two inner date properties; this string property is built
        /// with the base's parameterless constructor.
        /// </summary>
        public PefDurationProperty(FarmTimeZoneHelper farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.String,
            };

			mStartProperty = new PefStartDateProperty(farmTimeZoneHelper);
			mEndProperty = new PefEndDateProperty(farmTimeZoneHelper);
        }

		public override void Initialize()
		{
			base.Initialize();

			mStartProperty.Initialize();
			mEndProperty.Initialize();
		}

        public override string GetDisplay()
        {
			// Both dates must be present. If only the start is set, the result is "-"; if both are
			// set, it is the two date texts joined by " - ".
			if (!mStartProperty.IsEmptyValue() && !mEndProperty.IsEmptyValue())
			{
				return string.Format("{0} - {1}", mStartProperty.GetDisplay(), mEndProperty.GetDisplay());
			}
			else
			{
				return "-";
			}
		}
    }
}
