#pragma warning disable 1591

namespace MILEZO.MOB.Plugins.SiloMngt.UI {
	public partial class Resource {
		
		public partial class Id {
			
			private Id()
			{
			}
		}
		
		public class Color {
			
			// aapt resource value: 2131034112
			public static int cell_divider = 2131034112;
			
			// aapt resource value: 2131034113
			public static int color003 = 2131034113;
			
			// aapt resource value: 2131034114
			public static int color005 = 2131034114;
			
			// aapt resource value: 2131034115
			public static int color007 = 2131034115;
			
			// aapt resource value: 2131034116
			public static int color13 = 2131034116;
			
			// aapt resource value: 2131034117
			public static int color4 = 2131034117;
			
			// aapt resource value: 2131034118
			public static int color5 = 2131034118;
			
			// aapt resource value: 2131034119
			public static int color7 = 2131034119;
			
			// aapt resource value: 2131034120
			public static int imageview_tint_white = 2131034120;
			
			// aapt resource value: 2131034121
			public static int primary_dark = 2131034121;
			
			// aapt resource value: 2131034122
			public static int textview_orange_normal = 2131034122;
			
			// aapt resource value: 2131034123
			public static int textview_white_normal = 2131034123;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public class Integer {
			
			// aapt resource value: 2131296256
			public static int abc_config_activityDefaultDur = 2131296256;
			
			// aapt resource value: 2131296257
			public static int abc_config_activityShortDur = 2131296257;
			
			// aapt resource value: 2131296258
			public static int app_bar_elevation_anim_duration = 2131296258;
			
			// aapt resource value: 2131296259
			public static int bottom_sheet_slide_duration = 2131296259;
			
			// aapt resource value: 2131296260
			public static int cancel_button_image_alpha = 2131296260;
			
			// aapt resource value: 2131296261
			public static int config_tooltipAnimTime = 2131296261;
			
			// aapt resource value: 2131296262
			public static int design_snackbar_text_max_lines = 2131296262;
			
			// aapt resource value: 2131296263
			public static int google_play_services_version = 2131296263;
			
			// aapt resource value: 2131296264
			public static int hide_password_duration = 2131296264;
			
			// aapt resource value: 2131296265
			public static int show_password_duration = 2131296265;
			
			// aapt resource value: 2131296266
			public static int status_bar_notification_info_maxnum = 2131296266;
			
			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer()
			{
			}
		}
		
		public class Layout {
			
			// aapt resource value: 2131361792
			public static int abc_action_bar_title_item = 2131361792;
			
			// aapt resource value: 2131361793
			public static int abc_action_bar_up_container = 2131361793;
			
			// aapt resource value: 2131361794
			public static int abc_action_bar_view_list_nav_layout = 2131361794;
			
			// aapt resource value: 2131361795
			public static int abc_action_menu_item_layout = 2131361795;
			
			// aapt resource value: 2131361796
			public static int abc_action_menu_layout = 2131361796;
			
			// aapt resource value: 2131361797
			public static int abc_action_mode_bar = 2131361797;
			
			// aapt resource value: 2131361798
			public static int abc_action_mode_close_item_material = 2131361798;
			
			// aapt resource value: 2131361799
			public static int abc_activity_chooser_view = 2131361799;
			
			// aapt resource value: 2131361800
			public static int abc_activity_chooser_view_list_item = 2131361800;
			
			// aapt resource value: 2131361801
			public static int abc_alert_dialog_button_bar_material = 2131361801;
			
			// aapt resource value: 2131361802
			public static int abc_alert_dialog_material = 2131361802;
			
			// aapt resource value: 2131361803
			public static int abc_alert_dialog_title_material = 2131361803;
			
			// aapt resource value: 2131361804
			public static int abc_dialog_title_material = 2131361804;
			
			// aapt resource value: 2131361805
			public static int abc_expanded_menu_layout = 2131361805;
			
			// aapt resource value: 2131361806
			public static int abc_list_menu_item_checkbox = 2131361806;
			
			// aapt resource value: 2131361807
			public static int abc_list_menu_item_icon = 2131361807;
			
			// aapt resource value: 2131361808
			public static int abc_list_menu_item_layout = 2131361808;
			
			// aapt resource value: 2131361809
			public static int abc_list_menu_item_radio = 2131361809;
			
