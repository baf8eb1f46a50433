#pragma warning disable 1591

namespace MILEZO.MOB.Plugins.Productions.UI
{
	public partial class Resource
	{

		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public partial class Color
		{

			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Color()
			{
			}

			// aapt resource value: 0x7F050000
			public static int color007 = 2131034112;

			// aapt resource value: 0x7F050001
			public static int color022 = 2131034113;

			// aapt resource value: 0x7F050002
			public static int color10 = 2131034114;

			// aapt resource value: 0x7F050003
			public static int color15 = 2131034115;

			// aapt resource value: 0x7F050004
			public static int color6 = 2131034116;

			// aapt resource value: 0x7F050005
			public static int graph_border = 2131034117;

			// aapt resource value: 0x7F050006
			public static int graph_line_black = 2131034118;

			// aapt resource value: 0x7F050007
			public static int graph_line_blue = 2131034119;

			// aapt resource value: 0x7F050008
			public static int graph_line_darkgray = 2131034120;

			// aapt resource value: 0x7F050009
			public static int graph_line_orange = 2131034121;

			// aapt resource value: 0x7F05000A
			public static int graph_line_pink = 2131034122;

			// aapt resource value: 0x7F05000B
			public static int graph_line_red = 2131034123;

			// aapt resource value: 0x7F05000C
			public static int imageview_tint_black = 2131034124;

			// aapt resource value: 0x7F05000D
			public static int imageview_tint_gray = 2131034125;

			// aapt resource value: 0x7F05000E
			public static int primary = 2131034126;

			// aapt resource value: 0x7F05000F
			public static int textview_black_disabled = 2131034127;

			// aapt resource value: 0x7F050010
			public static int textview_black_normal = 2131034128;

			// aapt resource value: 0x7F050011
			public static int textview_gray_disabled = 2131034129;

			// aapt resource value: 0x7F050012
			public static int textview_orange_normal = 2131034130;

			// aapt resource value: 0x7F050013
			public static int textview_white_normal = 2131034131;

			// aapt resource value: 0x7F050014
			public static int white_background = 2131034132;
		}

		public partial class Drawable
		{

			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Drawable()
			{
			}

			// aapt resource value: 0x7F070000
			public static int app_textview_selector_orange = 2131165184;

			// aapt resource value: 0x7F070001
			public static int app_textview_selector_textblack = 2131165185;

			// aapt resource value: 0x7F070002
			public static int app_textview_selector_textgray = 2131165186;

			// aapt resource value: 0x7F070003
			public static int app_vertical_divider = 2131165187;

			// aapt resource value: 0x7F070004
			public static int card_dailyinput_divider = 2131165188;

			// aapt resource value: 0x7F070005
			public static int ico_button_add = 2131165189;

			// aapt resource value: 0x7F070006
			public static int ico_button_next = 2131165190;

			// aapt resource value: 0x7F070007
			public static int ico_common_note = 2131165191;

			// aapt resource value: 0x7F070008
			public static int ico_common_note_notification = 2131165192;

			// aapt resource value: 0x7F070009
			public static int ico_common_reminder = 2131165193;

			// aapt resource value: 0x7F07000A
			public static int ico_common_reminder_notification = 2131165194;

			// aapt resource value: 0x7F07000B
			public static int ico_controller = 2131165195;

			// aapt resource value: 0x7F07000C
			public static int ico_menu_campylobacter = 2131165196;

			// aapt resource value: 0x7F07000D
			public static int ico_menu_emptyhouse = 2131165197;

			// aapt resource value: 0x7F07000E
			public static int ico_menu_gritfeeding = 2131165198;

			// aapt resource value: 0x7F07000F
			public static int ico_menu_maintainlitterquality = 2131165199;

			// aapt resource value: 0x7F070010
			public static int ico_menu_move = 2131165200;

			// aapt resource value: 0x7F070011
			public static int ico_menu_movein = 2131165201;

			// aapt resource value: 0x7F070012
			public static int ico_menu_moveout = 2131165202;

			// aapt resource value: 0x7F070013
			public static int ico_menu_production_overview = 2131165203;

			// aapt resource value: 0x7F070014
			public static int ico_menu_split = 2131165204;

			// aapt resource value: 0x7F070015
			public static int ico_menu_treatment = 2131165205;

			// aapt resource value: 0x7F070016
			public static int ico_menu_vaccination = 2131165206;

			// aapt resource value: 0x7F070017
			public static int ico_misc_more = 2131165207;

			// aapt resource value: 0x7F070018
			public static int ico_misc_screen_rotate = 2131165208;
		}

		public partial class Id
		{

			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Id()
			{
			}

			// aapt resource value: 0x7F0A0000
			public static int activity_log_nodata = 2131361792;

