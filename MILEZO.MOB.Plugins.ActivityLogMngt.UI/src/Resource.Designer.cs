#pragma warning disable 1591

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI {
	
	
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
			public static int app_textview_selector_orange = 2131165184;

			// aapt resource value: 0x7F070001
			public static int app_textview_selector_textblack = 2131165185;

			// aapt resource value: 0x7F070002
			public static int app_vertical_divider = 2131165186;

			// aapt resource value: 0x7F070003
			public static int ico_list_broiler = 2131165187;

			// aapt resource value: 0x7F070004
			public static int ico_list_farm = 2131165188;

			// aapt resource value: 0x7F070005
			public static int ico_list_location = 2131165189;

			// aapt resource value: 0x7F070006
			public static int ico_list_silo = 2131165190;

			// aapt resource value: 0x7F070007
			public static int ico_menu_activity_log = 2131165191;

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
			public static int activitylog_overview_menu_filter = 2131361792;

			// aapt resource value: 0x7F0A0001
			public static int activitylogoverview_addactivity = 2131361793;

			// aapt resource value: 0x7F0A0002
			public static int activitylogoverview_filtermode = 2131361794;

			// aapt resource value: 0x7F0A0003
			public static int activitylogoverview_noactivity = 2131361795;

			// aapt resource value: 0x7F0A0004
			public static int activitylogoverview_progressbar = 2131361796;

			// aapt resource value: 0x7F0A0005
			public static int activitylogoverview_recyclerview = 2131361797;

			// aapt resource value: 0x7F0A0006
			public static int activitylogoverview_row_imgleft = 2131361798;

			// aapt resource value: 0x7F0A0007
			public static int activitylogoverview_row_imgright = 2131361799;

			// aapt resource value: 0x7F0A0008
			public static int activitylogoverview_row_layout = 2131361800;

			// aapt resource value: 0x7F0A0009
			public static int activitylogoverview_row_text1 = 2131361801;

			// aapt resource value: 0x7F0A000A
			public static int activitylogoverview_row_text2 = 2131361802;

			// aapt resource value: 0x7F0A000B
			public static int activitylogselectactivity_progressbar = 2131361803;

			// aapt resource value: 0x7F0A000C
			public static int activitylogselectactivity_recyclerview = 2131361804;

			// aapt resource value: 0x7F0A000D
			public static int activitylogselectactivity_row_imgright = 2131361805;

			// aapt resource value: 0x7F0A000E
			public static int activitylogselectactivity_row_layout = 2131361806;

			// aapt resource value: 0x7F0A000F
			public static int activitylogselectactivity_row_text1 = 2131361807;

			// aapt resource value: 0x7F0A0010
			public static int activitylogselectcategory_progressbar = 2131361808;

			// aapt resource value: 0x7F0A0011
			public static int activitylogselectcategory_recyclerview = 2131361809;

			// aapt resource value: 0x7F0A0012
			public static int activitylogselectcategory_row_imgleft = 2131361810;

			// aapt resource value: 0x7F0A0013
			public static int activitylogselectcategory_row_imgright = 2131361811;

			// aapt resource value: 0x7F0A0014
			public static int activitylogselectcategory_row_layout = 2131361812;

			// aapt resource value: 0x7F0A0015
			public static int activitylogselectcategory_row_text1 = 2131361813;

			// aapt resource value: 0x7F0A0016
			public static int drawer_layout = 2131361814;

			// aapt resource value: 0x7F0A0017
			public static int farm_activity_menu_delete = 2131361815;

			// aapt resource value: 0x7F0A0018
			public static int farm_activity_menu_save = 2131361816;

			// aapt resource value: 0x7F0A0019
			public static int farm_activity_progressbar = 2131361817;

			// aapt resource value: 0x7F0A001A
			public static int farm_activity_recyclerview = 2131361818;

			// aapt resource value: 0x7F0A001B
			public static int filterselection_row_info = 2131361819;

			// aapt resource value: 0x7F0A001C
			public static int filterselection_row_tick = 2131361820;

			// aapt resource value: 0x7F0A001D
			public static int FilterSelectionDialog_Button1 = 2131361821;

			// aapt resource value: 0x7F0A001E
			public static int FilterSelectionDialog_Button2 = 2131361822;

			// aapt resource value: 0x7F0A001F
			public static int FilterSelectionDialog_Icon = 2131361823;

			// aapt resource value: 0x7F0A0020
			public static int FilterSelectionDialog_InputPanel_RecyclerView = 2131361824;

			// aapt resource value: 0x7F0A0021
			public static int FilterSelectionDialog_ProgressBar = 2131361825;

			// aapt resource value: 0x7F0A0022
			public static int FilterSelectionDialog_Title = 2131361826;

			// aapt resource value: 0x7F0A0023
			public static int fragment_container = 2131361827;

			// aapt resource value: 0x7F0A0024
			public static int left_drawer = 2131361828;

			// aapt resource value: 0x7F0A0025
			public static int right_drawer = 2131361829;

			// aapt resource value: 0x7F0A0026
			public static int toolbar = 2131361830;

			// aapt resource value: 0x7F0A0027
			public static int toolbar_title = 2131361831;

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
			public static int fragment_activitylogoverview = 2131427329;

			// aapt resource value: 0x7F0B0002
			public static int fragment_activitylogoverview_row = 2131427330;

			// aapt resource value: 0x7F0B0003
			public static int fragment_activitylogselectactivity = 2131427331;

			// aapt resource value: 0x7F0B0004
			public static int fragment_activitylogselectactivity_row = 2131427332;

			// aapt resource value: 0x7F0B0005
			public static int fragment_activitylogselectcategory = 2131427333;

			// aapt resource value: 0x7F0B0006
			public static int fragment_activitylogselectcategory_row = 2131427334;

			// aapt resource value: 0x7F0B0007
			public static int fragment_farm_activity = 2131427335;

			// aapt resource value: 0x7F0B0008
			public static int inputdialog_filterselection = 2131427336;

			// aapt resource value: 0x7F0B0009
			public static int inputdialog_filterselection_row = 2131427337;

			private Layout()
			{
			}
		}

		public partial class Menu
		{

			static Menu()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			// aapt resource value: 0x7F0C0000
			public static int menu_activitylog_overview = 2131492864;

			// aapt resource value: 0x7F0C0001
			public static int menu_farm_activity_add = 2131492865;

			// aapt resource value: 0x7F0C0002
			public static int menu_farm_activity_edit = 2131492866;

			private Menu()
			{
			}
		}

		public partial class Styleable {
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