			// aapt resource value: 2131361810
			public static int abc_popup_menu_header_item_layout = 2131361810;
			
			// aapt resource value: 2131361811
			public static int abc_popup_menu_item_layout = 2131361811;
			
			// aapt resource value: 2131361812
			public static int abc_screen_content_include = 2131361812;
			
			// aapt resource value: 2131361813
			public static int abc_screen_simple = 2131361813;
			
			// aapt resource value: 2131361814
			public static int abc_screen_simple_overlay_action_mode = 2131361814;
			
			// aapt resource value: 2131361815
			public static int abc_screen_toolbar = 2131361815;
			
			// aapt resource value: 2131361816
			public static int abc_search_dropdown_item_icons_2line = 2131361816;
			
			// aapt resource value: 2131361817
			public static int abc_search_view = 2131361817;
			
			// aapt resource value: 2131361818
			public static int abc_select_dialog_material = 2131361818;
			
			// aapt resource value: 2131361819
			public static int activity_actionbar_search_view = 2131361819;
			
			// aapt resource value: 2131361820
			public static int activity_actionbar_view = 2131361820;
			
			// aapt resource value: 2131361821
			public static int activity_actionbar_view_with_tabs = 2131361821;
			
			// aapt resource value: 2131361822
			public static int activity_empty = 2131361822;
			
			// aapt resource value: 2131361823
			public static int activity_full_screen_actionbar_view = 2131361823;
			
			// aapt resource value: 2131361824
			public static int activity_launcher = 2131361824;
			
			// aapt resource value: 2131361825
			public static int alert_dialog = 2131361825;
			
			// aapt resource value: 2131361826
			public static int design_bottom_navigation_item = 2131361826;
			
			// aapt resource value: 2131361827
			public static int design_bottom_sheet_dialog = 2131361827;
			
			// aapt resource value: 2131361828
			public static int design_layout_snackbar = 2131361828;
			
			// aapt resource value: 2131361829
			public static int design_layout_snackbar_include = 2131361829;
			
			// aapt resource value: 2131361830
			public static int design_layout_tab_icon = 2131361830;
			
			// aapt resource value: 2131361831
			public static int design_layout_tab_text = 2131361831;
			
			// aapt resource value: 2131361832
			public static int design_menu_item_action_area = 2131361832;
			
			// aapt resource value: 2131361833
			public static int design_navigation_item = 2131361833;
			
			// aapt resource value: 2131361834
			public static int design_navigation_item_header = 2131361834;
			
			// aapt resource value: 2131361835
			public static int design_navigation_item_separator = 2131361835;
			
			// aapt resource value: 2131361836
			public static int design_navigation_item_subheader = 2131361836;
			
			// aapt resource value: 2131361837
			public static int design_navigation_menu = 2131361837;
			
			// aapt resource value: 2131361838
			public static int design_navigation_menu_item = 2131361838;
			
			// aapt resource value: 2131361839
			public static int design_text_input_password_icon = 2131361839;
			
			// aapt resource value: 2131361840
			public static int dialog_permission = 2131361840;
			
			// aapt resource value: 2131361841
			public static int feedsupplierinputdialog = 2131361841;
			
			// aapt resource value: 2131361842
			public static int fragment_about = 2131361842;
			
			// aapt resource value: 2131361843
			public static int fragment_attachment = 2131361843;
			
			// aapt resource value: 2131361844
			public static int fragment_attachment_row = 2131361844;
			
			// aapt resource value: 2131361845
			public static int fragment_changeemail_newemail = 2131361845;
			
			// aapt resource value: 2131361846
			public static int fragment_changeemail_password = 2131361846;
			
			// aapt resource value: 2131361847
			public static int fragment_changeemail_status = 2131361847;
			
			// aapt resource value: 2131361848
			public static int fragment_changelog_detail = 2131361848;
			
			// aapt resource value: 2131361849
			public static int fragment_changelog_overview = 2131361849;
			
			// aapt resource value: 2131361850
			public static int fragment_changelog_overview_row = 2131361850;
			
			// aapt resource value: 2131361851
			public static int fragment_changename = 2131361851;
			
			// aapt resource value: 2131361852
			public static int fragment_changepassword_current = 2131361852;
			
			// aapt resource value: 2131361853
			public static int fragment_changepassword_new = 2131361853;
			
			// aapt resource value: 2131361854
			public static int fragment_changepassword_status = 2131361854;
			
