#pragma warning disable 1591

namespace MILEZO.MOB.Plugins.Alarms.UI {


	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {

		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public partial class Drawable
		{

			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			// aapt resource value: 0x7F070000
			public static int ico_menu_alarm = 2131165184;

			private Drawable()
			{
			}
		}

		public partial class Id
		{

			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			// aapt resource value: 0x7F0A0000
			public static int alarmdetail_progressbar = 2131361792;

			// aapt resource value: 0x7F0A0001
			public static int alarmdetail_recyclerview = 2131361793;

			// aapt resource value: 0x7F0A0002
			public static int alarmoverview_noalarm = 2131361794;

			// aapt resource value: 0x7F0A0003
			public static int alarmoverview_progressbar = 2131361795;

			// aapt resource value: 0x7F0A0004
			public static int alarmoverview_recyclerview = 2131361796;

			// aapt resource value: 0x7F0A0005
			public static int alarmoverview_row_text1 = 2131361797;

			// aapt resource value: 0x7F0A0006
			public static int alarmoverview_row_text2 = 2131361798;

			// aapt resource value: 0x7F0A0007
			public static int drawer_layout = 2131361799;

			// aapt resource value: 0x7F0A0008
			public static int fragment_container = 2131361800;

			// aapt resource value: 0x7F0A0009
			public static int left_drawer = 2131361801;

			// aapt resource value: 0x7F0A000A
			public static int left_menu_alarm_righttext = 2131361802;

			// aapt resource value: 0x7F0A000B
			public static int left_menu_icon = 2131361803;

			// aapt resource value: 0x7F0A000C
			public static int left_menu_layout = 2131361804;

			// aapt resource value: 0x7F0A000D
			public static int left_menu_text = 2131361805;

			// aapt resource value: 0x7F0A000E
			public static int right_drawer = 2131361806;

			// aapt resource value: 0x7F0A000F
			public static int toolbar = 2131361807;

			// aapt resource value: 0x7F0A0010
			public static int toolbar_title = 2131361808;

			private Id()
			{
			}
		}

		public partial class Layout
		{

			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			// aapt resource value: 0x7F0B0000
			public static int activity_actionbar_view = 2131427328;

			// aapt resource value: 0x7F0B0001
			public static int fragment_alarmdetail = 2131427329;

			// aapt resource value: 0x7F0B0002
			public static int fragment_alarmoverview = 2131427330;

			// aapt resource value: 0x7F0B0003
			public static int fragment_alarmoverview_row = 2131427331;

			// aapt resource value: 0x7F0B0004
			public static int left_menu_row_alarm = 2131427332;

			private Layout()
			{
			}
		}

	}
}
#pragma warning restore 1591
