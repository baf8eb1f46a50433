#pragma warning disable 1591

namespace MILEZO.MOB.Plugins.Assessments.UI {
	public partial class Resource {
		public partial class Id {
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			public static int about_bdimage = 2131230857;
			
			public static int about_category_version = 2131230858;
			
			public static int about_clientversion = 2131230859;
			
			public static int about_clientversion_divider = 2131230860;
			
			public static int about_clientversion_row = 2131230861;
			
			public static int about_clientversion_row_top = 2131230862;
			
			public static int about_clientversion_title = 2131230863;
			
			public static int about_copyright = 2131230864;
			
			public static int about_emailsupport = 2131230865;
			
			public static int about_emailsupport_divider = 2131230866;
			
			public static int about_emailsupport_imgright = 2131230867;
			
			public static int about_emailsupport_row = 2131230868;
			
			public static int about_privacypolicy = 2131230869;
			
			public static int about_privacypolicy_divider = 2131230870;
			
			public static int about_privacypolicy_imgright = 2131230871;
			
			public static int about_privacypolicy_row = 2131230872;
			
			public static int about_progresbar = 2131230873;
			
			public static int about_serverversion = 2131230874;
			
			public static int about_serverversion_divider = 2131230875;
			
			public static int about_serverversion_row = 2131230876;
			
			public static int about_serverversion_title = 2131230877;
			
			public static int about_termsofuse = 2131230878;
			
			public static int about_termsofuse_divider = 2131230879;
			
			public static int about_termsofuse_imgright = 2131230880;
			
			public static int about_termsofuse_row = 2131230881;
			
			public static int action0 = 2131230882;
			
			public static int actions = 2131230901;
			
			public static int action_bar = 2131230883;
			
			public static int action_bar_activity_content = 2131230884;
			
			public static int action_bar_container = 2131230885;
			
			public static int action_bar_root = 2131230886;
			
			public static int action_bar_spinner = 2131230887;
			
			public static int action_bar_subtitle = 2131230888;
			
			public static int action_bar_title = 2131230889;
			
			public static int action_container = 2131230890;
			
			public static int action_context_bar = 2131230891;
			
			public static int action_divider = 2131230892;
			
			public static int action_image = 2131230893;
			
			public static int action_menu_divider = 2131230894;
			
			public static int action_menu_presenter = 2131230895;
			
			public static int action_mode_bar = 2131230896;
			
			public static int action_mode_bar_stub = 2131230897;
			
			public static int action_mode_close_button = 2131230898;
			
			public static int action_search = 2131230899;
			
			public static int action_text = 2131230900;
			
			public static int activity_chooser_view_content = 2131230902;
			
			public static int add = 2131230903;
			
			public static int adjust_height = 2131230904;
			
			public static int adjust_width = 2131230905;
			
			public static int alertmessage = 2131230907;
			
			public static int alertTitle = 2131230906;
			
			public static int all = 2131230908;
			
			public static int ALT = 2131230720;
			
			public static int always = 2131230909;
			
			public static int app_button = 2131230910;
			
			public static int app_edittext = 2131230911;
			
			public static int assessmentbirdlist_btn_add = 2131230923;
			
			public static int assessmentbirdlist_btn_lyt = 2131230924;
			
			public static int assessmentbirdlist_progressbar = 2131230925;
			
			public static int assessmentbirdlist_recyclerview = 2131230926;
			
			public static int assessmentbirdlist_row_divider = 2131230927;
			
			public static int assessmentbirdlist_row_layout = 2131230928;
			
			public static int assessmentbirdlist_row_lbl_date = 2131230929;
			
			public static int assessmentbirdlist_row_lbl_leftmain = 2131230930;
			
			public static int assessmentbirdlist_row_lbl_progress = 2131230931;
			
			public static int assessmentbirdlist_row_lbl_total = 2131230932;
			
			public static int assessmentcard_btn_add = 2131230933;
			
			public static int assessmentcard_btn_lyt = 2131230934;
			
			public static int assessmentcard_image = 2131230935;
			
			public static int assessmentcard_lyt_no_data = 2131230936;
			
			public static int assessmentcard_progressbar = 2131230937;
			
			public static int assessmentcard_recyclerview = 2131230938;
			
			public static int assessmentcard_row_divider = 2131230939;
			
			public static int assessmentcard_row_layout = 2131230940;
			
			public static int assessmentcard_row_lbl_date = 2131230941;
			
			public static int assessmentcard_row_lbl_leftdetail = 2131230942;
			
			public static int assessmentcard_row_lbl_leftmain = 2131230943;
			
			public static int assessmentcard_row_lbl_progress = 2131230944;
			
			public static int assessmentcard_row_lbl_total = 2131230945;
			
			public static int assessmentcard_row_lyt_text = 2131230946;
			
			public static int assessmentcard_text = 2131230947;
			
			public static int assessmentgradepage_recyclerview = 2131230966;
			
			public static int assessmentgradepage_row_layout = 2131230967;
			
			public static int assessmentgrade_page_row_img_status = 2131230948;
			
			public static int assessmentgrade_page_row_img_status1 = 2131230949;
			
			public static int assessmentgrade_page_row_img_status2 = 2131230950;
			
			public static int assessmentgrade_page_row_img_status3 = 2131230951;
			
			public static int assessmentgrade_page_row_layout = 2131230952;
			
			public static int assessmentgrade_page_row_lbl_name1 = 2131230953;
			
			public static int assessmentgrade_page_row_lbl_name2 = 2131230954;
			
			public static int assessmentgrade_page_row_lbl_name3 = 2131230955;
			
			public static int assessmentgrade_page_row_lbl_progress = 2131230956;
			
			public static int assessmentgrade_page_row_lbl_title = 2131230957;
			
			public static int assessmentgrade_page_row_lbl_value1 = 2131230958;
			
			public static int assessmentgrade_page_row_lbl_value2 = 2131230959;
			
			public static int assessmentgrade_page_row_lbl_value3 = 2131230960;
			
			public static int assessmentgrade_page_row_lyt1 = 2131230961;
			
			public static int assessmentgrade_page_row_lyt2 = 2131230962;
			
			public static int assessmentgrade_page_row_lyt3 = 2131230963;
			
			public static int assessmentgrade_page_row_lyt_text = 2131230964;
			
			public static int assessmentgrade_progressbar = 2131230965;
			
			public static int assessmentinfo_btn_add = 2131230968;
			
			public static int assessmentinfo_btn_lyt = 2131230969;
			
			public static int assessmentinfo_progressbar = 2131230970;
			
			public static int assessmentinfo_recyclerview = 2131230971;
			
			public static int assessmentquestion_btn_lyt = 2131230972;
			