			// aapt resource value: 2131361855
			public static int fragment_confirmdelivery = 2131361855;
			
			// aapt resource value: 2131361856
			public static int fragment_confirmorder = 2131361856;
			
			// aapt resource value: 2131361857
			public static int fragment_createaccount_password = 2131361857;
			
			// aapt resource value: 2131361858
			public static int fragment_createaccount_username = 2131361858;
			
			// aapt resource value: 2131361859
			public static int fragment_dataloading = 2131361859;
			
			// aapt resource value: 2131361860
			public static int fragment_editconfirmorder = 2131361860;
			
			// aapt resource value: 2131361861
			public static int fragment_editorder = 2131361861;
			
			// aapt resource value: 2131361862
			public static int fragment_editorderitem_list = 2131361862;
			
			// aapt resource value: 2131361863
			public static int fragment_emailsupport = 2131361863;
			
			// aapt resource value: 2131361869
			public static int fragment_farmedit = 2131361869;
			
			// aapt resource value: 2131361870
			public static int fragment_farmedit_header = 2131361870;
			
			// aapt resource value: 2131361871
			public static int fragment_farmedit_menu = 2131361871;
			
			// aapt resource value: 2131361872
			public static int fragment_farmedit_row = 2131361872;
			
			// aapt resource value: 2131361873
			public static int fragment_farmselection = 2131361873;
			
			// aapt resource value: 2131361874
			public static int fragment_farmselection_header = 2131361874;
			
			// aapt resource value: 2131361875
			public static int fragment_farmselection_menu = 2131361875;
			
			// aapt resource value: 2131361876
			public static int fragment_farmselection_row = 2131361876;
			
			// aapt resource value: 2131361877
			public static int fragment_farmsettings = 2131361877;
			
			// aapt resource value: 2131361864
			public static int fragment_farm_details = 2131361864;
			
			// aapt resource value: 2131361865
			public static int fragment_farm_reselect = 2131361865;
			
			// aapt resource value: 2131361866
			public static int fragment_farm_reselect_row = 2131361866;
			
			// aapt resource value: 2131361867
			public static int fragment_farm_setup = 2131361867;
			
			// aapt resource value: 2131361868
			public static int fragment_farm_wizard = 2131361868;
			
			// aapt resource value: 2131361878
			public static int fragment_forgotpassword = 2131361878;
			
			// aapt resource value: 2131361879
			public static int fragment_forgotpassword_status = 2131361879;
			
			// aapt resource value: 2131361880
			public static int fragment_house_details = 2131361880;
			
			// aapt resource value: 2131361881
			public static int fragment_house_list = 2131361881;
			
			// aapt resource value: 2131361882
			public static int fragment_house_list_edit_row = 2131361882;
			
			// aapt resource value: 2131361883
			public static int fragment_house_list_view_row = 2131361883;
			
			// aapt resource value: 2131361884
			public static int fragment_neworder = 2131361884;
			
			// aapt resource value: 2131361886
			public static int fragment_neworderitem = 2131361886;
			
			// aapt resource value: 2131361885
			public static int fragment_neworder_status = 2131361885;
			
			// aapt resource value: 2131361887
			public static int fragment_orderhistory = 2131361887;
			
			// aapt resource value: 2131361888
			public static int fragment_orderhistory_row = 2131361888;
			
			// aapt resource value: 2131361889
			public static int fragment_orderitem_list = 2131361889;
			
			// aapt resource value: 2131361890
			public static int fragment_ordersummary = 2131361890;
			
			// aapt resource value: 2131361892
			public static int fragment_organizationselection = 2131361892;
			
			// aapt resource value: 2131361893
			public static int fragment_organizationselection_farm = 2131361893;
			
			// aapt resource value: 2131361894
			public static int fragment_organizationselection_farm_row = 2131361894;
			
			// aapt resource value: 2131361895
			public static int fragment_organizationselection_row = 2131361895;
			
			// aapt resource value: 2131361891
			public static int fragment_organization_details = 2131361891;
			
			// aapt resource value: 2131361896
			public static int fragment_policy = 2131361896;
			
			// aapt resource value: 2131361897
			public static int fragment_recentorder = 2131361897;
			
			// aapt resource value: 2131361898
			public static int fragment_recentorder_row = 2131361898;
			