			// aapt resource value: 0x7F0A0001
			public static int activity_log_progressbar = 2131361793;

			// aapt resource value: 0x7F0A0002
			public static int activity_log_recyclerview = 2131361794;

			// aapt resource value: 0x7F0A0003
			public static int activity_log_row_detail = 2131361795;

			// aapt resource value: 0x7F0A0004
			public static int activity_log_row_img_info1 = 2131361796;

			// aapt resource value: 0x7F0A0005
			public static int activity_log_row_img_info2 = 2131361797;

			// aapt resource value: 0x7F0A0006
			public static int activity_log_row_imgleft = 2131361798;

			// aapt resource value: 0x7F0A0007
			public static int activity_log_row_imgright = 2131361799;

			// aapt resource value: 0x7F0A0008
			public static int activity_log_row_layout = 2131361800;

			// aapt resource value: 0x7F0A0009
			public static int activity_log_row_layout_info1 = 2131361801;

			// aapt resource value: 0x7F0A000A
			public static int activity_log_row_layout_info2 = 2131361802;

			// aapt resource value: 0x7F0A000B
			public static int activity_log_row_title = 2131361803;

			// aapt resource value: 0x7F0A000C
			public static int activity_log_row_txt_info1 = 2131361804;

			// aapt resource value: 0x7F0A000D
			public static int activity_log_row_txt_info2 = 2131361805;

			// aapt resource value: 0x7F0A000E
			public static int fragment_container = 2131361806;

			// aapt resource value: 0x7F0A000F
			public static int list_header_txt = 2131361807;

			// aapt resource value: 0x7F0A0010
			public static int note_btnback = 2131361808;

			// aapt resource value: 0x7F0A0011
			public static int note_btnnext = 2131361809;

			// aapt resource value: 0x7F0A0012
			public static int note_page_edittext = 2131361810;

			// aapt resource value: 0x7F0A0013
			public static int note_page_imgremove = 2131361811;

			// aapt resource value: 0x7F0A0014
			public static int note_page_txtphotocount = 2131361812;

			// aapt resource value: 0x7F0A0015
			public static int note_page_viewtext = 2131361813;

			// aapt resource value: 0x7F0A0016
			public static int note_progressbar = 2131361814;

			// aapt resource value: 0x7F0A0017
			public static int note_txtpage = 2131361815;

			// aapt resource value: 0x7F0A0018
			public static int note_viewpager = 2131361816;

			// aapt resource value: 0x7F0A0019
			public static int production_activity_add_menu_save = 2131361817;

			// aapt resource value: 0x7F0A001A
			public static int production_activity_edit_menu_delete = 2131361818;

			// aapt resource value: 0x7F0A001B
			public static int production_activity_edit_menu_save = 2131361819;

			// aapt resource value: 0x7F0A001C
			public static int production_activity_progressbar = 2131361820;

			// aapt resource value: 0x7F0A001D
			public static int production_activity_recyclerview = 2131361821;

			// aapt resource value: 0x7F0A001E
			public static int production_dailyinput_add_menu_save = 2131361822;

			// aapt resource value: 0x7F0A001F
			public static int production_dailyinput_crossbutton = 2131361823;

			// aapt resource value: 0x7F0A0020
			public static int production_dailyinput_edit_menu_delete = 2131361824;

			// aapt resource value: 0x7F0A0021
			public static int production_dailyinput_edit_menu_save = 2131361825;

			// aapt resource value: 0x7F0A0022
			public static int production_dailyinput_infolyt = 2131361826;

			// aapt resource value: 0x7F0A0023
			public static int production_dailyinput_plottracker = 2131361827;

			// aapt resource value: 0x7F0A0024
			public static int production_dailyinput_plotview = 2131361828;

			// aapt resource value: 0x7F0A0025
			public static int production_dailyinput_progressbar = 2131361829;

			// aapt resource value: 0x7F0A0026
			public static int production_dailyinput_records_nodata = 2131361830;

			// aapt resource value: 0x7F0A0027
			public static int production_dailyinput_records_progressbar = 2131361831;

			// aapt resource value: 0x7F0A0028
			public static int production_dailyinput_records_recyclerview = 2131361832;

			// aapt resource value: 0x7F0A0029
			public static int production_dailyinput_records_row_detailtxt = 2131361833;

			// aapt resource value: 0x7F0A002A
			public static int production_dailyinput_records_row_imgleft = 2131361834;

			// aapt resource value: 0x7F0A002B
			public static int production_dailyinput_records_row_imgright = 2131361835;

			// aapt resource value: 0x7F0A002C
			public static int production_dailyinput_records_row_maintxt = 2131361836;

			// aapt resource value: 0x7F0A002D
			public static int production_dailyinput_recyclerview = 2131361837;