			public static int assessmentquestion_btn_next = 2131230973;
			
			public static int assessmentquestion_btn_previous = 2131230974;
			
			public static int assessmentquestion_icon_space = 2131230975;
			
			public static int assessmentquestion_img_info = 2131230976;
			
			public static int assessmentquestion_img_note = 2131230977;
			
			public static int assessmentquestion_lbl_page = 2131230978;
			
			public static int assessmentquestion_lbl_title = 2131230979;
			
			public static int assessmentquestion_lyt_title = 2131230980;
			
			public static int assessmentquestion_progressbar = 2131230981;
			
			public static int assessmentquestion_recyclerview = 2131230982;
			
			public static int assessmentquestion_row_imgdescription = 2131230983;
			
			public static int assessmentquestion_row_imglyt = 2131230984;
			
			public static int assessmentquestion_row_layout = 2131230985;
			
			public static int assessmentquestion_row_lbldescription = 2131230986;
			
			public static int assessmentquestion_row_lytdescription = 2131230987;
			
			public static int assessmentquestion_row_space = 2131230988;
			
			public static int assessmentquestion_row_status = 2131230989;
			
			public static int assessmentquestion_row_value = 2131230990;
			
			public static int assessmentquestion_title_space = 2131230991;
			
			public static int assessment_card_menu_credit = 2131230912;
			
			public static int assessment_card_menu_help = 2131230913;
			
			public static int assessment_note_menu_save = 2131230914;
			
			public static int assessment_onboarding_btnadd = 2131230916;
			
			public static int assessment_onboarding_btnskip = 2131230917;
			
			public static int assessment_onboarding_btn_lyt = 2131230915;
			
			public static int assessment_onboarding_description_lyt = 2131230918;
			
			public static int assessment_onboarding_description_txt = 2131230919;
			
			public static int assessment_onboarding_page_indicator = 2131230920;
			
			public static int assessment_onboarding_title_txt = 2131230921;
			
			public static int assessment_onboarding_viewpager = 2131230922;
			
			public static int async = 2131230992;
			
			public static int auto = 2131230993;
			
			public static int barrier = 2131230994;
			
			public static int beginning = 2131230995;
			
			public static int blocking = 2131230996;
			
			public static int bold = 2131230997;
			
			public static int bottom = 2131230998;
			
			public static int button1 = 2131230999;
			
			public static int button2 = 2131231000;
			
			public static int button3 = 2131231001;
			
			public static int buttonPanel = 2131231002;
			
			public static int cancel_action = 2131231003;
			
			public static int center = 2131231004;
			
			public static int center_horizontal = 2131231005;
			
			public static int center_vertical = 2131231006;
			
			public static int chains = 2131231007;
			
			public static int changeemail_newemail_btn_next = 2131231008;
			
			public static int changeemail_newemail_layout_error = 2131231009;
			
			public static int changeemail_newemail_layout_txt = 2131231010;
			
			public static int changeemail_newemail_lbl_title = 2131231011;
			
			public static int changeemail_newemail_progressbar = 2131231012;
			
			public static int changeemail_newemail_txt_email = 2131231013;
			
			public static int changeemail_newemail_txt_error = 2131231014;
			
			public static int changeemail_newemail_txt_status = 2131231015;
			
			public static int changeemail_password_btn_next = 2131231016;
			
			public static int changeemail_password_layout = 2131231017;
			
			public static int changeemail_password_lbl_title = 2131231018;
			
			public static int changeemail_password_progressbar = 2131231019;
			
			public static int changeemail_password_txt_password = 2131231020;
			
			public static int changeemail_password_vw_status = 2131231021;
			
			public static int changeemail_status_btndone = 2131231022;
			
			public static int changeemail_status_lblmessage1 = 2131231023;
			
			public static int changeemail_status_lblmessage2 = 2131231024;
			
			public static int changeemail_status_lblmessage3 = 2131231025;
			
			public static int changeemail_status_lbltitle = 2131231026;
			
			public static int changelog_detail_menu_retry = 2131231027;
			
			public static int changelog_detail_progressbar = 2131231028;
			
			public static int changelog_detail_recyclerview = 2131231029;
			
			public static int changelog_overview_nodata = 2131231030;
			
			public static int changelog_overview_progressbar = 2131231031;
			
			public static int changelog_overview_recyclerview = 2131231032;
			
			public static int changelog_overview_row_imgaction = 2131231033;
			
			public static int changelog_overview_row_imgleft = 2131231034;
			
			public static int changelog_overview_row_imgright = 2131231035;
			
			public static int changelog_overview_row_status = 2131231036;
			
			public static int changelog_overview_row_text1 = 2131231037;
			
			public static int changelog_overview_row_text2 = 2131231038;
			
			public static int changename_menu_save = 2131231039;
			
			public static int changename_progressbar = 2131231040;
			
			public static int changename_recyclerview = 2131231041;
			
			public static int changepassword_current_btn_next = 2131231042;
			
			public static int changepassword_current_layout = 2131231043;
			
			public static int changepassword_current_lbl_subtitle = 2131231044;
			
			public static int changepassword_current_lbl_title = 2131231045;
			
			public static int changepassword_current_progressbar = 2131231046;
			
			public static int changepassword_current_txt_password = 2131231047;
			
			public static int changepassword_current_vw_status = 2131231048;
			
			public static int changepassword_new_btn_next = 2131231049;
			
			public static int changepassword_new_layout = 2131231050;
			
			public static int changepassword_new_lbl_subtitle = 2131231051;
			
			public static int changepassword_new_lbl_title = 2131231052;
			
			public static int changepassword_new_passwordstrengthbar = 2131231053;
			
			public static int changepassword_new_progressbar = 2131231054;
			
			public static int changepassword_new_txt_password = 2131231055;
			
			public static int changepassword_new_vw_status = 2131231056;
			
			public static int changepassword_status_btn_done = 2131231057;
			
			public static int changepassword_status_img = 2131231058;
			
			public static int changepassword_status_txt_message1 = 2131231059;
			
			public static int changepassword_status_txt_message2 = 2131231060;
			
			public static int checkbox = 2131231061;
			
			public static int chronometer = 2131231062;
			
			public static int clip_horizontal = 2131231063;
			
			public static int clip_vertical = 2131231064;
			
			public static int collapseActionView = 2131231065;
			
			public static int container = 2131231066;
			
			public static int contentPanel = 2131231067;
			
			public static int coordinator = 2131231068;
			
			public static int createaccount_password_btn_next = 2131231069;
			
			public static int createaccount_password_lbl_subtitle = 2131231070;
			
			public static int createaccount_password_lbl_title = 2131231071;
			
			public static int createaccount_password_passwordstrengthbar = 2131231072;
			