			// aapt resource value: 2131361899
			public static int fragment_signin = 2131361899;
			
			// aapt resource value: 2131361905
			public static int fragment_silodetailedit = 2131361905;
			
			// aapt resource value: 2131361906
			public static int fragment_silolog = 2131361906;
			
			// aapt resource value: 2131361907
			public static int fragment_silolog_row = 2131361907;
			
			// aapt resource value: 2131361908
			public static int fragment_silooverview = 2131361908;
			
			// aapt resource value: 2131361909
			public static int fragment_silooverview_row = 2131361909;
			
			// aapt resource value: 2131361900
			public static int fragment_silo_activity = 2131361900;
			
			// aapt resource value: 2131361901
			public static int fragment_silo_details = 2131361901;
			
			// aapt resource value: 2131361902
			public static int fragment_silo_list = 2131361902;
			
			// aapt resource value: 2131361903
			public static int fragment_silo_list_edit_row = 2131361903;
			
			// aapt resource value: 2131361904
			public static int fragment_silo_list_view_row = 2131361904;
			
			// aapt resource value: 2131361910
			public static int fragment_ui_setting = 2131361910;
			
			// aapt resource value: 2131361911
			public static int fragment_userdetail = 2131361911;
			
			// aapt resource value: 2131361912
			public static int fragment_userprofile = 2131361912;
			
			// aapt resource value: 2131361913
			public static int fragment_welcome = 2131361913;
			
			// aapt resource value: 2131361914
			public static int fragment_welcome_initialsettings = 2131361914;
			
			// aapt resource value: 2131361915
			public static int glist_header = 2131361915;
			
			// aapt resource value: 2131361916
			public static int glist_row = 2131361916;
			
			// aapt resource value: 2131361917
			public static int glist_text_cell = 2131361917;
			
			// aapt resource value: 2131361918
			public static int grid = 2131361918;
			
			// aapt resource value: 2131361919
			public static int grid_header = 2131361919;
			
			// aapt resource value: 2131361920
			public static int grid_header_cell = 2131361920;
			
			// aapt resource value: 2131361921
			public static int grid_header_first_cell = 2131361921;
			
			// aapt resource value: 2131361922
			public static int grid_row = 2131361922;
			
			// aapt resource value: 2131361923
			public static int grid_text_cell = 2131361923;
			
			// aapt resource value: 2131361924
			public static int grid_text_first_cell = 2131361924;
			
			// aapt resource value: 2131361925
			public static int inputdialog_date = 2131361925;
			
			// aapt resource value: 2131361926
			public static int inputdialog_datetime = 2131361926;
			
			// aapt resource value: 2131361927
			public static int inputdialog_enum = 2131361927;
			
			// aapt resource value: 2131361928
			public static int inputdialog_enum_row = 2131361928;
			
			// aapt resource value: 2131361929
			public static int inputdialog_numeric = 2131361929;
			
			// aapt resource value: 2131361930
			public static int inputdialog_numericv2 = 2131361930;
			
			// aapt resource value: 2131361931
			public static int inputdialog_object = 2131361931;
			
			// aapt resource value: 2131361932
			public static int inputdialog_object_row = 2131361932;
			
			// aapt resource value: 2131361933
			public static int inputdialog_object_row_addnew = 2131361933;
			
			// aapt resource value: 2131361934
			public static int inputdialog_select_silolocation = 2131361934;
			
			// aapt resource value: 2131361935
			public static int inputdialog_select_silolocation_row = 2131361935;
			
			// aapt resource value: 2131361936
			public static int inputdialog_time = 2131361936;
			
			// aapt resource value: 2131361937
			public static int inputfragment_photo = 2131361937;
			
			// aapt resource value: 2131361938
			public static int inputfragment_photo_detail = 2131361938;
			
			// aapt resource value: 2131361939
			public static int inputfragment_photo_detail_menu = 2131361939;
			
			// aapt resource value: 2131361940
			public static int inputfragment_photo_detail_page = 2131361940;
			
			// aapt resource value: 2131361941
			public static int inputfragment_photo_menu = 2131361941;
			
			// aapt resource value: 2131361942
			public static int inputfragment_photo_row = 2131361942;
			
			// aapt resource value: 2131361943
			public static int left_menu = 2131361943;
			
			// aapt resource value: 2131361944
			public static int left_menu_row_farm_name = 2131361944;
			