			// aapt resource value: 0x7F0A002E
			public static int production_dailyinput_resetzoombutton = 2131361838;

			// aapt resource value: 0x7F0A002F
			public static int production_dailyinput_title = 2131361839;

			// aapt resource value: 0x7F0A0030
			public static int production_dailyinput_weight_records_row_righttxt = 2131361840;

			// aapt resource value: 0x7F0A0031
			public static int production_gridview_grid = 2131361841;

			// aapt resource value: 0x7F0A0032
			public static int production_gridview_progressbar = 2131361842;

			// aapt resource value: 0x7F0A0033
			public static int production_note_menu_save = 2131361843;

			// aapt resource value: 0x7F0A0034
			public static int productionoverview_btn_empty = 2131361844;

			// aapt resource value: 0x7F0A0035
			public static int productionoverview_card_btn_movein = 2131361845;

			// aapt resource value: 0x7F0A0036
			public static int productionoverview_card_img_birdnumber1 = 2131361846;

			// aapt resource value: 0x7F0A0037
			public static int productionoverview_card_img_birdnumber2 = 2131361847;

			// aapt resource value: 0x7F0A0038
			public static int productionoverview_card_img_calendar = 2131361848;

			// aapt resource value: 0x7F0A0039
			public static int productionoverview_card_img_note = 2131361849;

			// aapt resource value: 0x7F0A003A
			public static int productionoverview_card_img_productiontype = 2131361850;

			// aapt resource value: 0x7F0A003B
			public static int productionoverview_card_img_reminder = 2131361851;

			// aapt resource value: 0x7F0A003C
			public static int productionoverview_card_layout = 2131361852;

			// aapt resource value: 0x7F0A003D
			public static int productionoverview_card_layout_birdnumber1 = 2131361853;

			// aapt resource value: 0x7F0A003E
			public static int productionoverview_card_layout_birdnumber2 = 2131361854;

			// aapt resource value: 0x7F0A003F
			public static int productionoverview_card_layout_emptyhouse = 2131361855;

			// aapt resource value: 0x7F0A0040
			public static int productionoverview_card_layout_header = 2131361856;

			// aapt resource value: 0x7F0A0041
			public static int productionoverview_card_lbl_batchday = 2131361857;

			// aapt resource value: 0x7F0A0042
			public static int productionoverview_card_lbl_birdnumber1 = 2131361858;

			// aapt resource value: 0x7F0A0043
			public static int productionoverview_card_lbl_birdnumber2 = 2131361859;

			// aapt resource value: 0x7F0A0044
			public static int productionoverview_card_lbl_emptyhousetitle = 2131361860;

			// aapt resource value: 0x7F0A0045
			public static int productionoverview_card_lbl_movein = 2131361861;

			// aapt resource value: 0x7F0A0046
			public static int productionoverview_card_lbl_today = 2131361862;

			// aapt resource value: 0x7F0A0047
			public static int productionoverview_card_recyclerview_dailyinput = 2131361863;

			// aapt resource value: 0x7F0A0048
			public static int productionoverview_dailyinput_row_imageleft = 2131361864;

			// aapt resource value: 0x7F0A0049
			public static int productionoverview_dailyinput_row_imgactual1 = 2131361865;

			// aapt resource value: 0x7F0A004A
			public static int productionoverview_dailyinput_row_imgactual2 = 2131361866;

			// aapt resource value: 0x7F0A004B
			public static int productionoverview_dailyinput_row_imgexpected1 = 2131361867;

			// aapt resource value: 0x7F0A004C
			public static int productionoverview_dailyinput_row_imgexpected2 = 2131361868;

			// aapt resource value: 0x7F0A004D
			public static int productionoverview_dailyinput_row_lblactual1 = 2131361869;

			// aapt resource value: 0x7F0A004E
			public static int productionoverview_dailyinput_row_lblactual2 = 2131361870;

			// aapt resource value: 0x7F0A004F
			public static int productionoverview_dailyinput_row_lblexpected1 = 2131361871;

			// aapt resource value: 0x7F0A0050
			public static int productionoverview_dailyinput_row_lblexpected2 = 2131361872;

			// aapt resource value: 0x7F0A0051
			public static int productionoverview_dailyinput_row_lbltitle = 2131361873;

			// aapt resource value: 0x7F0A0052
			public static int productionoverview_dragdownindicator = 2131361874;

			// aapt resource value: 0x7F0A0053
			public static int productionoverview_dragupindicator = 2131361875;

			// aapt resource value: 0x7F0A0054
			public static int productionoverview_fab_next = 2131361876;

			// aapt resource value: 0x7F0A0055
			public static int productionoverview_fab_prev = 2131361877;

			// aapt resource value: 0x7F0A0056
			public static int productionoverview_layout_empty = 2131361878;