			public static int createaccount_password_progressbar = 2131231073;
			
			public static int createaccount_password_txt_password = 2131231074;
			
			public static int createaccount_password_txt_status = 2131231075;
			
			public static int createaccount_username_btn_next = 2131231076;
			
			public static int createaccount_username_error = 2131231077;
			
			public static int createaccount_username_error_layout = 2131231078;
			
			public static int createaccount_username_lbl_condition = 2131231079;
			
			public static int createaccount_username_lbl_title = 2131231080;
			
			public static int createaccount_username_progressbar = 2131231081;
			
			public static int createaccount_username_txt_email = 2131231082;
			
			public static int createaccount_username_txt_email_layout = 2131231083;
			
			public static int createaccount_username_txt_email_status = 2131231084;
			
			public static int createaccount_username_txt_orgname = 2131231085;
			
			public static int createaccount_username_txt_orgname_layout = 2131231086;
			
			public static int createaccount_username_txt_orgname_status = 2131231087;
			
			public static int CTRL = 2131230721;
			
			public static int custom = 2131231088;
			
			public static int customPanel = 2131231089;
			
			public static int dark = 2131231090;
			
			public static int dataloading_btn_resendconfirmation = 2131231091;
			
			public static int dataloading_btn_signout = 2131231092;
			
			public static int dataloading_img_status = 2131231093;
			
			public static int dataloading_lbl_loading = 2131231094;
			
			public static int dataloading_lbl_message1 = 2131231095;
			
			public static int dataloading_lbl_message2 = 2131231096;
			
			public static int dataloading_lbl_message3 = 2131231097;
			
			public static int dataloading_lbl_message4 = 2131231098;
			
			public static int dataloading_lbl_title = 2131231099;
			
			public static int dataloading_progressbar = 2131231100;
			
			public static int decor_content_parent = 2131231101;
			
			public static int default_activity_button = 2131231102;
			
			public static int design_bottom_sheet = 2131231103;
			
			public static int design_menu_item_action_area = 2131231104;
			
			public static int design_menu_item_action_area_stub = 2131231105;
			
			public static int design_menu_item_text = 2131231106;
			
			public static int design_navigation_view = 2131231107;
			
			public static int dialogContentPanel = 2131231108;
			
			public static int dialog_permission_button1 = 2131231109;
			
			public static int dialog_permission_button2 = 2131231110;
			
			public static int dialog_permission_button_panel = 2131231111;
			
			public static int dialog_permission_content_panel = 2131231112;
			
			public static int dialog_permission_icon = 2131231113;
			
			public static int dialog_permission_title = 2131231114;
			
			public static int dialog_permission_title_template = 2131231115;
			
			public static int dialog_permission_txt_description = 2131231116;
			
			public static int dimensions = 2131231117;
			
			public static int direct = 2131231118;
			
			public static int disableHome = 2131231119;
			
			public static int divider = 2131231120;
			
			public static int drawer_layout = 2131231121;
			
			public static int edit_query = 2131231122;
			
			public static int emailsupport_menu_save = 2131231123;
			
			public static int emailsupport_progressbar = 2131231124;
			
			public static int emailsupport_recyclerview = 2131231125;
			
			public static int end = 2131231126;
			
			public static int end_padder = 2131231127;
			
			public static int enterAlways = 2131231128;
			
			public static int enterAlwaysCollapsed = 2131231129;
			
			public static int EnumInputDialog_Button1 = 2131230722;
			
			public static int EnumInputDialog_Button2 = 2131230723;
			
			public static int EnumInputDialog_ButtonPanel = 2131230724;
			
			public static int EnumInputDialog_ContentPanel = 2131230725;
			
			public static int EnumInputDialog_Icon = 2131230726;
			
			public static int EnumInputDialog_InputPanel_RecyclerView = 2131230727;
			
			public static int EnumInputDialog_ProgressBar = 2131230728;
			
			public static int EnumInputDialog_Title = 2131230729;
			
			public static int EnumInputDialog_TitleTemplate = 2131230730;
			
			public static int exitUntilCollapsed = 2131231130;
			
			public static int expanded_menu = 2131231132;
			
			public static int expand_activities_button = 2131231131;
			
			public static int extrabold = 2131231133;
			
			public static int FarmEdit_Header_Text = 2131230732;
			
			public static int FarmEdit_Menu_Save = 2131230733;
			
			public static int FarmEdit_ProgressBar = 2131230734;
			
			public static int FarmEdit_RecyclerView = 2131230735;
			
			public static int FarmEdit_Row_ImgLeft = 2131230736;
			
			public static int FarmEdit_Row_ImgRemove = 2131230737;
			
			public static int FarmEdit_Row_ImgReorder = 2131230738;
			
			public static int FarmEdit_Row_Text = 2131230739;
			
			public static int FarmSelection_BtnAdd = 2131230740;
			
			public static int FarmSelection_Header_Text = 2131230741;
			
			public static int FarmSelection_Menu_Edit = 2131230742;
			
			public static int FarmSelection_ProgressBar = 2131230743;
			
			public static int FarmSelection_RecyclerView = 2131230744;
			
			public static int FarmSelection_Row_ImgLeft = 2131230745;
			
			public static int FarmSelection_Row_ImgSelected = 2131230746;
			
			public static int FarmSelection_Row_Text = 2131230747;
			
			public static int farmsettings_progressbar = 2131231163;
			
			public static int farmsettings_recyclerview = 2131231164;
			
			public static int farm_details_menu_done = 2131231134;
			
			public static int farm_details_progressbar = 2131231135;
			
			public static int farm_details_recyclerview = 2131231136;
			
			public static int farm_reselect_btn_createfarm = 2131231137;
			
			public static int farm_reselect_btn_signout = 2131231138;
			
			public static int farm_reselect_btn_switchfarm = 2131231139;
			
			public static int farm_reselect_lblmessage = 2131231140;
			
			public static int farm_reselect_progressbar = 2131231141;
			
			public static int farm_reselect_recyclerview = 2131231142;
			
			public static int farm_reselect_row_imgleft = 2131231143;
			
			public static int farm_reselect_row_imgselected = 2131231144;
			
			public static int farm_reselect_row_text = 2131231145;
			
			public static int farm_setup_btn_setup = 2131231146;
			
			public static int farm_setup_img = 2131231147;
			
			public static int farm_setup_lbl_subtitle = 2131231148;
			
			public static int farm_setup_lbl_title = 2131231149;
			
			public static int farm_wizard_btn_back = 2131231150;
			
			public static int farm_wizard_btn_next = 2131231151;
			
			public static int farm_wizard_button_layout = 2131231152;
			
			public static int farm_wizard_indicator_layout = 2131231153;
			
