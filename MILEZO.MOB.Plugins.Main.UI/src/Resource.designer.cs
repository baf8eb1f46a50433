#pragma warning disable 1591

namespace MILEZO.MOB.Plugins.Main.UI
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public partial class Animation
		{

			static Animation()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			// aapt resource value: 0x7F020000
			public static int fade_in_animation = 2130837504;

			private Animation()
			{
			}
		}

		public partial class Color
		{

			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			// aapt resource value: 0x7F050000
			public static int cell_background_error = 2131034112;

			// aapt resource value: 0x7F050001
			public static int cell_status_error = 2131034113;

			// aapt resource value: 0x7F050002
			public static int cell_status_success = 2131034114;

			// aapt resource value: 0x7F050003
			public static int color007 = 2131034115;

			// aapt resource value: 0x7F050004
			public static int color10 = 2131034116;

			// aapt resource value: 0x7F050005
			public static int color12 = 2131034117;

			// aapt resource value: 0x7F050006
			public static int color13 = 2131034118;

			// aapt resource value: 0x7F050007
			public static int color4 = 2131034119;

			// aapt resource value: 0x7F050008
			public static int color5 = 2131034120;

			// aapt resource value: 0x7F050009
			public static int imageview_tint_black = 2131034121;

			// aapt resource value: 0x7F05000A
			public static int imageview_tint_gray = 2131034122;

			// aapt resource value: 0x7F05000B
			public static int imageview_tint_orange = 2131034123;

			// aapt resource value: 0x7F05000C
			public static int primary_dark = 2131034124;

			// aapt resource value: 0x7F05000D
			public static int textview_gray_normal = 2131034125;

			// aapt resource value: 0x7F05000E
			public static int textview_white_normal = 2131034126;

			private Color()
			{
			}
		}

		public partial class Drawable
		{

			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			// aapt resource value: 0x7F070000
			public static int app_list_selector = 2131165184;

			// aapt resource value: 0x7F070001
			public static int app_list_selector_white = 2131165185;

			// aapt resource value: 0x7F070002
			public static int app_vertical_divider = 2131165186;

			// aapt resource value: 0x7F070003
			public static int ico_account_contact = 2131165187;

			// aapt resource value: 0x7F070004
			public static int ico_account_email = 2131165188;

			// aapt resource value: 0x7F070005
			public static int ico_account_gender = 2131165189;

			// aapt resource value: 0x7F070006
			public static int ico_account_human = 2131165190;

			// aapt resource value: 0x7F070007
			public static int ico_account_issubscribe = 2131165191;

			// aapt resource value: 0x7F070008
			public static int ico_account_language = 2131165192;

			// aapt resource value: 0x7F070009
			public static int ico_account_password = 2131165193;

			// aapt resource value: 0x7F07000A
			public static int ico_account_success = 2131165194;

			// aapt resource value: 0x7F07000B
			public static int ico_account_unitsystem = 2131165195;

			// aapt resource value: 0x7F07000C
			public static int ico_account_unknownprofile = 2131165196;

			// aapt resource value: 0x7F07000D
			public static int ico_account_warning = 2131165197;

			// aapt resource value: 0x7F07000E
			public static int ico_barbutton_cross = 2131165198;

			// aapt resource value: 0x7F07000F
			public static int ico_button_back = 2131165199;

			// aapt resource value: 0x7F070010
			public static int ico_button_next = 2131165200;

			// aapt resource value: 0x7F070011
			public static int ico_button_tick = 2131165201;

			// aapt resource value: 0x7F070012
			public static int ico_changelog_action_add = 2131165202;

			// aapt resource value: 0x7F070013
			public static int ico_changelog_action_delete = 2131165203;

			// aapt resource value: 0x7F070014
			public static int ico_changelog_action_edit = 2131165204;

			// aapt resource value: 0x7F070015
			public static int ico_changelog_broilerhouse = 2131165205;

			// aapt resource value: 0x7F070016
			public static int ico_changelog_duckhouse = 2131165206;

			// aapt resource value: 0x7F070017
			public static int ico_changelog_farm = 2131165207;

			// aapt resource value: 0x7F070018
			public static int ico_changelog_health_assessment = 2131165208;

			// aapt resource value: 0x7F070019
			public static int ico_changelog_layercommercialhouse = 2131165209;

			// aapt resource value: 0x7F07001A
			public static int ico_changelog_location = 2131165210;

			// aapt resource value: 0x7F07001B
			public static int ico_changelog_organization = 2131165211;

			// aapt resource value: 0x7F07001C
			public static int ico_changelog_silo = 2131165212;

			// aapt resource value: 0x7F07001D
			public static int ico_changelog_turkeyhouse = 2131165213;

			// aapt resource value: 0x7F07001E
			public static int ico_changelog_user = 2131165214;

			// aapt resource value: 0x7F07001F
			public static int ico_list_selected = 2131165215;

			// aapt resource value: 0x7F070020
			public static int ico_logo_trans = 2131165216;

			// aapt resource value: 0x7F070021
			public static int ico_menu_about = 2131165217;

			// aapt resource value: 0x7F070022
			public static int ico_menu_app_settings = 2131165218;

			// aapt resource value: 0x7F070023
			public static int ico_menu_exitdemo = 2131165219;

			// aapt resource value: 0x7F070024
			public static int ico_menu_farm = 2131165220;

			// aapt resource value: 0x7F070025
			public static int ico_menu_farm_bfn_connect = 2131165221;

			// aapt resource value: 0x7F070026
			public static int ico_menu_sync = 2131165222;

			// aapt resource value: 0x7F070027
			public static int ico_menu_sync_disabled = 2131165223;

			// aapt resource value: 0x7F070028
			public static int ico_menu_unknownprofile = 2131165224;

			// aapt resource value: 0x7F070029
			public static int ico_setup_breederhouse = 2131165225;

			// aapt resource value: 0x7F07002A
			public static int ico_setup_broilerhouse = 2131165226;

			// aapt resource value: 0x7F07002B
			public static int ico_setup_completeindicate = 2131165227;

			// aapt resource value: 0x7F07002C
			public static int ico_setup_duckhouse = 2131165228;

			// aapt resource value: 0x7F07002D
			public static int ico_setup_layer_commercial_house = 2131165229;

			// aapt resource value: 0x7F07002E
			public static int ico_setup_step1indicate = 2131165230;

			// aapt resource value: 0x7F07002F
			public static int ico_setup_step2indicate = 2131165231;

			// aapt resource value: 0x7F070030
			public static int ico_setup_step3indicate = 2131165232;

			// aapt resource value: 0x7F070031
			public static int ico_setup_turkeyhouse = 2131165233;

			// aapt resource value: 0x7F070032
			public static int ico_toast_success = 2131165234;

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
			public static int about_bdimage = 2131361792;

			// aapt resource value: 0x7F0A0001
			public static int about_clientversion = 2131361793;

			// aapt resource value: 0x7F0A0002
			public static int about_clientversion_title = 2131361794;

			// aapt resource value: 0x7F0A0003
			public static int about_copyright = 2131361795;

			// aapt resource value: 0x7F0A0004
			public static int about_emailsupport = 2131361796;

			// aapt resource value: 0x7F0A0005
			public static int about_emailsupport_row = 2131361797;

			// aapt resource value: 0x7F0A0006
			public static int about_privacypolicy = 2131361798;

			// aapt resource value: 0x7F0A0007
			public static int about_privacypolicy_row = 2131361799;

			// aapt resource value: 0x7F0A0008
			public static int about_progresbar = 2131361800;

			// aapt resource value: 0x7F0A0009
			public static int about_serverversion = 2131361801;

			// aapt resource value: 0x7F0A000A
			public static int about_serverversion_title = 2131361802;

			// aapt resource value: 0x7F0A000B
			public static int about_termsofuse = 2131361803;

			// aapt resource value: 0x7F0A000C
			public static int about_termsofuse_row = 2131361804;

			// aapt resource value: 0x7F0A000D
			public static int changeemail_newemail_btn_next = 2131361805;

			// aapt resource value: 0x7F0A000E
			public static int changeemail_newemail_layout_error = 2131361806;

			// aapt resource value: 0x7F0A000F
			public static int changeemail_newemail_layout_txt = 2131361807;

			// aapt resource value: 0x7F0A0010
			public static int changeemail_newemail_lbl_title = 2131361808;

			// aapt resource value: 0x7F0A0011
			public static int changeemail_newemail_progressbar = 2131361809;

			// aapt resource value: 0x7F0A0012
			public static int changeemail_newemail_txt_email = 2131361810;

			// aapt resource value: 0x7F0A0013
			public static int changeemail_newemail_txt_error = 2131361811;

			// aapt resource value: 0x7F0A0014
			public static int changeemail_newemail_txt_status = 2131361812;

			// aapt resource value: 0x7F0A0015
			public static int changeemail_password_btn_next = 2131361813;

			// aapt resource value: 0x7F0A0016
			public static int changeemail_password_lbl_title = 2131361814;

			// aapt resource value: 0x7F0A0017
			public static int changeemail_password_progressbar = 2131361815;

			// aapt resource value: 0x7F0A0018
			public static int changeemail_password_txt_password = 2131361816;

			// aapt resource value: 0x7F0A0019
			public static int changeemail_password_vw_status = 2131361817;

			// aapt resource value: 0x7F0A001A
			public static int changeemail_status_btndone = 2131361818;

			// aapt resource value: 0x7F0A001B
			public static int changeemail_status_lblmessage1 = 2131361819;

			// aapt resource value: 0x7F0A001C
			public static int changeemail_status_lblmessage2 = 2131361820;

			// aapt resource value: 0x7F0A001D
			public static int changeemail_status_lblmessage3 = 2131361821;

			// aapt resource value: 0x7F0A001E
			public static int changeemail_status_lbltitle = 2131361822;

			// aapt resource value: 0x7F0A001F
			public static int changelog_detail_menu_retry = 2131361823;

			// aapt resource value: 0x7F0A0020
			public static int changelog_detail_progressbar = 2131361824;

			// aapt resource value: 0x7F0A0021
			public static int changelog_detail_recyclerview = 2131361825;

			// aapt resource value: 0x7F0A0022
			public static int changelog_overview_nodata = 2131361826;

			// aapt resource value: 0x7F0A0023
			public static int changelog_overview_progressbar = 2131361827;

			// aapt resource value: 0x7F0A0024
			public static int changelog_overview_recyclerview = 2131361828;

			// aapt resource value: 0x7F0A0025
			public static int changelog_overview_row_imgaction = 2131361829;

			// aapt resource value: 0x7F0A0026
			public static int changelog_overview_row_imgleft = 2131361830;

			// aapt resource value: 0x7F0A0027
			public static int changelog_overview_row_imgright = 2131361831;

			// aapt resource value: 0x7F0A0028
			public static int changelog_overview_row_status = 2131361832;

			// aapt resource value: 0x7F0A0029
			public static int changelog_overview_row_text1 = 2131361833;

			// aapt resource value: 0x7F0A002A
			public static int changelog_overview_row_text2 = 2131361834;

			// aapt resource value: 0x7F0A002B
			public static int changename_menu_save = 2131361835;

			// aapt resource value: 0x7F0A002C
			public static int changename_progressbar = 2131361836;

			// aapt resource value: 0x7F0A002D
			public static int changename_recyclerview = 2131361837;

			// aapt resource value: 0x7F0A002E
			public static int changepassword_current_btn_next = 2131361838;

			// aapt resource value: 0x7F0A002F
			public static int changepassword_current_lbl_subtitle = 2131361839;

			// aapt resource value: 0x7F0A0030
			public static int changepassword_current_lbl_title = 2131361840;

			// aapt resource value: 0x7F0A0031
			public static int changepassword_current_progressbar = 2131361841;

			// aapt resource value: 0x7F0A0032
			public static int changepassword_current_txt_password = 2131361842;

			// aapt resource value: 0x7F0A0033
			public static int changepassword_current_vw_status = 2131361843;

			// aapt resource value: 0x7F0A0034
			public static int changepassword_new_btn_next = 2131361844;

			// aapt resource value: 0x7F0A0035
			public static int changepassword_new_lbl_subtitle = 2131361845;

			// aapt resource value: 0x7F0A0036
			public static int changepassword_new_lbl_title = 2131361846;

			// aapt resource value: 0x7F0A0037
			public static int changepassword_new_passwordstrengthbar = 2131361847;

			// aapt resource value: 0x7F0A0038
			public static int changepassword_new_progressbar = 2131361848;

			// aapt resource value: 0x7F0A0039
			public static int changepassword_new_txt_password = 2131361849;

			// aapt resource value: 0x7F0A003A
			public static int changepassword_new_vw_status = 2131361850;

			// aapt resource value: 0x7F0A003B
			public static int changepassword_status_btn_done = 2131361851;

			// aapt resource value: 0x7F0A003C
			public static int changepassword_status_txt_message1 = 2131361852;

			// aapt resource value: 0x7F0A003D
			public static int changepassword_status_txt_message2 = 2131361853;

			// aapt resource value: 0x7F0A003E
			public static int createaccount_password_btn_next = 2131361854;

			// aapt resource value: 0x7F0A003F
			public static int createaccount_password_lbl_subtitle = 2131361855;

			// aapt resource value: 0x7F0A0040
			public static int createaccount_password_lbl_title = 2131361856;

			// aapt resource value: 0x7F0A0041
			public static int createaccount_password_passwordstrengthbar = 2131361857;

			// aapt resource value: 0x7F0A0042
			public static int createaccount_password_progressbar = 2131361858;

			// aapt resource value: 0x7F0A0043
			public static int createaccount_password_txt_password = 2131361859;

			// aapt resource value: 0x7F0A0044
			public static int createaccount_password_txt_status = 2131361860;

			// aapt resource value: 0x7F0A0045
			public static int createaccount_username_btn_next = 2131361861;

			// aapt resource value: 0x7F0A0046
			public static int createaccount_username_error = 2131361862;

			// aapt resource value: 0x7F0A0047
			public static int createaccount_username_error_layout = 2131361863;

			// aapt resource value: 0x7F0A0048
			public static int createaccount_username_lbl_condition = 2131361864;

			// aapt resource value: 0x7F0A0049
			public static int createaccount_username_lbl_title = 2131361865;

			// aapt resource value: 0x7F0A004A
			public static int createaccount_username_progressbar = 2131361866;

			// aapt resource value: 0x7F0A004B
			public static int createaccount_username_txt_email = 2131361867;

			// aapt resource value: 0x7F0A004C
			public static int createaccount_username_txt_email_layout = 2131361868;

			// aapt resource value: 0x7F0A004D
			public static int createaccount_username_txt_email_status = 2131361869;

			// aapt resource value: 0x7F0A004E
			public static int createaccount_username_txt_orgname = 2131361870;

			// aapt resource value: 0x7F0A004F
			public static int createaccount_username_txt_orgname_layout = 2131361871;

			// aapt resource value: 0x7F0A0050
			public static int createaccount_username_txt_orgname_status = 2131361872;

			// aapt resource value: 0x7F0A0051
			public static int dataloading_btn_resendconfirmation = 2131361873;

			// aapt resource value: 0x7F0A0052
			public static int dataloading_btn_signout = 2131361874;

			// aapt resource value: 0x7F0A0053
			public static int dataloading_img_status = 2131361875;

			// aapt resource value: 0x7F0A0054
			public static int dataloading_lbl_loading = 2131361876;

			// aapt resource value: 0x7F0A0055
			public static int dataloading_lbl_message1 = 2131361877;

			// aapt resource value: 0x7F0A0056
			public static int dataloading_lbl_message2 = 2131361878;

			// aapt resource value: 0x7F0A0057
			public static int dataloading_lbl_message3 = 2131361879;

			// aapt resource value: 0x7F0A0058
			public static int dataloading_lbl_message4 = 2131361880;

			// aapt resource value: 0x7F0A0059
			public static int dataloading_lbl_title = 2131361881;

			// aapt resource value: 0x7F0A005A
			public static int dataloading_progressbar = 2131361882;

			// aapt resource value: 0x7F0A005B
			public static int emailsupport_menu_save = 2131361883;

			// aapt resource value: 0x7F0A005C
			public static int emailsupport_progressbar = 2131361884;

			// aapt resource value: 0x7F0A005D
			public static int emailsupport_recyclerview = 2131361885;

			// aapt resource value: 0x7F0A005E
			public static int farm_details_menu_done = 2131361886;

			// aapt resource value: 0x7F0A005F
			public static int farm_details_progressbar = 2131361887;

			// aapt resource value: 0x7F0A0060
			public static int farm_details_recyclerview = 2131361888;

			// aapt resource value: 0x7F0A0061
			public static int farm_reselect_btn_createfarm = 2131361889;

			// aapt resource value: 0x7F0A0062
			public static int farm_reselect_btn_signout = 2131361890;

			// aapt resource value: 0x7F0A0063
			public static int farm_reselect_btn_switchfarm = 2131361891;

			// aapt resource value: 0x7F0A0064
			public static int farm_reselect_lblmessage = 2131361892;

			// aapt resource value: 0x7F0A0065
			public static int farm_reselect_progressbar = 2131361893;

			// aapt resource value: 0x7F0A0066
			public static int farm_reselect_recyclerview = 2131361894;

			// aapt resource value: 0x7F0A0067
			public static int farm_reselect_row_imgleft = 2131361895;

			// aapt resource value: 0x7F0A0068
			public static int farm_reselect_row_imgselected = 2131361896;

			// aapt resource value: 0x7F0A0069
			public static int farm_reselect_row_text = 2131361897;

			// aapt resource value: 0x7F0A006A
			public static int farm_setup_btn_setup = 2131361898;

			// aapt resource value: 0x7F0A006B
			public static int farm_setup_lbl_subtitle = 2131361899;

			// aapt resource value: 0x7F0A006C
			public static int farm_setup_lbl_title = 2131361900;

			// aapt resource value: 0x7F0A006D
			public static int farm_wizard_btn_back = 2131361901;

			// aapt resource value: 0x7F0A006E
			public static int farm_wizard_btn_next = 2131361902;

			// aapt resource value: 0x7F0A006F
			public static int farm_wizard_button_layout = 2131361903;

			// aapt resource value: 0x7F0A0070
			public static int farm_wizard_indicator_layout = 2131361904;

			// aapt resource value: 0x7F0A0071
			public static int farm_wizard_pageindicator = 2131361905;

			// aapt resource value: 0x7F0A0072
			public static int farm_wizard_progressbar = 2131361906;

			// aapt resource value: 0x7F0A0073
			public static int farm_wizard_status_farm = 2131361907;

			// aapt resource value: 0x7F0A0074
			public static int farm_wizard_status_house = 2131361908;

			// aapt resource value: 0x7F0A0075
			public static int farm_wizard_status_no1 = 2131361909;

			// aapt resource value: 0x7F0A0076
			public static int farm_wizard_status_no2 = 2131361910;

			// aapt resource value: 0x7F0A0077
			public static int farm_wizard_status_no3 = 2131361911;

			// aapt resource value: 0x7F0A0078
			public static int farm_wizard_status_silo = 2131361912;

			// aapt resource value: 0x7F0A0079
			public static int farm_wizard_viewpager = 2131361913;

			// aapt resource value: 0x7F0A007A
			public static int FarmEdit_Menu_Save = 2131361914;

			// aapt resource value: 0x7F0A007B
			public static int FarmEdit_ProgressBar = 2131361915;

			// aapt resource value: 0x7F0A007C
			public static int FarmEdit_RecyclerView = 2131361916;

			// aapt resource value: 0x7F0A007D
			public static int FarmEdit_Row_ImgLeft = 2131361917;

			// aapt resource value: 0x7F0A007E
			public static int FarmEdit_Row_ImgRemove = 2131361918;

			// aapt resource value: 0x7F0A007F
			public static int FarmEdit_Row_ImgReorder = 2131361919;

			// aapt resource value: 0x7F0A0080
			public static int FarmEdit_Row_Text = 2131361920;

			// aapt resource value: 0x7F0A0081
			public static int FarmSelection_Menu_Edit = 2131361921;

			// aapt resource value: 0x7F0A0082
			public static int FarmSelection_ProgressBar = 2131361922;

			// aapt resource value: 0x7F0A0083
			public static int FarmSelection_RecyclerView = 2131361923;

			// aapt resource value: 0x7F0A0084
			public static int FarmSelection_Row_ImgLeft = 2131361924;

			// aapt resource value: 0x7F0A0085
			public static int FarmSelection_Row_ImgSelected = 2131361925;

			// aapt resource value: 0x7F0A0086
			public static int FarmSelection_Row_Text = 2131361926;

			// aapt resource value: 0x7F0A0087
			public static int farmsettings_progressbar = 2131361927;

			// aapt resource value: 0x7F0A0088
			public static int farmsettings_recyclerview = 2131361928;

			// aapt resource value: 0x7F0A0089
			public static int forgetpassword_btn_next = 2131361929;

			// aapt resource value: 0x7F0A008A
			public static int forgetpassword_layout_error = 2131361930;

			// aapt resource value: 0x7F0A008B
			public static int forgetpassword_layout_username = 2131361931;

			// aapt resource value: 0x7F0A008C
			public static int forgetpassword_lbl_willsendyouemail = 2131361932;

			// aapt resource value: 0x7F0A008D
			public static int forgetpassword_progresbar = 2131361933;

			// aapt resource value: 0x7F0A008E
			public static int forgetpassword_txt_error = 2131361934;

			// aapt resource value: 0x7F0A008F
			public static int forgetpassword_txt_username = 2131361935;

			// aapt resource value: 0x7F0A0090
			public static int forgetpassword_vw_status = 2131361936;

			// aapt resource value: 0x7F0A0091
			public static int forgotpassword_btn_done = 2131361937;

			// aapt resource value: 0x7F0A0092
			public static int forgotpassword_txt_message1 = 2131361938;

			// aapt resource value: 0x7F0A0093
			public static int forgotpassword_txt_message2 = 2131361939;

			// aapt resource value: 0x7F0A0094
			public static int forgotpassword_txt_message3 = 2131361940;

			// aapt resource value: 0x7F0A0095
			public static int forgotpassword_txt_title = 2131361941;

			// aapt resource value: 0x7F0A0096
			public static int fragment_container = 2131361942;

			// aapt resource value: 0x7F0A0097
			public static int Home = 2131361943;

			// aapt resource value: 0x7F0A0098
			public static int house_details_menu_save = 2131361944;

			// aapt resource value: 0x7F0A0099
			public static int house_details_progressbar = 2131361945;

			// aapt resource value: 0x7F0A009A
			public static int house_details_recyclerview = 2131361946;

			// aapt resource value: 0x7F0A009B
			public static int house_list_btnadd = 2131361947;

			// aapt resource value: 0x7F0A009C
			public static int house_list_edit_row_imgtype = 2131361948;

			// aapt resource value: 0x7F0A009D
			public static int house_list_edit_row_remove = 2131361949;

			// aapt resource value: 0x7F0A009E
			public static int house_list_edit_row_reorder = 2131361950;

			// aapt resource value: 0x7F0A009F
			public static int house_list_edit_row_text1 = 2131361951;

			// aapt resource value: 0x7F0A00A0
			public static int house_list_edit_row_text2 = 2131361952;

			// aapt resource value: 0x7F0A00A1
			public static int house_list_empty = 2131361953;

			// aapt resource value: 0x7F0A00A2
			public static int house_list_empty_txt = 2131361954;

			// aapt resource value: 0x7F0A00A3
			public static int house_list_layout_btn = 2131361955;

			// aapt resource value: 0x7F0A00A4
			public static int house_list_menu_edit = 2131361956;

			// aapt resource value: 0x7F0A00A5
			public static int house_list_menu_save = 2131361957;

			// aapt resource value: 0x7F0A00A6
			public static int house_list_progressbar = 2131361958;

			// aapt resource value: 0x7F0A00A7
			public static int house_list_recyclerview_edit = 2131361959;

			// aapt resource value: 0x7F0A00A8
			public static int house_list_recyclerview_list = 2131361960;

			// aapt resource value: 0x7F0A00A9
			public static int house_list_view_row_imgright = 2131361961;

			// aapt resource value: 0x7F0A00AA
			public static int house_list_view_row_imgtype = 2131361962;

			// aapt resource value: 0x7F0A00AB
			public static int house_list_view_row_layout = 2131361963;

			// aapt resource value: 0x7F0A00AC
			public static int house_list_view_row_text1 = 2131361964;

			// aapt resource value: 0x7F0A00AD
			public static int house_list_view_row_text2 = 2131361965;

			// aapt resource value: 0x7F0A00AE
			public static int launcher_bd_logo = 2131361966;

			// aapt resource value: 0x7F0A00AF
			public static int left_menu_farm_icon = 2131361967;

			// aapt resource value: 0x7F0A00B0
			public static int left_menu_farm_name_icon = 2131361968;

			// aapt resource value: 0x7F0A00B1
			public static int left_menu_farm_name_text = 2131361969;

			// aapt resource value: 0x7F0A00B2
			public static int left_menu_icon = 2131361970;

			// aapt resource value: 0x7F0A00B3
			public static int left_menu_layout = 2131361971;

			// aapt resource value: 0x7F0A00B4
			public static int left_menu_profile_img = 2131361972;

			// aapt resource value: 0x7F0A00B5
			public static int left_menu_profile_layout = 2131361973;

			// aapt resource value: 0x7F0A00B6
			public static int left_menu_profile_name = 2131361974;

			// aapt resource value: 0x7F0A00B7
			public static int left_menu_profile_role = 2131361975;

			// aapt resource value: 0x7F0A00B8
			public static int left_menu_reselect_farm_text = 2131361976;

			// aapt resource value: 0x7F0A00B9
			public static int left_menu_select_farm_header_icon = 2131361977;

			// aapt resource value: 0x7F0A00BA
			public static int left_menu_select_farm_header_text = 2131361978;

			// aapt resource value: 0x7F0A00BB
			public static int left_menu_select_farm_icon = 2131361979;

			// aapt resource value: 0x7F0A00BC
			public static int left_menu_select_farm_text = 2131361980;

			// aapt resource value: 0x7F0A00BD
			public static int left_menu_sync_icon = 2131361981;

			// aapt resource value: 0x7F0A00BE
			public static int left_menu_sync_status = 2131361982;

			// aapt resource value: 0x7F0A00BF
			public static int left_menu_text = 2131361983;

			// aapt resource value: 0x7F0A00C0
			public static int left_menu_warning_icon = 2131361984;

			// aapt resource value: 0x7F0A00C1
			public static int LeftMenu_ExpandedRecyclerView = 2131361985;

			// aapt resource value: 0x7F0A00C2
			public static int LeftMenu_Footer = 2131361986;

			// aapt resource value: 0x7F0A00C3
			public static int LeftMenu_ProgressBar = 2131361987;

			// aapt resource value: 0x7F0A00C4
			public static int LeftMenu_RecyclerView = 2131361988;

			// aapt resource value: 0x7F0A00C5
			public static int list_header_txt = 2131361989;

			// aapt resource value: 0x7F0A00C6
			public static int organization_details_menu_done = 2131361990;

			// aapt resource value: 0x7F0A00C7
			public static int organization_details_progressbar = 2131361991;

			// aapt resource value: 0x7F0A00C8
			public static int organization_details_recyclerview = 2131361992;

			// aapt resource value: 0x7F0A00C9
			public static int organizationselection_btn_next = 2131361993;

			// aapt resource value: 0x7F0A00CA
			public static int organizationselection_farm_progressbar = 2131361994;

			// aapt resource value: 0x7F0A00CB
			public static int organizationselection_farm_recyclerview = 2131361995;

			// aapt resource value: 0x7F0A00CC
			public static int organizationselection_farm_row_imgleft = 2131361996;

			// aapt resource value: 0x7F0A00CD
			public static int organizationselection_farm_row_text = 2131361997;

			// aapt resource value: 0x7F0A00CE
			public static int organizationselection_farm_text = 2131361998;

			// aapt resource value: 0x7F0A00CF
			public static int organizationselection_progressbar = 2131361999;

			// aapt resource value: 0x7F0A00D0
			public static int organizationselection_recyclerview = 2131362000;

			// aapt resource value: 0x7F0A00D1
			public static int organizationselection_row_imgleft = 2131362001;

			// aapt resource value: 0x7F0A00D2
			public static int organizationselection_row_imgselected = 2131362002;

			// aapt resource value: 0x7F0A00D3
			public static int organizationselection_row_text = 2131362003;

			// aapt resource value: 0x7F0A00D4
			public static int policy_webview = 2131362004;

			// aapt resource value: 0x7F0A00D5
			public static int select_silolocation_button1 = 2131362005;

			// aapt resource value: 0x7F0A00D6
			public static int select_silolocation_button2 = 2131362006;

			// aapt resource value: 0x7F0A00D7
			public static int select_silolocation_icon = 2131362007;

			// aapt resource value: 0x7F0A00D8
			public static int select_silolocation_progressbar = 2131362008;

			// aapt resource value: 0x7F0A00D9
			public static int select_silolocation_recyclerView = 2131362009;

			// aapt resource value: 0x7F0A00DA
			public static int select_silolocation_row_check = 2131362010;

			// aapt resource value: 0x7F0A00DB
			public static int select_silolocation_title = 2131362011;

			// aapt resource value: 0x7F0A00DC
			public static int signin_btn_signin = 2131362012;

			// aapt resource value: 0x7F0A00DD
			public static int signin_layout_error = 2131362013;

			// aapt resource value: 0x7F0A00DE
			public static int signin_layout_password = 2131362014;

			// aapt resource value: 0x7F0A00DF
			public static int signin_layout_username = 2131362015;

			// aapt resource value: 0x7F0A00E0
			public static int signin_lbl_error = 2131362016;

			// aapt resource value: 0x7F0A00E1
			public static int signin_lbl_forgotpassword = 2131362017;

			// aapt resource value: 0x7F0A00E2
			public static int signin_lbl_header = 2131362018;

			// aapt resource value: 0x7F0A00E3
			public static int signin_progressbar = 2131362019;

			// aapt resource value: 0x7F0A00E4
			public static int signin_txt_password = 2131362020;

			// aapt resource value: 0x7F0A00E5
			public static int signin_txt_username = 2131362021;

			// aapt resource value: 0x7F0A00E6
			public static int signin_vw_password_status = 2131362022;

			// aapt resource value: 0x7F0A00E7
			public static int signin_vw_username_status = 2131362023;

			// aapt resource value: 0x7F0A00E8
			public static int silo_details_menu_save = 2131362024;

			// aapt resource value: 0x7F0A00E9
			public static int silo_details_progressbar = 2131362025;

			// aapt resource value: 0x7F0A00EA
			public static int silo_details_recyclerview = 2131362026;

			// aapt resource value: 0x7F0A00EB
			public static int silo_list_btnadd = 2131362027;

			// aapt resource value: 0x7F0A00EC
			public static int silo_list_edit_row_remove = 2131362028;

			// aapt resource value: 0x7F0A00ED
			public static int silo_list_edit_row_reorder = 2131362029;

			// aapt resource value: 0x7F0A00EE
			public static int silo_list_edit_row_text1 = 2131362030;

			// aapt resource value: 0x7F0A00EF
			public static int silo_list_edit_row_text2 = 2131362031;

			// aapt resource value: 0x7F0A00F0
			public static int silo_list_empty = 2131362032;

			// aapt resource value: 0x7F0A00F1
			public static int silo_list_empty_txt = 2131362033;

			// aapt resource value: 0x7F0A00F2
			public static int silo_list_layout_btn = 2131362034;

			// aapt resource value: 0x7F0A00F3
			public static int silo_list_menu_edit = 2131362035;

			// aapt resource value: 0x7F0A00F4
			public static int silo_list_menu_save = 2131362036;

			// aapt resource value: 0x7F0A00F5
			public static int silo_list_progressbar = 2131362037;

			// aapt resource value: 0x7F0A00F6
			public static int silo_list_recyclerview_edit = 2131362038;

			// aapt resource value: 0x7F0A00F7
			public static int silo_list_recyclerview_list = 2131362039;

			// aapt resource value: 0x7F0A00F8
			public static int silo_list_view_row_imgright = 2131362040;

			// aapt resource value: 0x7F0A00F9
			public static int silo_list_view_row_text1 = 2131362041;

			// aapt resource value: 0x7F0A00FA
			public static int silo_list_view_row_text2 = 2131362042;

			// aapt resource value: 0x7F0A00FB
			public static int snackbar_text = 2131362043;

			// aapt resource value: 0x7F0A00FC
			public static int ui_setting_menu_save = 2131362044;

			// aapt resource value: 0x7F0A00FD
			public static int ui_setting_progressbar = 2131362045;

			// aapt resource value: 0x7F0A00FE
			public static int ui_setting_recyclerview = 2131362046;

			// aapt resource value: 0x7F0A00FF
			public static int user_detail_menu_save = 2131362047;

			// aapt resource value: 0x7F0A0100
			public static int userdetail_btn_skip = 2131362048;

			// aapt resource value: 0x7F0A0101
			public static int userdetail_progressbar = 2131362049;

			// aapt resource value: 0x7F0A0102
			public static int userdetail_recyclerview = 2131362050;

			// aapt resource value: 0x7F0A0103
			public static int userprofile_btn_signout = 2131362051;

			// aapt resource value: 0x7F0A0104
			public static int userprofile_img = 2131362052;

			// aapt resource value: 0x7F0A0105
			public static int userprofile_progressbar = 2131362053;

			// aapt resource value: 0x7F0A0106
			public static int userprofile_recyclerview = 2131362054;

			// aapt resource value: 0x7F0A0107
			public static int welcome_btn_createaccount = 2131362055;

			// aapt resource value: 0x7F0A0108
			public static int welcome_btn_signin = 2131362056;

			// aapt resource value: 0x7F0A0109
			public static int welcome_buttons_layout = 2131362057;

			// aapt resource value: 0x7F0A010A
			public static int welcome_img_settings = 2131362058;

			// aapt resource value: 0x7F0A010B
			public static int welcome_initialsettings_menu_save = 2131362059;

			// aapt resource value: 0x7F0A010C
			public static int welcome_initialsettings_progressbar = 2131362060;

			// aapt resource value: 0x7F0A010D
			public static int welcome_initialsettings_recyclerview = 2131362061;

			// aapt resource value: 0x7F0A010E
			public static int welcome_invi_view = 2131362062;

			// aapt resource value: 0x7F0A010F
			public static int welcome_lbl_checking_app_version = 2131362063;

			// aapt resource value: 0x7F0A0110
			public static int welcome_lbl_trydemo = 2131362064;

			// aapt resource value: 0x7F0A0111
			public static int welcome_lbl_version = 2131362065;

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
			public static int activity_empty = 2131427329;

			// aapt resource value: 0x7F0B0002
			public static int activity_launcher = 2131427330;

			// aapt resource value: 0x7F0B0003
			public static int fragment_about = 2131427331;

			// aapt resource value: 0x7F0B0004
			public static int fragment_changeemail_newemail = 2131427332;

			// aapt resource value: 0x7F0B0005
			public static int fragment_changeemail_password = 2131427333;

			// aapt resource value: 0x7F0B0006
			public static int fragment_changeemail_status = 2131427334;

			// aapt resource value: 0x7F0B0007
			public static int fragment_changelog_detail = 2131427335;

			// aapt resource value: 0x7F0B0008
			public static int fragment_changelog_overview = 2131427336;

			// aapt resource value: 0x7F0B0009
			public static int fragment_changelog_overview_row = 2131427337;

			// aapt resource value: 0x7F0B000A
			public static int fragment_changename = 2131427338;

			// aapt resource value: 0x7F0B000B
			public static int fragment_changepassword_current = 2131427339;

			// aapt resource value: 0x7F0B000C
			public static int fragment_changepassword_new = 2131427340;

			// aapt resource value: 0x7F0B000D
			public static int fragment_changepassword_status = 2131427341;

			// aapt resource value: 0x7F0B000E
			public static int fragment_createaccount_password = 2131427342;

			// aapt resource value: 0x7F0B000F
			public static int fragment_createaccount_username = 2131427343;

			// aapt resource value: 0x7F0B0010
			public static int fragment_dataloading = 2131427344;

			// aapt resource value: 0x7F0B0011
			public static int fragment_emailsupport = 2131427345;

			// aapt resource value: 0x7F0B0012
			public static int fragment_farm_details = 2131427346;

			// aapt resource value: 0x7F0B0013
			public static int fragment_farm_reselect = 2131427347;

			// aapt resource value: 0x7F0B0014
			public static int fragment_farm_reselect_row = 2131427348;

			// aapt resource value: 0x7F0B0015
			public static int fragment_farm_setup = 2131427349;

			// aapt resource value: 0x7F0B0016
			public static int fragment_farm_wizard = 2131427350;

			// aapt resource value: 0x7F0B0017
			public static int fragment_farmedit = 2131427351;

			// aapt resource value: 0x7F0B0018
			public static int fragment_farmedit_menu = 2131427352;

			// aapt resource value: 0x7F0B0019
			public static int fragment_farmedit_row = 2131427353;

			// aapt resource value: 0x7F0B001A
			public static int fragment_farmselection = 2131427354;

			// aapt resource value: 0x7F0B001B
			public static int fragment_farmselection_menu = 2131427355;

			// aapt resource value: 0x7F0B001C
			public static int fragment_farmselection_row = 2131427356;

			// aapt resource value: 0x7F0B001D
			public static int fragment_farmsettings = 2131427357;

			// aapt resource value: 0x7F0B001E
			public static int fragment_forgotpassword = 2131427358;

			// aapt resource value: 0x7F0B001F
			public static int fragment_forgotpassword_status = 2131427359;

			// aapt resource value: 0x7F0B0020
			public static int fragment_house_details = 2131427360;

			// aapt resource value: 0x7F0B0021
			public static int fragment_house_list = 2131427361;

			// aapt resource value: 0x7F0B0022
			public static int fragment_house_list_edit_row = 2131427362;

			// aapt resource value: 0x7F0B0023
			public static int fragment_house_list_view_row = 2131427363;

			// aapt resource value: 0x7F0B0024
			public static int fragment_organization_details = 2131427364;

			// aapt resource value: 0x7F0B0025
			public static int fragment_organizationselection = 2131427365;

			// aapt resource value: 0x7F0B0026
			public static int fragment_organizationselection_farm = 2131427366;

			// aapt resource value: 0x7F0B0027
			public static int fragment_organizationselection_farm_row = 2131427367;

			// aapt resource value: 0x7F0B0028
			public static int fragment_organizationselection_row = 2131427368;

			// aapt resource value: 0x7F0B0029
			public static int fragment_policy = 2131427369;

			// aapt resource value: 0x7F0B002A
			public static int fragment_signin = 2131427370;

			// aapt resource value: 0x7F0B002B
			public static int fragment_silo_details = 2131427371;

			// aapt resource value: 0x7F0B002C
			public static int fragment_silo_list = 2131427372;

			// aapt resource value: 0x7F0B002D
			public static int fragment_silo_list_edit_row = 2131427373;

			// aapt resource value: 0x7F0B002E
			public static int fragment_silo_list_view_row = 2131427374;

			// aapt resource value: 0x7F0B002F
			public static int fragment_ui_setting = 2131427375;

			// aapt resource value: 0x7F0B0030
			public static int fragment_userdetail = 2131427376;

			// aapt resource value: 0x7F0B0031
			public static int fragment_userprofile = 2131427377;

			// aapt resource value: 0x7F0B0032
			public static int fragment_welcome = 2131427378;

			// aapt resource value: 0x7F0B0033
			public static int fragment_welcome_initialsettings = 2131427379;

			// aapt resource value: 0x7F0B0034
			public static int inputdialog_select_silolocation = 2131427380;

			// aapt resource value: 0x7F0B0035
			public static int inputdialog_select_silolocation_row = 2131427381;

			// aapt resource value: 0x7F0B0036
			public static int left_menu = 2131427382;

			// aapt resource value: 0x7F0B0037
			public static int left_menu_row_farm_name = 2131427383;

			// aapt resource value: 0x7F0B0038
			public static int left_menu_row_general = 2131427384;

			// aapt resource value: 0x7F0B0039
			public static int left_menu_row_profile = 2131427385;

			// aapt resource value: 0x7F0B003A
			public static int left_menu_row_reselect_farm = 2131427386;

			// aapt resource value: 0x7F0B003B
			public static int left_menu_row_select_farm = 2131427387;

			// aapt resource value: 0x7F0B003C
			public static int left_menu_row_select_farm_header = 2131427388;

			// aapt resource value: 0x7F0B003D
			public static int left_menu_row_sync_status = 2131427389;

			// aapt resource value: 0x7F0B003E
			public static int list_row_header = 2131427390;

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
			public static int menu_changelog_detail = 2131492864;

			// aapt resource value: 0x7F0C0001
			public static int menu_changename = 2131492865;

			// aapt resource value: 0x7F0C0002
			public static int menu_emailsupport = 2131492866;

			// aapt resource value: 0x7F0C0003
			public static int menu_farm_details = 2131492867;

			// aapt resource value: 0x7F0C0004
			public static int menu_house_details = 2131492868;

			// aapt resource value: 0x7F0C0005
			public static int menu_house_list = 2131492869;

			// aapt resource value: 0x7F0C0006
			public static int menu_organization_details = 2131492870;

			// aapt resource value: 0x7F0C0007
			public static int menu_silo_details = 2131492871;

			// aapt resource value: 0x7F0C0008
			public static int menu_silo_list = 2131492872;

			// aapt resource value: 0x7F0C0009
			public static int menu_ui_setting = 2131492873;

			// aapt resource value: 0x7F0C000A
			public static int menu_userdetail = 2131492874;

			// aapt resource value: 0x7F0C000B
			public static int menu_welcome_initialsettings = 2131492875;

			private Menu()
			{
			}
		}

		public partial class Styleable
		{
			
			private Styleable()
			{
			}
		}
	}
}
#pragma warning restore 1591