			// aapt resource value: 2131361945
			public static int left_menu_row_general = 2131361945;
			
			// aapt resource value: 2131361946
			public static int left_menu_row_profile = 2131361946;
			
			// aapt resource value: 2131361947
			public static int left_menu_row_reselect_farm = 2131361947;
			
			// aapt resource value: 2131361948
			public static int left_menu_row_select_farm = 2131361948;
			
			// aapt resource value: 2131361949
			public static int left_menu_row_select_farm_header = 2131361949;
			
			// aapt resource value: 2131361950
			public static int left_menu_row_silo = 2131361950;
			
			// aapt resource value: 2131361951
			public static int left_menu_row_sync_status = 2131361951;
			
			// aapt resource value: 2131361952
			public static int list_edit_row_address = 2131361952;
			
			// aapt resource value: 2131361953
			public static int list_edit_row_boolean = 2131361953;
			
			// aapt resource value: 2131361954
			public static int list_edit_row_default = 2131361954;
			
			// aapt resource value: 2131361955
			public static int list_edit_row_divider = 2131361955;
			
			// aapt resource value: 2131361956
			public static int list_edit_row_header = 2131361956;
			
			// aapt resource value: 2131361957
			public static int list_edit_row_string = 2131361957;
			
			// aapt resource value: 2131361958
			public static int list_header_row_textgray_blackbg = 2131361958;
			
			// aapt resource value: 2131361959
			public static int list_orderamountlimit_row = 2131361959;
			
			// aapt resource value: 2131361961
			public static int list_orderiteminfoedit_row = 2131361961;
			
			// aapt resource value: 2131361960
			public static int list_orderiteminfo_row = 2131361960;
			
			// aapt resource value: 2131361962
			public static int list_row_header = 2131361962;
			
			// aapt resource value: 2131361963
			public static int menu_actionbar_right_drawer = 2131361963;
			
			// aapt resource value: 2131361964
			public static int menu_actionbar_search_panel = 2131361964;
			
			// aapt resource value: 2131361965
			public static int notification_action = 2131361965;
			
			// aapt resource value: 2131361966
			public static int notification_action_tombstone = 2131361966;
			
			// aapt resource value: 2131361967
			public static int notification_media_action = 2131361967;
			
			// aapt resource value: 2131361968
			public static int notification_media_cancel_action = 2131361968;
			
			// aapt resource value: 2131361969
			public static int notification_template_big_media = 2131361969;
			
			// aapt resource value: 2131361970
			public static int notification_template_big_media_custom = 2131361970;
			
			// aapt resource value: 2131361971
			public static int notification_template_big_media_narrow = 2131361971;
			
			// aapt resource value: 2131361972
			public static int notification_template_big_media_narrow_custom = 2131361972;
			
			// aapt resource value: 2131361973
			public static int notification_template_custom_big = 2131361973;
			
			// aapt resource value: 2131361974
			public static int notification_template_icon_group = 2131361974;
			
			// aapt resource value: 2131361975
			public static int notification_template_lines_media = 2131361975;
			
			// aapt resource value: 2131361976
			public static int notification_template_media = 2131361976;
			
			// aapt resource value: 2131361977
			public static int notification_template_media_custom = 2131361977;
			
			// aapt resource value: 2131361978
			public static int notification_template_part_chronometer = 2131361978;
			
			// aapt resource value: 2131361979
			public static int notification_template_part_time = 2131361979;
			
			// aapt resource value: 2131361980
			public static int right_menu = 2131361980;
			
			// aapt resource value: 2131361981
			public static int right_menu_list_row = 2131361981;
			
			// aapt resource value: 2131361982
			public static int select_dialog_item_material = 2131361982;
			
			// aapt resource value: 2131361983
			public static int select_dialog_multichoice_material = 2131361983;
			
			// aapt resource value: 2131361984
			public static int select_dialog_singlechoice_material = 2131361984;
			
			// aapt resource value: 2131361985
			public static int support_simple_spinner_dropdown_item = 2131361985;
			
			// aapt resource value: 2131361986
			public static int tooltip = 2131361986;
			
			// aapt resource value: 2131361987
			public static int widget_edittext = 2131361987;
			
			// aapt resource value: 2131361988
			public static int widget_fbpbutton = 2131361988;
			
			// aapt resource value: 2131361989
			public static int widget_gridcardview = 2131361989;
			