			public static int farm_wizard_pageindicator = 2131231154;
			
			public static int farm_wizard_progressbar = 2131231155;
			
			public static int farm_wizard_status_farm = 2131231156;
			
			public static int farm_wizard_status_house = 2131231157;
			
			public static int farm_wizard_status_no1 = 2131231158;
			
			public static int farm_wizard_status_no2 = 2131231159;
			
			public static int farm_wizard_status_no3 = 2131231160;
			
			public static int farm_wizard_status_silo = 2131231161;
			
			public static int farm_wizard_viewpager = 2131231162;
			
			public static int fbpbutton_divider = 2131231165;
			
			public static int fbpbutton_img = 2131231166;
			
			public static int fbpbutton_layout = 2131231167;
			
			public static int fbpbutton_text = 2131231168;
			
			public static int fbpedittext_imgleft = 2131231169;
			
			public static int fbpedittext_imgright = 2131231170;
			
			public static int fbpedittext_layout = 2131231171;
			
			public static int fill = 2131231172;
			
			public static int fill_horizontal = 2131231173;
			
			public static int fill_vertical = 2131231174;
			
			public static int @fixed = 2131231175;
			
			public static int forever = 2131231176;
			
			public static int forgetpassword_btn_next = 2131231177;
			
			public static int forgetpassword_layout_error = 2131231178;
			
			public static int forgetpassword_layout_username = 2131231179;
			
			public static int forgetpassword_lbl_willsendyouemail = 2131231180;
			
			public static int forgetpassword_progresbar = 2131231181;
			
			public static int forgetpassword_txt_error = 2131231182;
			
			public static int forgetpassword_txt_username = 2131231183;
			
			public static int forgetpassword_vw_status = 2131231184;
			
			public static int forgotpassword_btn_done = 2131231185;
			
			public static int forgotpassword_img = 2131231186;
			
			public static int forgotpassword_txt_message1 = 2131231187;
			
			public static int forgotpassword_txt_message2 = 2131231188;
			
			public static int forgotpassword_txt_message3 = 2131231189;
			
			public static int forgotpassword_txt_title = 2131231190;
			
			public static int fragment_container = 2131231191;
			
			public static int FUNCTION = 2131230731;
			
			public static int ghost_view = 2131231192;
			
			public static int GListHeaderCell_Icon = 2131230748;
			
			public static int GListHeaderCell_Value = 2131230749;
			
			public static int GListRow_Lyt_Row = 2131230750;
			
			public static int GListTextCell_Label = 2131230751;
			
			public static int GListTextCell_Seperator = 2131230752;
			
			public static int GListTextCell_Value = 2131230753;
			
			public static int gone = 2131231193;
			
			public static int GridCardView_GridView = 2131230754;
			
			public static int GridCell_Txt_MainContent = 2131230755;
			
			public static int GridCell_Txt_SubContent = 2131230756;
			
			public static int GridHeader_CellLyt = 2131230757;
			
			public static int GridHeader_Entity = 2131230758;
			
			public static int GridHeader_HScroll = 2131230759;
			
			public static int GridHeader_Image = 2131230760;
			
			public static int GridHeader_KeyValues = 2131230761;
			
			public static int GridHeader_Legend_X = 2131230762;
			
			public static int GridHeader_Legend_Y = 2131230763;
			
			public static int GridHeader_Txt_Content = 2131230764;
			
			public static int GridRow_Entity = 2131230765;
			
			public static int GridRow_HScroll = 2131230766;
			
			public static int GridRow_KeyValues = 2131230767;
			
			public static int GridRow_Lyt_Row = 2131230768;
			
			public static int grid_cell_divider = 2131231194;
			
			public static int grid_cell_icon_main = 2131231195;
			
			public static int grid_cell_icon_sub = 2131231196;
			
			public static int grid_cell_layout = 2131231197;
			
			public static int grid_cell_layout_sub = 2131231198;
			
			public static int grid_cell_txt_main = 2131231199;
			
			public static int grid_cell_txt_sub = 2131231200;
			
			public static int Grid_EntityLayout = 2131230769;
			
			public static int Grid_HScroll = 2131230770;
			
			public static int Grid_KeyValuesLayout = 2131230771;
			
			public static int Grid_List = 2131230772;
			
			public static int Grid_Table = 2131230773;
			
			public static int Grid_TableWidth = 2131230774;
			
			public static int Grid_Txt_Entity_Header = 2131230775;
			
			public static int home = 2131231201;
			
			public static int homeAsUp = 2131231202;
			
			public static int house_details_menu_save = 2131231203;
			
			public static int house_details_progressbar = 2131231204;
			
			public static int house_details_recyclerview = 2131231205;
			
			public static int house_list_btnadd = 2131231206;
			
			public static int house_list_edit_row_imgtype = 2131231207;
			
			public static int house_list_edit_row_layout = 2131231208;
			
			public static int house_list_edit_row_remove = 2131231209;
			
			public static int house_list_edit_row_reorder = 2131231210;
			
			public static int house_list_edit_row_text1 = 2131231211;
			
			public static int house_list_edit_row_text2 = 2131231212;
			
			public static int house_list_empty = 2131231213;
			
			public static int house_list_empty_img = 2131231214;
			
			public static int house_list_empty_txt = 2131231215;
			
			public static int house_list_layout_btn = 2131231216;
			
			public static int house_list_menu_edit = 2131231217;
			
			public static int house_list_menu_save = 2131231218;
			
			public static int house_list_progressbar = 2131231219;
			
			public static int house_list_recyclerview_edit = 2131231220;
			
			public static int house_list_recyclerview_list = 2131231221;
			
			public static int house_list_view_row_imgright = 2131231222;
			
			public static int house_list_view_row_imgtype = 2131231223;
			
			public static int house_list_view_row_layout = 2131231224;
			
			public static int house_list_view_row_text1 = 2131231225;
			
			public static int house_list_view_row_text2 = 2131231226;
			
			public static int icon = 2131231227;
			
			public static int icon_group = 2131231228;
			
			public static int icon_only = 2131231229;
			
			public static int ifRoom = 2131231230;
			
			public static int image = 2131231231;
			
			public static int imageview = 2131231232;
			
			public static int include_layout = 2131231233;
			
			public static int info = 2131231234;
			
			public static int InputDialog_Date_Button1 = 2131230776;
			
			public static int InputDialog_Date_Button2 = 2131230777;
			
			public static int InputDialog_Date_ButtonPanel = 2131230778;
			
			public static int InputDialog_Date_ContentPanel = 2131230779;
			
			public static int InputDialog_Date_DatePickerCalendar = 2131230780;
			
			public static int InputDialog_Date_DatePickerSpinner = 2131230781;
			