			// aapt resource value: 0x7F0A0057
			public static int productionoverview_lbl_empty = 2131361879;

			// aapt resource value: 0x7F0A0058
			public static int productionoverview_lbl_lightinfo = 2131361880;

			// aapt resource value: 0x7F0A0059
			public static int productionoverview_lbl_locationinfo = 2131361881;

			// aapt resource value: 0x7F0A005A
			public static int productionoverview_location_row_imageleft = 2131361882;

			// aapt resource value: 0x7F0A005B
			public static int productionoverview_location_row_imageright = 2131361883;

			// aapt resource value: 0x7F0A005C
			public static int productionoverview_location_row_info = 2131361884;

			// aapt resource value: 0x7F0A005D
			public static int productionoverview_location_row_type = 2131361885;

			// aapt resource value: 0x7F0A005E
			public static int productionoverview_progressbar = 2131361886;

			// aapt resource value: 0x7F0A005F
			public static int productionoverview_recyclerview_card = 2131361887;

			// aapt resource value: 0x7F0A0060
			public static int productionoverview_recyclerview_location = 2131361888;

			// aapt resource value: 0x7F0A0061
			public static int productionoverview_slidingpanel_layout = 2131361889;

			// aapt resource value: 0x7F0A0062
			public static int reminder_nodata = 2131361890;

			// aapt resource value: 0x7F0A0063
			public static int reminder_progressbar = 2131361891;

			// aapt resource value: 0x7F0A0064
			public static int reminder_recyclerview = 2131361892;

			// aapt resource value: 0x7F0A0065
			public static int reminder_row_txt = 2131361893;

			// aapt resource value: 0x7F0A0066
			public static int snackbar_text = 2131361894;

			// aapt resource value: 0x7F0A0067
			public static int TabLyt = 2131361895;

			// aapt resource value: 0x7F0A0068
			public static int TabViewPager = 2131361896;
		}

		public partial class Layout
		{

			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Layout()
			{
			}

			// aapt resource value: 0x7F0B0000
			public static int activity_actionbar_view = 2131427328;

			// aapt resource value: 0x7F0B0001
			public static int activity_actionbar_view_with_tabs = 2131427329;

			// aapt resource value: 0x7F0B0002
			public static int activity_empty = 2131427330;

			// aapt resource value: 0x7F0B0003
			public static int fragment_activity_log = 2131427331;

			// aapt resource value: 0x7F0B0004
			public static int fragment_activity_log_row = 2131427332;

			// aapt resource value: 0x7F0B0005
			public static int fragment_production_activity = 2131427333;

			// aapt resource value: 0x7F0B0006
			public static int fragment_production_dailyinput = 2131427334;

			// aapt resource value: 0x7F0B0007
			public static int fragment_production_dailyinput_graph = 2131427335;

			// aapt resource value: 0x7F0B0008
			public static int fragment_production_dailyinput_records = 2131427336;

			// aapt resource value: 0x7F0B0009
			public static int fragment_production_dailyinput_records_row = 2131427337;

			// aapt resource value: 0x7F0B000A
			public static int fragment_production_gridview = 2131427338;

			// aapt resource value: 0x7F0B000B
			public static int fragment_production_note = 2131427339;

			// aapt resource value: 0x7F0B000C
			public static int fragment_production_note_page = 2131427340;

			// aapt resource value: 0x7F0B000D
			public static int fragment_productionoverview = 2131427341;

			// aapt resource value: 0x7F0B000E
			public static int fragment_productionoverview_card = 2131427342;

			// aapt resource value: 0x7F0B000F
			public static int fragment_productionoverview_dailyinput_row = 2131427343;

			// aapt resource value: 0x7F0B0010
			public static int fragment_productionoverview_location_row = 2131427344;

			// aapt resource value: 0x7F0B0011
			public static int fragment_reminder = 2131427345;

			// aapt resource value: 0x7F0B0012
			public static int fragment_reminder_row = 2131427346;

			// aapt resource value: 0x7F0B0013
			public static int list_edit_row_header = 2131427347;

			// aapt resource value: 0x7F0B0014
			public static int list_row_header = 2131427348;
		}

		public partial class Menu
		{

			static Menu()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Menu()
			{
			}

			// aapt resource value: 0x7F0C0000
			public static int menu_production_activity_add = 2131492864;

			// aapt resource value: 0x7F0C0001
			public static int menu_production_activity_edit = 2131492865;

			// aapt resource value: 0x7F0C0002
			public static int menu_production_dailyinput_add = 2131492866;

			// aapt resource value: 0x7F0C0003
			public static int menu_production_dailyinput_edit = 2131492867;

			// aapt resource value: 0x7F0C0004
			public static int menu_production_note = 2131492868;
		}
	}
}
#pragma warning restore 1591