			// aapt resource value: 2131361990
			public static int widget_pageindicator = 2131361990;
			
			// aapt resource value: 2131361991
			public static int widget_passwordstrengthbar = 2131361991;
			
			// aapt resource value: 2131361992
			public static int widget_toast = 2131361992;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public class Menu {
			
			// aapt resource value: 2131427328
			public static int menu_changelog_detail = 2131427328;
			
			// aapt resource value: 2131427329
			public static int menu_changename = 2131427329;
			
			// aapt resource value: 2131427330
			public static int menu_confirm_delivery_add = 2131427330;
			
			// aapt resource value: 2131427331
			public static int menu_emailsupport = 2131427331;
			
			// aapt resource value: 2131427332
			public static int menu_farm_details = 2131427332;
			
			// aapt resource value: 2131427333
			public static int menu_house_details = 2131427333;
			
			// aapt resource value: 2131427334
			public static int menu_house_list = 2131427334;
			
			// aapt resource value: 2131427335
			public static int menu_order_item_add = 2131427335;
			
			// aapt resource value: 2131427336
			public static int menu_order_item_list = 2131427336;
			
			// aapt resource value: 2131427337
			public static int menu_order_summary = 2131427337;
			
			// aapt resource value: 2131427338
			public static int menu_organization_details = 2131427338;
			
			// aapt resource value: 2131427339
			public static int menu_silo_activity_add = 2131427339;
			
			// aapt resource value: 2131427340
			public static int menu_silo_activity_edit = 2131427340;
			
			// aapt resource value: 2131427342
			public static int menu_silo_details = 2131427342;
			
			// aapt resource value: 2131427341
			public static int menu_silo_detail_edit = 2131427341;
			
			// aapt resource value: 2131427343
			public static int menu_silo_list = 2131427343;
			
			// aapt resource value: 2131427344
			public static int menu_ui_setting = 2131427344;
			
			// aapt resource value: 2131427345
			public static int menu_userdetail = 2131427345;
			
			// aapt resource value: 2131427346
			public static int menu_welcome_initialsettings = 2131427346;
			
			static Menu()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu()
			{
			}
		}
		
		public class Mipmap {
			
			// aapt resource value: 2131492864
			public static int ic_launcher = 2131492864;
			
			// aapt resource value: 2131492865
			public static int ic_launcher_round = 2131492865;
			
			static Mipmap()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap()
			{
			}
		}
		
		public class String {
			
			// aapt resource value: 2131558400
			public static int abc_action_bar_home_description = 2131558400;
			
			// aapt resource value: 2131558401
			public static int abc_action_bar_home_description_format = 2131558401;
			
			// aapt resource value: 2131558402
			public static int abc_action_bar_home_subtitle_description_format = 2131558402;
			
			// aapt resource value: 2131558403
			public static int abc_action_bar_up_description = 2131558403;
			
			// aapt resource value: 2131558404
			public static int abc_action_menu_overflow_description = 2131558404;
			
			// aapt resource value: 2131558405
			public static int abc_action_mode_done = 2131558405;
			
			// aapt resource value: 2131558407
			public static int abc_activitychooserview_choose_application = 2131558407;
			
			// aapt resource value: 2131558406
			public static int abc_activity_chooser_view_see_all = 2131558406;
			
			// aapt resource value: 2131558408
			public static int abc_capital_off = 2131558408;
			
			// aapt resource value: 2131558409
			public static int abc_capital_on = 2131558409;
			
			// aapt resource value: 2131558410
			public static int abc_font_family_body_1_material = 2131558410;
			
			// aapt resource value: 2131558411
			public static int abc_font_family_body_2_material = 2131558411;
			
			// aapt resource value: 2131558412
			public static int abc_font_family_button_material = 2131558412;
			
			// aapt resource value: 2131558413
			public static int abc_font_family_caption_material = 2131558413;
			
			// aapt resource value: 2131558414
			public static int abc_font_family_display_1_material = 2131558414;
			
			// aapt resource value: 2131558415
			public static int abc_font_family_display_2_material = 2131558415;
			
			// aapt resource value: 2131558416
			public static int abc_font_family_display_3_material = 2131558416;
			
			// aapt resource value: 2131558417
			public static int abc_font_family_display_4_material = 2131558417;
			