			public static int InputDialog_Date_Icon = 2131230782;
			
			public static int InputDialog_Date_NextButton = 2131230783;
			
			public static int InputDialog_Date_PreviousButton = 2131230784;
			
			public static int InputDialog_Date_Title = 2131230785;
			
			public static int InputDialog_Date_TitleTemplate = 2131230786;
			
			public static int inputdialog_enum_row_checkbox = 2131231235;
			
			public static int inputdialog_enum_row_info = 2131231236;
			
			public static int inputdialog_enum_row_layout = 2131231237;
			
			public static int inputdialog_enum_row_tick = 2131231238;
			
			public static int InputDialog_NumericV2_Button1 = 2131230787;
			
			public static int InputDialog_NumericV2_Button2 = 2131230788;
			
			public static int InputDialog_NumericV2_ButtonPanel = 2131230789;
			
			public static int InputDialog_NumericV2_ContentPanel = 2131230790;
			
			public static int InputDialog_NumericV2_EditText = 2131230791;
			
			public static int InputDialog_NumericV2_Error = 2131230792;
			
			public static int InputDialog_NumericV2_Icon = 2131230793;
			
			public static int InputDialog_NumericV2_PostUnit = 2131230794;
			
			public static int InputDialog_NumericV2_PreUnit = 2131230795;
			
			public static int InputDialog_NumericV2_Title = 2131230796;
			
			public static int InputDialog_NumericV2_TitleTemplate = 2131230797;
			
			public static int InputDialog_Numeric_Button1 = 2131230798;
			
			public static int InputDialog_Numeric_Button2 = 2131230799;
			
			public static int InputDialog_Numeric_ButtonPanel = 2131230800;
			
			public static int InputDialog_Numeric_ContentPanel = 2131230801;
			
			public static int InputDialog_Numeric_Icon = 2131230802;
			
			public static int InputDialog_Numeric_InputPanel = 2131230803;
			
			public static int InputDialog_Numeric_Title = 2131230804;
			
			public static int InputDialog_Numeric_TitleTemplate = 2131230805;
			
			public static int inputdialog_object_row_info = 2131231239;
			
			public static int inputdialog_object_row_layout = 2131231240;
			
			public static int inputdialog_object_row_line = 2131231241;
			
			public static int inputdialog_object_row_tick = 2131231242;
			
			public static int InputDialog_PageIndicator = 2131230806;
			
			public static int InputDialog_Time_Button1 = 2131230807;
			
			public static int InputDialog_Time_Button2 = 2131230808;
			
			public static int InputDialog_Time_ButtonPanel = 2131230809;
			
			public static int InputDialog_Time_ContentPanel = 2131230810;
			
			public static int InputDialog_Time_Icon = 2131230811;
			
			public static int InputDialog_Time_TimePicker = 2131230812;
			
			public static int InputDialog_Time_Title = 2131230813;
			
			public static int InputDialog_Time_TitleTemplate = 2131230814;
			
			public static int invisible = 2131231243;
			
			public static int italic = 2131231244;
			
			public static int item_touch_helper_previous_elevation = 2131231245;
			
			public static int largeLabel = 2131231246;
			
			public static int launcher_bd_logo = 2131231247;
			
			public static int left = 2131231248;
			
			public static int LeftMenu_ExpandedRecyclerView = 2131230815;
			
			public static int LeftMenu_Footer = 2131230816;
			
			public static int LeftMenu_ProgressBar = 2131230817;
			
			public static int LeftMenu_RecyclerView = 2131230818;
			
			public static int left_drawer = 2131231249;
			
			public static int left_menu_farm_icon = 2131231250;
			
			public static int left_menu_farm_name_icon = 2131231251;
			
			public static int left_menu_farm_name_text = 2131231252;
			
			public static int left_menu_icon = 2131231253;
			
			public static int left_menu_layout = 2131231254;
			
			public static int left_menu_profile_img = 2131231256;
			
			public static int left_menu_profile_Info_layout = 2131231255;
			
			public static int left_menu_profile_layout = 2131231257;
			
			public static int left_menu_profile_name = 2131231258;
			
			public static int left_menu_profile_role = 2131231259;
			
			public static int left_menu_reselect_farm_text = 2131231260;
			
			public static int left_menu_select_farm_header_icon = 2131231261;
			
			public static int left_menu_select_farm_header_text = 2131231262;
			
			public static int left_menu_select_farm_icon = 2131231263;
			
			public static int left_menu_select_farm_text = 2131231264;
			
			public static int left_menu_sync_icon = 2131231265;
			
			public static int left_menu_sync_status = 2131231266;
			
			public static int left_menu_text = 2131231267;
			
			public static int left_menu_warning_icon = 2131231268;
			
			public static int light = 2131231269;
			
			public static int line1 = 2131231270;
			
			public static int line3 = 2131231271;
			
			public static int listMode = 2131231272;
			
			public static int list_edit_row_address__divider = 2131231273;
			
			public static int list_edit_row_address_address1 = 2131231274;
			
			public static int list_edit_row_address_address2 = 2131231275;
			
			public static int list_edit_row_address_addressimgleft = 2131231276;
			
			public static int list_edit_row_address_contactemail = 2131231277;
			
			public static int list_edit_row_address_contactemailimgleft = 2131231278;
			
			public static int list_edit_row_address_contactname = 2131231279;
			
			public static int list_edit_row_address_contactnameLyt = 2131231280;
			
			public static int list_edit_row_address_contactnameimgleft = 2131231281;
			
			public static int list_edit_row_address_contactnumber = 2131231282;
			
			public static int list_edit_row_address_contactnumberimgleft = 2131231283;
			
			public static int list_edit_row_address_imgright = 2131231284;
			
			public static int list_edit_row_address_name = 2131231285;
			
			public static int list_edit_row_address_status = 2131231286;
			
			public static int list_edit_row_address_title = 2131231287;
			
			public static int list_edit_row_address_titleLyt = 2131231288;
			
			public static int list_edit_row_boolean_desc = 2131231289;
			
			public static int list_edit_row_boolean_imgleft = 2131231290;
			
			public static int list_edit_row_boolean_status = 2131231291;
			
			public static int list_edit_row_boolean_switch = 2131231292;
			
			public static int list_edit_row_boolean_title = 2131231293;
			
			public static int list_edit_row_default_imgleft = 2131231294;
			
			public static int list_edit_row_default_imgright = 2131231295;
			
			public static int list_edit_row_default_maintext = 2131231296;
			
			public static int list_edit_row_default_status = 2131231297;
			
			public static int list_edit_row_default_title = 2131231298;
			
			public static int list_edit_row_string_imgleft = 2131231299;
			
			public static int list_edit_row_string_status = 2131231300;
			
