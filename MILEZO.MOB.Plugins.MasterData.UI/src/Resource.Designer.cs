#pragma warning disable 1591

namespace MILEZO.MOB.Plugins.MasterData.UI
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{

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
			public static int ico_animalsupplier = 2131165187;

			// aapt resource value: 0x7F070004
			public static int ico_cleaningsubstance = 2131165188;

			// aapt resource value: 0x7F070005
			public static int ico_component = 2131165189;

			// aapt resource value: 0x7F070006
			public static int ico_disinfectant = 2131165190;

			// aapt resource value: 0x7F070007
			public static int ico_feedsupplier = 2131165191;

			// aapt resource value: 0x7F070008
			public static int ico_feedsupplier_connected = 2131165192;

			// aapt resource value: 0x7F070009
			public static int ico_gas_supplier = 2131165193;

			// aapt resource value: 0x7F07000A
			public static int ico_internet_service = 2131165194;

			// aapt resource value: 0x7F07000B
			public static int ico_medicament = 2131165195;

			// aapt resource value: 0x7F07000C
			public static int ico_oil = 2131165196;

			// aapt resource value: 0x7F07000D
			public static int ico_oil_supplier = 2131165197;

			// aapt resource value: 0x7F07000E
			public static int ico_pesticide = 2131165198;

			// aapt resource value: 0x7F07000F
			public static int ico_power_supplier = 2131165199;

			// aapt resource value: 0x7F070010
			public static int ico_references_birdcatcher = 2131165200;

			// aapt resource value: 0x7F070011
			public static int ico_service_provider = 2131165201;

			// aapt resource value: 0x7F070012
			public static int ico_supplier = 2131165202;

			// aapt resource value: 0x7F070013
			public static int ico_vaccine = 2131165203;

			// aapt resource value: 0x7F070014
			public static int ico_veterinarian = 2131165204;

			// aapt resource value: 0x7F070015
			public static int ico_water_supplier = 2131165205;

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
			public static int drawer_layout = 2131361792;

			// aapt resource value: 0x7F0A0001
			public static int fragment_container = 2131361793;

			// aapt resource value: 0x7F0A0002
			public static int inputdialog_object_row_info = 2131361794;

			// aapt resource value: 0x7F0A0003
			public static int inputdialog_object_row_layout = 2131361795;

			// aapt resource value: 0x7F0A0004
			public static int inputdialog_object_row_tick = 2131361796;

			// aapt resource value: 0x7F0A0005
			public static int left_drawer = 2131361797;

			// aapt resource value: 0x7F0A0006
			public static int masterdata_detail_edit_menu_delete = 2131361798;

			// aapt resource value: 0x7F0A0007
			public static int masterdata_detail_edit_menu_save = 2131361799;

			// aapt resource value: 0x7F0A0008
			public static int masterdata_detail_progressbar = 2131361800;

			// aapt resource value: 0x7F0A0009
			public static int masterdata_detail_recyclerview = 2131361801;

			// aapt resource value: 0x7F0A000A
			public static int masterdata_list_progressbar = 2131361802;

			// aapt resource value: 0x7F0A000B
			public static int masterdata_list_recyclerview = 2131361803;

			// aapt resource value: 0x7F0A000C
			public static int masterdata_list_row_imgleft = 2131361804;

			// aapt resource value: 0x7F0A000D
			public static int masterdata_list_row_imgright = 2131361805;

			// aapt resource value: 0x7F0A000E
			public static int masterdata_list_row_text = 2131361806;

			// aapt resource value: 0x7F0A000F
			public static int masterdata_overview_btn_fabadd = 2131361807;

			// aapt resource value: 0x7F0A0010
			public static int masterdata_overview_menu_edit = 2131361808;

			// aapt resource value: 0x7F0A0011
			public static int masterdata_overview_nodata = 2131361809;

			// aapt resource value: 0x7F0A0012
			public static int masterdata_overview_progressbar = 2131361810;

			// aapt resource value: 0x7F0A0013
			public static int masterdata_overview_recyclerview = 2131361811;

			// aapt resource value: 0x7F0A0014
			public static int masterdata_overview_row_imgleft = 2131361812;

			// aapt resource value: 0x7F0A0015
			public static int masterdata_overview_row_imgright = 2131361813;

			// aapt resource value: 0x7F0A0016
			public static int masterdata_overview_row_text = 2131361814;

			// aapt resource value: 0x7F0A0017
			public static int ObjectInputDialog_Button1 = 2131361815;

			// aapt resource value: 0x7F0A0018
			public static int ObjectInputDialog_Button2 = 2131361816;

			// aapt resource value: 0x7F0A0019
			public static int ObjectInputDialog_Icon = 2131361817;

			// aapt resource value: 0x7F0A001A
			public static int ObjectInputDialog_InputPanel_RecyclerView = 2131361818;

			// aapt resource value: 0x7F0A001B
			public static int ObjectInputDialog_ProgressBar = 2131361819;

			// aapt resource value: 0x7F0A001C
			public static int ObjectInputDialog_Row_AddNew = 2131361820;

			// aapt resource value: 0x7F0A001D
			public static int ObjectInputDialog_Title = 2131361821;

			// aapt resource value: 0x7F0A001E
			public static int right_drawer = 2131361822;

			// aapt resource value: 0x7F0A001F
			public static int termandcondition_webview = 2131361823;

			// aapt resource value: 0x7F0A0020
			public static int toolbar = 2131361824;

			// aapt resource value: 0x7F0A0021
			public static int toolbar_title = 2131361825;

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
			public static int fragment_masterdata_detail = 2131427329;

			// aapt resource value: 0x7F0B0002
			public static int fragment_masterdata_list = 2131427330;

			// aapt resource value: 0x7F0B0003
			public static int fragment_masterdata_list_row = 2131427331;

			// aapt resource value: 0x7F0B0004
			public static int fragment_masterdata_overview = 2131427332;

			// aapt resource value: 0x7F0B0005
			public static int fragment_masterdata_overview_row = 2131427333;

			// aapt resource value: 0x7F0B0006
			public static int fragment_termandcondition = 2131427334;

			// aapt resource value: 0x7F0B0007
			public static int inputdialog_object = 2131427335;

			// aapt resource value: 0x7F0B0008
			public static int inputdialog_object_row = 2131427336;

			// aapt resource value: 0x7F0B0009
			public static int inputdialog_object_row_addnew = 2131427337;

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
			public static int menu_masterdata_detail = 2131492864;

			// aapt resource value: 0x7F0C0001
			public static int menu_masterdata_overview = 2131492865;

			private Menu()
			{
			}
		}
	}
}
#pragma warning restore 1591