			// aapt resource value: 2131558418
			public static int abc_font_family_headline_material = 2131558418;
			
			// aapt resource value: 2131558419
			public static int abc_font_family_menu_material = 2131558419;
			
			// aapt resource value: 2131558420
			public static int abc_font_family_subhead_material = 2131558420;
			
			// aapt resource value: 2131558421
			public static int abc_font_family_title_material = 2131558421;
			
			// aapt resource value: 2131558423
			public static int abc_searchview_description_clear = 2131558423;
			
			// aapt resource value: 2131558424
			public static int abc_searchview_description_query = 2131558424;
			
			// aapt resource value: 2131558425
			public static int abc_searchview_description_search = 2131558425;
			
			// aapt resource value: 2131558426
			public static int abc_searchview_description_submit = 2131558426;
			
			// aapt resource value: 2131558427
			public static int abc_searchview_description_voice = 2131558427;
			
			// aapt resource value: 2131558422
			public static int abc_search_hint = 2131558422;
			
			// aapt resource value: 2131558428
			public static int abc_shareactionprovider_share_with = 2131558428;
			
			// aapt resource value: 2131558429
			public static int abc_shareactionprovider_share_with_application = 2131558429;
			
			// aapt resource value: 2131558430
			public static int abc_toolbar_collapse_description = 2131558430;
			
			// aapt resource value: 2131558432
			public static int appbar_scrolling_view_behavior = 2131558432;
			
			// aapt resource value: 2131558431
			public static int app_name = 2131558431;
			
			// aapt resource value: 2131558433
			public static int bottom_sheet_behavior = 2131558433;
			
			// aapt resource value: 2131558434
			public static int character_counter_pattern = 2131558434;
			
			// aapt resource value: 2131558435
			public static int common_google_play_services_enable_button = 2131558435;
			
			// aapt resource value: 2131558436
			public static int common_google_play_services_enable_text = 2131558436;
			
			// aapt resource value: 2131558437
			public static int common_google_play_services_enable_title = 2131558437;
			
			// aapt resource value: 2131558438
			public static int common_google_play_services_install_button = 2131558438;
			
			// aapt resource value: 2131558439
			public static int common_google_play_services_install_text = 2131558439;
			
			// aapt resource value: 2131558440
			public static int common_google_play_services_install_title = 2131558440;
			
			// aapt resource value: 2131558441
			public static int common_google_play_services_notification_ticker = 2131558441;
			
			// aapt resource value: 2131558442
			public static int common_google_play_services_unknown_issue = 2131558442;
			
			// aapt resource value: 2131558443
			public static int common_google_play_services_unsupported_text = 2131558443;
			
			// aapt resource value: 2131558444
			public static int common_google_play_services_update_button = 2131558444;
			
			// aapt resource value: 2131558445
			public static int common_google_play_services_update_text = 2131558445;
			
			// aapt resource value: 2131558446
			public static int common_google_play_services_update_title = 2131558446;
			
			// aapt resource value: 2131558447
			public static int common_google_play_services_updating_text = 2131558447;
			
			// aapt resource value: 2131558448
			public static int common_google_play_services_wear_update_text = 2131558448;
			
			// aapt resource value: 2131558449
			public static int common_open_on_phone = 2131558449;
			
			// aapt resource value: 2131558450
			public static int common_signin_button_text = 2131558450;
			
			// aapt resource value: 2131558451
			public static int common_signin_button_text_long = 2131558451;
			
			// aapt resource value: 2131558452
			public static int deeplink_app_name = 2131558452;
			
			// aapt resource value: 2131558453
			public static int fcm_fallback_notification_channel_label = 2131558453;
			
			// aapt resource value: 2131558454
			public static int password_toggle_content_description = 2131558454;
			
			// aapt resource value: 2131558455
			public static int path_password_eye = 2131558455;
			
			// aapt resource value: 2131558456
			public static int path_password_eye_mask_strike_through = 2131558456;
			
			// aapt resource value: 2131558457
			public static int path_password_eye_mask_visible = 2131558457;
			
			// aapt resource value: 2131558458
			public static int path_password_strike_through = 2131558458;
			
			// aapt resource value: 2131558459
			public static int search_menu_title = 2131558459;
			
			// aapt resource value: 2131558460
			public static int status_bar_notification_info_overflow = 2131558460;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
	}
}
#pragma warning restore 1591