			public static int list_edit_row_string_text = 2131231301;
			
			public static int list_edit_row_string_title = 2131231302;
			
			public static int List_Header_Line = 2131230819;
			
			public static int list_header_txt = 2131231303;
			
			public static int List_Header_Txt = 2131230820;
			
			public static int list_item = 2131231304;
			
			public static int List_KeyValues = 2131230821;
			
			public static int masked = 2131231305;
			
			public static int media_actions = 2131231306;
			
			public static int message = 2131231307;
			
			public static int message1 = 2131231308;
			
			public static int message2 = 2131231309;
			
			public static int message3 = 2131231310;
			
			public static int message4 = 2131231311;
			
			public static int META = 2131230822;
			
			public static int middle = 2131231312;
			
			public static int mini = 2131231313;
			
			public static int mnu_rightmenu = 2131231314;
			
			public static int mtool_icon = 2131231315;
			
			public static int multiply = 2131231316;
			
			public static int navigation_header_container = 2131231317;
			
			public static int never = 2131231318;
			
			public static int none = 2131231319;
			
			public static int normal = 2131231320;
			
			public static int note_container = 2131231321;
			
			public static int note_lytbtn = 2131231322;
			
			public static int note_page_btmlayout = 2131231323;
			
			public static int note_page_divider = 2131231324;
			
			public static int note_page_edittext = 2131231325;
			
			public static int note_page_imgaddphoto = 2131231326;
			
			public static int note_page_txtphotocount = 2131231327;
			
			public static int note_page_viewtext = 2131231328;
			
			public static int note_progressbar = 2131231329;
			
			public static int note_title = 2131231330;
			
			public static int note_viewpager = 2131231331;
			
			public static int notification_background = 2131231332;
			
			public static int notification_main_column = 2131231333;
			
			public static int notification_main_column_container = 2131231334;
			
			public static int ObjectInputDialog_Button1 = 2131230823;
			
			public static int ObjectInputDialog_Button2 = 2131230824;
			
			public static int ObjectInputDialog_ButtonPanel = 2131230825;
			
			public static int ObjectInputDialog_ContentPanel = 2131230826;
			
			public static int ObjectInputDialog_Icon = 2131230827;
			
			public static int ObjectInputDialog_InputPanel_Lyt = 2131230828;
			
			public static int ObjectInputDialog_InputPanel_RecyclerView = 2131230829;
			
			public static int ObjectInputDialog_ProgressBar = 2131230830;
			
			public static int ObjectInputDialog_Row_AddNew = 2131230831;
			
			public static int ObjectInputDialog_Title = 2131230832;
			
			public static int ObjectInputDialog_TitleTemplate = 2131230833;
			
			public static int onboardingcredit_btn_lyt = 2131231335;
			
			public static int onboardingcredit_btn_next = 2131231336;
			
			public static int onboardingcredit_center = 2131231337;
			
			public static int onboardingcredit_logo = 2131231338;
			
			public static int onboardingcredit_message1 = 2131231339;
			
			public static int onboardingcredit_message2 = 2131231340;
			
			public static int onboardingcredit_message3 = 2131231341;
			
			public static int onboardingcredit_message4 = 2131231342;
			
			public static int onboardingcredit_title = 2131231343;
			
			public static int OrganizationSelection_BtnNext = 2131230834;
			
			public static int organizationselection_btn_next = 2131231347;
			
			public static int organizationselection_farm_progressbar = 2131231348;
			
			public static int organizationselection_farm_recyclerview = 2131231349;
			
			public static int organizationselection_farm_row_imgleft = 2131231350;
			
			public static int organizationselection_farm_row_text = 2131231351;
			
			public static int organizationselection_farm_text = 2131231352;
			
			public static int organizationselection_progressbar = 2131231353;
			
			public static int organizationselection_recyclerview = 2131231354;
			
			public static int organizationselection_row_imgleft = 2131231355;
			
			public static int organizationselection_row_imgselected = 2131231356;
			
			public static int organizationselection_row_text = 2131231357;
			
			public static int organization_details_menu_done = 2131231344;
			
			public static int organization_details_progressbar = 2131231345;
			
			public static int organization_details_recyclerview = 2131231346;
			
			public static int packed = 2131231358;
			
			public static int PageIndicator_Layout = 2131230835;
			
			public static int parallax = 2131231359;
			
			public static int parent = 2131231360;
			
			public static int parentPanel = 2131231361;
			
			public static int parent_matrix = 2131231362;
			
			public static int passwordstrengthbar_bar1 = 2131231363;
			
			public static int passwordstrengthbar_bar2 = 2131231364;
			
			public static int passwordstrengthbar_bar3 = 2131231365;
			
			public static int passwordstrengthbar_bar4 = 2131231366;
			
			public static int passwordstrengthbar_bar5 = 2131231367;
			
			public static int percent = 2131231368;
			
			public static int PhotoDetailInput_Menu_Delete = 2131230836;
			
			public static int PhotoDetailInput_ViewPager = 2131230837;
			
			public static int PhotoDetailPageInput_Container = 2131230838;
			
			public static int PhotoDetailPageInput_SyncFailed = 2131230839;
			
			public static int PhotoDetailPageInput_SyncFailedMessage = 2131230840;
			
			public static int PhotoInput_Menu_Attach = 2131230841;
			
			public static int PhotoInput_Menu_Save = 2131230842;
			
			public static int PhotoInput_NoData = 2131230843;
			
			public static int PhotoInput_ProgressBar = 2131230844;
			
			public static int PhotoInput_RecyclerView = 2131230845;
			
			public static int PhotoInput_Row_Container = 2131230846;
			
			public static int PhotoInput_Row_Remove = 2131230847;
			
			public static int PhotoInput_Row_SyncFailed = 2131230848;
			
			public static int pin = 2131231369;
			
			public static int plot_view = 2131231370;
			
			public static int policy_webview = 2131231371;
			
			public static int progress_circular = 2131231372;
			
			public static int progress_horizontal = 2131231373;
			
			public static int radio = 2131231374;
			
			public static int right = 2131231375;
			
			public static int RightMenu_Footer = 2131230849;
			
			public static int RightMenu_RecyclerView = 2131230850;
			
			public static int right_drawer = 2131231376;
			
			public static int right_icon = 2131231377;
			
			public static int right_menu_layout = 2131231378;
			
			public static int right_menu_row_left_icon = 2131231379;
			
			public static int right_menu_row_text = 2131231380;
			
			public static int right_side = 2131231381;
			
			public static int save_image_matrix = 2131231382;
			
			public static int save_non_transition_alpha = 2131231383;
			
			public static int save_scale_type = 2131231384;
			
