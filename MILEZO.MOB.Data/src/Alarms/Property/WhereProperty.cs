/*
 * Shows where an alarm belongs: its location's name when LocationId is set, otherwise its farm's
 * name, looked up through the injected managers. The value is derived on each read and cannot be
 * written.
 */
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Alarms.Property
{
	/// <summary>
	/// メタデータ(Id)
	/// </summary>
	public class WhereProperty : BaseTypeStringObjProperty<AlarmInfo>
	{
		private FarmManager mFarmManager;
		private LocationManager mLocationManager;

        /// <summary>
        /// メタデータ(Id)
        /// </summary>
        public static readonly string METADATA_ID = "where";

		/// <summary>
		/// 値
		/// </summary>
		protected override string InternalValue
		{
			// Each read recomputes the text through GetDisplay; the empty setter drops any
			// assigned value, so Obj is never changed through this property.
			get => GetDisplay();
			set { }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public WhereProperty(FarmManager farmManager, LocationManager locationManager)
		{
            mFarmManager = farmManager;
            mLocationManager = locationManager;
            Metadata = new ObjMetadata
			{
				Id = METADATA_ID,
				Name = METADATA_ID,
				DisplayName = AlarmPropertyStrings.AlarmPropertyName_Where,
				ValueType = DataType.String,
				ReadOnly = true
			};
        }

        public override string GetDisplay()
        {
            var displayText = string.Empty;

            // LocationId takes priority, and FarmId is consulted only when LocationId is null or
            // empty. For example, LocationId "" with a FarmId whose farm is found returns that
            // farm's Name, while a lookup that returns null yields "-".
            if (string.IsNullOrEmpty(Obj.LocationId))
            {
                var farm = mFarmManager.GetData(Obj.FarmId);
                displayText = farm == null ? "-" : farm.Name;
            }
            else
            {
                var location = mLocationManager.GetData(Obj.LocationId);
                displayText = location == null ? "-" : location.Name;
            }

            return displayText;
        }
    }
}