			public static int screen = 2131231385;
			
			public static int scroll = 2131231386;
			
			public static int scrollable = 2131231390;
			
			public static int scrollIndicatorDown = 2131231387;
			
			public static int scrollIndicatorUp = 2131231388;
			
			public static int scrollView = 2131231389;
			
			public static int ScrollView = 2131230854;
			
			public static int search_badge = 2131231391;
			
			public static int search_bar = 2131231392;
			
			public static int search_button = 2131231393;
			
			public static int search_close_btn = 2131231394;
			
			public static int search_edit_frame = 2131231395;
			
			public static int search_go_btn = 2131231396;
			
			public static int search_mag_icon = 2131231397;
			
			public static int search_plate = 2131231398;
			
			public static int search_src_text = 2131231399;
			
			public static int search_view = 2131231400;
			
			public static int search_voice_btn = 2131231401;
			
			public static int select_dialog_listview = 2131231402;
			
			public static int select_silolocation_button1 = 2131231403;
			
			public static int select_silolocation_button2 = 2131231404;
			
			public static int select_silolocation_buttonpanel = 2131231405;
			
			public static int select_silolocation_contentpanel = 2131231406;
			
			public static int select_silolocation_icon = 2131231407;
			
			public static int select_silolocation_progressbar = 2131231408;
			
			public static int select_silolocation_recyclerView = 2131231409;
			
			public static int select_silolocation_row_check = 2131231410;
			
			public static int select_silolocation_template = 2131231411;
			
			public static int select_silolocation_title = 2131231412;
			
			public static int semibold = 2131231413;
			
			public static int SGH_GridHeader = 2131230851;
			
			public static int SHIFT = 2131230852;
			
			public static int shortcut = 2131231414;
			
			public static int showCustom = 2131231415;
			
			public static int showHome = 2131231416;
			
			public static int showTitle = 2131231417;
			
			public static int signin_btn_signin = 2131231418;
			
			public static int signin_layout_error = 2131231419;
			
			public static int signin_layout_password = 2131231420;
			
			public static int signin_layout_username = 2131231421;
			
			public static int signin_lbl_error = 2131231422;
			
			public static int signin_lbl_forgotpassword = 2131231423;
			
			public static int signin_lbl_header = 2131231424;
			
			public static int signin_progressbar = 2131231425;
			
			public static int signin_txt_password = 2131231426;
			
			public static int signin_txt_username = 2131231427;
			
			public static int signin_vw_password_status = 2131231428;
			
			public static int signin_vw_username_status = 2131231429;
			
			public static int silo_activity_add_menu_save = 2131231430;
			
			public static int silo_details_menu_save = 2131231431;
			
			public static int silo_details_progressbar = 2131231432;
			
			public static int silo_details_recyclerview = 2131231433;
			
			public static int silo_list_btnadd = 2131231434;
			
			public static int silo_list_edit_row_layout = 2131231435;
			
			public static int silo_list_edit_row_remove = 2131231436;
			
			public static int silo_list_edit_row_reorder = 2131231437;
			
			public static int silo_list_edit_row_text1 = 2131231438;
			
			public static int silo_list_edit_row_text2 = 2131231439;
			
			public static int silo_list_empty = 2131231440;
			
			public static int silo_list_empty_img = 2131231441;
			
			public static int silo_list_empty_txt = 2131231442;
			
			public static int silo_list_layout_btn = 2131231443;
			
			public static int silo_list_menu_edit = 2131231444;
			
			public static int silo_list_menu_save = 2131231445;
			
			public static int silo_list_progressbar = 2131231446;
			
			public static int silo_list_recyclerview_edit = 2131231447;
			
			public static int silo_list_recyclerview_list = 2131231448;
			
			public static int silo_list_view_row_imgright = 2131231449;
			
			public static int silo_list_view_row_layout = 2131231450;
			
			public static int silo_list_view_row_text1 = 2131231451;
			
			public static int silo_list_view_row_text2 = 2131231452;
			
			public static int smallLabel = 2131231453;
			
			public static int snackbar_action = 2131231454;
			
			public static int snackbar_text = 2131231455;
			
			public static int snap = 2131231456;
			
			public static int spacer = 2131231457;
			
			public static int split_action_bar = 2131231458;
			
			public static int splitter = 2131231459;
			
			public static int spread = 2131231460;
			
			public static int spread_inside = 2131231461;
			
			public static int src_atop = 2131231462;
			
			public static int src_in = 2131231463;
			
			public static int src_over = 2131231464;
			
			public static int standard = 2131231465;
			
			public static int start = 2131231466;
			
			public static int status_bar_latest_event_content = 2131231467;
			
			public static int submenuarrow = 2131231468;
			
			public static int submit_area = 2131231469;
			
			public static int SYM = 2131230853;
			
			public static int TabLyt = 2131230855;
			
			public static int tabMode = 2131231470;
			
			public static int TabViewPager = 2131230856;
			
			public static int tab_lyt = 2131231471;
			
			public static int text = 2131231472;
			
			public static int text2 = 2131231473;
			
			public static int textinput_counter = 2131231477;
			
			public static int textinput_error = 2131231478;
			
			public static int textSpacerNoButtons = 2131231474;
			
			public static int textSpacerNoTitle = 2131231475;
			
			public static int text_input_password_toggle = 2131231476;
			
			public static int time = 2131231479;
			
			public static int title = 2131231480;
			
			public static int titleDividerNoCustom = 2131231481;
			
			public static int title_template = 2131231482;
			
			public static int toast_left_icon = 2131231483;
			
			public static int toast_text = 2131231484;
			
			public static int toolbar = 2131231485;
			
			public static int toolbar_title = 2131231486;
			
			public static int top = 2131231487;
			
			public static int topPanel = 2131231488;
			
			public static int touch_outside = 2131231489;
			
			public static int transition_current_scene = 2131231490;
			
			public static int transition_layout_save = 2131231491;
			
			public static int transition_position = 2131231492;
			
			public static int transition_scene_layoutid_cache = 2131231493;
			
			public static int transition_transform = 2131231494;
			
			public static int ui_setting_menu_save = 2131231495;
			
			public static int ui_setting_progressbar = 2131231496;
			
			public static int ui_setting_recyclerview = 2131231497;
			
			public static int uniform = 2131231498;
			
			public static int up = 2131231499;
			
			public static int useLogo = 2131231500;
			
			public static int user_detail_menu_save = 2131231501;
			
			public static int userdetail_btn_skip = 2131231502;
			
			public static int userdetail_progressbar = 2131231503;
			
			public static int userdetail_recyclerview = 2131231504;
			
			public static int userprofile_btn_signout = 2131231505;
			
			public static int userprofile_img = 2131231506;
			
			public static int userprofile_progressbar = 2131231507;
			
			public static int userprofile_recyclerview = 2131231508;
			
			public static int view_offset_helper = 2131231509;
			
			public static int viewpager = 2131231510;
			
			public static int visible = 2131231511;
			
			public static int welcome_btn_createaccount = 2131231512;
			
			public static int welcome_btn_signin = 2131231513;
			
			public static int welcome_buttons_layout = 2131231514;
			
			public static int welcome_img_logo = 2131231515;
			
			public static int welcome_img_settings = 2131231516;
			
			public static int welcome_initialsettings_menu_save = 2131231517;
			
			public static int welcome_initialsettings_progressbar = 2131231518;
			
			public static int welcome_initialsettings_recyclerview = 2131231519;
			
			public static int welcome_invi_view = 2131231520;
			
			public static int welcome_lbl_checking_app_version = 2131231521;
			
			public static int welcome_lbl_trydemo = 2131231522;
			
			public static int welcome_lbl_version = 2131231523;
			
			public static int wide = 2131231524;
			
			public static int withText = 2131231525;
			
			public static int wrap = 2131231526;
			
			public static int wrap_content = 2131231527;
		}
		
		public partial class Color {
			
			// aapt resource value: 2131034112
			public static int assessment_border_color = 2131034112;
			
			// aapt resource value: 2131034113
			public static int assessment_grid_line_color = 2131034113;
			
			// aapt resource value: 2131034114
			public static int assessment_status_action = 2131034114;
			
			// aapt resource value: 2131034115
			public static int assessment_status_attention = 2131034115;
			
			// aapt resource value: 2131034116
			public static int assessment_status_good = 2131034116;
			
			// aapt resource value: 2131034117
			public static int assessment_status_inprogress = 2131034117;
			
			// aapt resource value: 2131034118
			public static int color001 = 2131034118;
			
			// aapt resource value: 2131034119
			public static int color003 = 2131034119;
			
			// aapt resource value: 2131034120
			public static int imageview_tint_white = 2131034120;
			
			// aapt resource value: 2131034121
			public static int textview_black_disabled = 2131034121;
			
			// aapt resource value: 2131034122
			public static int textview_green_normal = 2131034122;
			
			// aapt resource value: 2131034123
			public static int textview_orange_normal = 2131034123;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 2131165184
			public static int app_textview_selector_orange = 2131165184;
			
			// aapt resource value: 2131165185
			public static int app_textview_selector_textblack = 2131165185;
			
			// aapt resource value: 2131165186
			public static int app_vertical_divider = 2131165186;
			
			// aapt resource value: 2131165187
			public static int ico_alert = 2131165187;
			
			// aapt resource value: 2131165188
			public static int ico_barbutton_edit_enabled = 2131165188;
			
			// aapt resource value: 2131165189
			public static int ico_bird_list = 2131165189;
			
			// aapt resource value: 2131165190
			public static int ico_bird_weight = 2131165190;
			
			// aapt resource value: 2131165191
			public static int ico_button_next = 2131165191;
			
			// aapt resource value: 2131165192
			public static int ico_credit = 2131165192;
			
			// aapt resource value: 2131165193
			public static int ico_export = 2131165193;
			
			// aapt resource value: 2131165194
			public static int ico_graph_view = 2131165194;
			
			// aapt resource value: 2131165195
			public static int ico_inprogress = 2131165195;
			
			// aapt resource value: 2131165196
			public static int ico_list_view = 2131165196;
			
			// aapt resource value: 2131165197
			public static int ico_menu_health_assessment = 2131165197;
			
			// aapt resource value: 2131165198
			public static int ico_note = 2131165198;
			
			// aapt resource value: 2131165199
			public static int ico_note_notification = 2131165199;
			
			// aapt resource value: 2131165200
			public static int ico_onboarding_onboarding1 = 2131165200;
			
			// aapt resource value: 2131165201
			public static int ico_onboarding_onboarding2 = 2131165201;
			
			// aapt resource value: 2131165202
			public static int ico_onboarding_onboarding3 = 2131165202;
			
			// aapt resource value: 2131165203
			public static int ico_onboarding_onboarding4 = 2131165203;
			
			// aapt resource value: 2131165204
			public static int ico_reminders = 2131165204;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 2131361792
			public static int activity_actionbar_view = 2131361792;
			
			// aapt resource value: 2131361793
			public static int activity_empty = 2131361793;
			
			// aapt resource value: 2131361794
			public static int dialog_credit = 2131361794;
			
			// aapt resource value: 2131361795
			public static int fragment_animal_detail = 2131361795;
			
			// aapt resource value: 2131361796
			public static int fragment_assessment_birdlist = 2131361796;
			
			// aapt resource value: 2131361797
			public static int fragment_assessment_birdlist_row = 2131361797;
			
			// aapt resource value: 2131361798
			public static int fragment_assessment_card = 2131361798;
			
			// aapt resource value: 2131361799
			public static int fragment_assessment_card_row = 2131361799;
			
			// aapt resource value: 2131361800
			public static int fragment_assessment_grade = 2131361800;
			
			// aapt resource value: 2131361801
			public static int fragment_assessment_grade_page = 2131361801;
			
			// aapt resource value: 2131361802
			public static int fragment_assessment_grade_page_chartrow = 2131361802;
			
			// aapt resource value: 2131361803
			public static int fragment_assessment_grade_page_tablerow = 2131361803;
			
			// aapt resource value: 2131361804
			public static int fragment_assessment_info = 2131361804;
			
			// aapt resource value: 2131361805
			public static int fragment_assessment_note = 2131361805;
			
			// aapt resource value: 2131361806
			public static int fragment_assessment_note_page = 2131361806;
			
			// aapt resource value: 2131361807
			public static int fragment_assessment_onboarding = 2131361807;
			
			// aapt resource value: 2131361808
			public static int fragment_assessment_onboarding_credit = 2131361808;
			
			// aapt resource value: 2131361809
			public static int fragment_assessment_onboarding_page = 2131361809;
			
			// aapt resource value: 2131361810
			public static int fragment_assessment_question = 2131361810;
			
			// aapt resource value: 2131361811
			public static int fragment_assessment_question_selection_row = 2131361811;
			
			// aapt resource value: 2131361812
			public static int list_edit_row_header = 2131361812;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public partial class Menu {
			
			// aapt resource value: 2131427328
			public static int menu_assessment_cards = 2131427328;
			
			// aapt resource value: 2131427329
			public static int menu_assessment_info = 2131427329;
			
			// aapt resource value: 2131427330
			public static int menu_assessment_note = 2131427330;
			
			static Menu()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu()
			{
			}
		}
	}
}
#pragma warning restore 1591
