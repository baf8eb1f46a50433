#pragma warning disable 1591

namespace MILEZO.MOB.Plugins.SiloMngt.UI
{
	public partial class Resource
	{
		public partial class Drawable
		{
			
			// aapt resource value: 0x7f070006
			public static int abc_ab_share_pack_mtrl_alpha = 2131165190;
			
			// aapt resource value: 0x7f070007
			public static int abc_action_bar_item_background_material = 2131165191;
			
			// aapt resource value: 0x7f070008
			public static int abc_btn_borderless_material = 2131165192;
			
			// aapt resource value: 0x7f070009
			public static int abc_btn_check_material = 2131165193;
			
			// aapt resource value: 0x7f07000a
			public static int abc_btn_check_to_on_mtrl_000 = 2131165194;
			
			// aapt resource value: 0x7f07000b
			public static int abc_btn_check_to_on_mtrl_015 = 2131165195;
			
			// aapt resource value: 0x7f07000c
			public static int abc_btn_colored_material = 2131165196;
			
			// aapt resource value: 0x7f07000d
			public static int abc_btn_default_mtrl_shape = 2131165197;
			
			// aapt resource value: 0x7f07000e
			public static int abc_btn_radio_material = 2131165198;
			
			// aapt resource value: 0x7f07000f
			public static int abc_btn_radio_to_on_mtrl_000 = 2131165199;
			
			// aapt resource value: 0x7f070010
			public static int abc_btn_radio_to_on_mtrl_015 = 2131165200;
			
			// aapt resource value: 0x7f070011
			public static int abc_btn_switch_to_on_mtrl_00001 = 2131165201;
			
			// aapt resource value: 0x7f070012
			public static int abc_btn_switch_to_on_mtrl_00012 = 2131165202;
			
			// aapt resource value: 0x7f070013
			public static int abc_cab_background_internal_bg = 2131165203;
			
			// aapt resource value: 0x7f070014
			public static int abc_cab_background_top_material = 2131165204;
			
			// aapt resource value: 0x7f070015
			public static int abc_cab_background_top_mtrl_alpha = 2131165205;
			
			// aapt resource value: 0x7f070016
			public static int abc_control_background_material = 2131165206;
			
			// aapt resource value: 0x7f070017
			public static int abc_dialog_material_background = 2131165207;
			
			// aapt resource value: 0x7f070018
			public static int abc_edit_text_material = 2131165208;
			
			// aapt resource value: 0x7f070019
			public static int abc_ic_ab_back_material = 2131165209;
			
			// aapt resource value: 0x7f07001a
			public static int abc_ic_arrow_drop_right_black_24dp = 2131165210;
			
			// aapt resource value: 0x7f07001b
			public static int abc_ic_clear_material = 2131165211;
			
			// aapt resource value: 0x7f07001c
			public static int abc_ic_commit_search_api_mtrl_alpha = 2131165212;
			
			// aapt resource value: 0x7f07001d
			public static int abc_ic_go_search_api_material = 2131165213;
			
			// aapt resource value: 0x7f07001e
			public static int abc_ic_menu_copy_mtrl_am_alpha = 2131165214;
			
			// aapt resource value: 0x7f07001f
			public static int abc_ic_menu_cut_mtrl_alpha = 2131165215;
			
			// aapt resource value: 0x7f070020
			public static int abc_ic_menu_overflow_material = 2131165216;
			
			// aapt resource value: 0x7f070021
			public static int abc_ic_menu_paste_mtrl_am_alpha = 2131165217;
			
			// aapt resource value: 0x7f070022
			public static int abc_ic_menu_selectall_mtrl_alpha = 2131165218;
			
			// aapt resource value: 0x7f070023
			public static int abc_ic_menu_share_mtrl_alpha = 2131165219;
			
			// aapt resource value: 0x7f070024
			public static int abc_ic_search_api_material = 2131165220;
			
			// aapt resource value: 0x7f070025
			public static int abc_ic_star_black_16dp = 2131165221;
			
			// aapt resource value: 0x7f070026
			public static int abc_ic_star_black_36dp = 2131165222;
			
			// aapt resource value: 0x7f070027
			public static int abc_ic_star_black_48dp = 2131165223;
			
			// aapt resource value: 0x7f070028
			public static int abc_ic_star_half_black_16dp = 2131165224;
			
			// aapt resource value: 0x7f070029
			public static int abc_ic_star_half_black_36dp = 2131165225;
			
			// aapt resource value: 0x7f07002a
			public static int abc_ic_star_half_black_48dp = 2131165226;
			
			// aapt resource value: 0x7f07002b
			public static int abc_ic_voice_search_api_material = 2131165227;
			
			// aapt resource value: 0x7f07002c
			public static int abc_item_background_holo_dark = 2131165228;
			
			// aapt resource value: 0x7f07002d
			public static int abc_item_background_holo_light = 2131165229;
			
			// aapt resource value: 0x7f07002e
			public static int abc_list_divider_mtrl_alpha = 2131165230;
			
			// aapt resource value: 0x7f07002f
			public static int abc_list_focused_holo = 2131165231;
			
			// aapt resource value: 0x7f070030
			public static int abc_list_longpressed_holo = 2131165232;
			
			// aapt resource value: 0x7f070031
			public static int abc_list_pressed_holo_dark = 2131165233;
			
			// aapt resource value: 0x7f070032
			public static int abc_list_pressed_holo_light = 2131165234;
			
			// aapt resource value: 0x7f070033
			public static int abc_list_selector_background_transition_holo_dark = 2131165235;
			
			// aapt resource value: 0x7f070034
			public static int abc_list_selector_background_transition_holo_light = 2131165236;
			
			// aapt resource value: 0x7f070035
			public static int abc_list_selector_disabled_holo_dark = 2131165237;
			
			// aapt resource value: 0x7f070036
			public static int abc_list_selector_disabled_holo_light = 2131165238;
			
			// aapt resource value: 0x7f070037
			public static int abc_list_selector_holo_dark = 2131165239;
			
			// aapt resource value: 0x7f070038
			public static int abc_list_selector_holo_light = 2131165240;
			
			// aapt resource value: 0x7f070039
			public static int abc_menu_hardkey_panel_mtrl_mult = 2131165241;
			
			// aapt resource value: 0x7f07003a
			public static int abc_popup_background_mtrl_mult = 2131165242;
			
			// aapt resource value: 0x7f07003b
			public static int abc_ratingbar_indicator_material = 2131165243;
			
			// aapt resource value: 0x7f07003c
			public static int abc_ratingbar_material = 2131165244;
			
			// aapt resource value: 0x7f07003d
			public static int abc_ratingbar_small_material = 2131165245;
			
			// aapt resource value: 0x7f07003e
			public static int abc_scrubber_control_off_mtrl_alpha = 2131165246;
			
			// aapt resource value: 0x7f07003f
			public static int abc_scrubber_control_to_pressed_mtrl_000 = 2131165247;
			
			// aapt resource value: 0x7f070040
			public static int abc_scrubber_control_to_pressed_mtrl_005 = 2131165248;
			
			// aapt resource value: 0x7f070041
			public static int abc_scrubber_primary_mtrl_alpha = 2131165249;
			
			// aapt resource value: 0x7f070042
			public static int abc_scrubber_track_mtrl_alpha = 2131165250;
			
			// aapt resource value: 0x7f070043
			public static int abc_seekbar_thumb_material = 2131165251;
			
			// aapt resource value: 0x7f070044
			public static int abc_seekbar_tick_mark_material = 2131165252;
			
			// aapt resource value: 0x7f070045
			public static int abc_seekbar_track_material = 2131165253;
			
			// aapt resource value: 0x7f070046
			public static int abc_spinner_mtrl_am_alpha = 2131165254;
			
			// aapt resource value: 0x7f070047
			public static int abc_spinner_textfield_background_material = 2131165255;
			
			// aapt resource value: 0x7f070048
			public static int abc_switch_thumb_material = 2131165256;
			
			// aapt resource value: 0x7f070049
			public static int abc_switch_track_mtrl_alpha = 2131165257;
			
			// aapt resource value: 0x7f07004a
			public static int abc_tab_indicator_material = 2131165258;
			
			// aapt resource value: 0x7f07004b
			public static int abc_tab_indicator_mtrl_alpha = 2131165259;
			
			// aapt resource value: 0x7f07004c
			public static int abc_text_cursor_material = 2131165260;
			
			// aapt resource value: 0x7f07004d
			public static int abc_text_select_handle_left_mtrl_dark = 2131165261;
			
			// aapt resource value: 0x7f07004e
			public static int abc_text_select_handle_left_mtrl_light = 2131165262;
			
			// aapt resource value: 0x7f07004f
			public static int abc_text_select_handle_middle_mtrl_dark = 2131165263;
			
			// aapt resource value: 0x7f070050
			public static int abc_text_select_handle_middle_mtrl_light = 2131165264;
			
			// aapt resource value: 0x7f070051
			public static int abc_text_select_handle_right_mtrl_dark = 2131165265;
			
			// aapt resource value: 0x7f070052
			public static int abc_text_select_handle_right_mtrl_light = 2131165266;
			
			// aapt resource value: 0x7f070053
			public static int abc_textfield_activated_mtrl_alpha = 2131165267;
			
			// aapt resource value: 0x7f070054
			public static int abc_textfield_default_mtrl_alpha = 2131165268;
			
			// aapt resource value: 0x7f070055
			public static int abc_textfield_search_activated_mtrl_alpha = 2131165269;
			
			// aapt resource value: 0x7f070056
			public static int abc_textfield_search_default_mtrl_alpha = 2131165270;
			
			// aapt resource value: 0x7f070057
			public static int abc_textfield_search_material = 2131165271;
			
			// aapt resource value: 0x7f070058
			public static int abc_vector_test = 2131165272;
			
			// aapt resource value: 0x7f070059
			public static int app_background = 2131165273;
			
			// aapt resource value: 0x7f07005a
			public static int app_background_splash = 2131165274;
			
			// aapt resource value: 0x7f07005b
			public static int app_button = 2131165275;
			
			// aapt resource value: 0x7f07005c
			public static int app_button_selector = 2131165276;
			
			// aapt resource value: 0x7f07005d
			public static int app_checkbox_selector = 2131165277;
			
			// aapt resource value: 0x7f07005e
			public static int app_edittext = 2131165278;
			
			// aapt resource value: 0x7f07005f
			public static int app_edittext_drag_selector = 2131165279;
			
			// aapt resource value: 0x7f070060
			public static int app_edittext_selector = 2131165280;
			
			// aapt resource value: 0x7f070061
			public static int app_edittext_selector_text = 2131165281;
			
			// aapt resource value: 0x7f070062
			public static int app_fbpbuttonrow_secondarytext_selector = 2131165282;
			
			// aapt resource value: 0x7f070063
			public static int app_grid_cell_border = 2131165283;
			
			// aapt resource value: 0x7f070064
			public static int app_grid_cell_shadow = 2131165284;
			
			// aapt resource value: 0x7f070065
			public static int app_grid_first_cell_slash_line = 2131165285;
			
			// aapt resource value: 0x7f070066
			public static int app_grid_selector = 2131165286;
			
			// aapt resource value: 0x7f070067
			public static int app_grid_selector_selected = 2131165287;
			
			// aapt resource value: 0x7f070068
			public static int app_grid_tile_selector = 2131165288;
			
			// aapt resource value: 0x7f070069
			public static int app_grid_tile_selector_pressed = 2131165289;
			
			// aapt resource value: 0x7f07006a
			public static int app_grid_tile_selector_selected = 2131165290;
			
			// aapt resource value: 0x7f07006b
			public static int app_horizontal_divider = 2131165291;
			
			// aapt resource value: 0x7f07006c
			public static int app_image_button_primarycolor_tint_selector = 2131165292;
			
			// aapt resource value: 0x7f07006d
			public static int app_image_button_tint_selector = 2131165293;
			
			// aapt resource value: 0x7f07006e
			public static int app_list_selector = 2131165294;
			
			// aapt resource value: 0x7f07006f
			public static int app_list_selector_pressed = 2131165295;
			
			// aapt resource value: 0x7f070070
			public static int app_list_selector_selected = 2131165296;
			
			// aapt resource value: 0x7f070071
			public static int app_list_selector_white = 2131165297;
			
			// aapt resource value: 0x7f070072
			public static int app_list_selector_white_pressed = 2131165298;
			
			// aapt resource value: 0x7f070073
			public static int app_list_textview_profile = 2131165299;
			
			// aapt resource value: 0x7f070074
			public static int app_noteedittext_bg = 2131165300;
			
			// aapt resource value: 0x7f070075
			public static int app_noteedittext_selector_text = 2131165301;
			
			// aapt resource value: 0x7f070076
			public static int app_radiobutton_selector = 2131165302;
			
			// aapt resource value: 0x7f070077
			public static int app_switch_thumb_selector = 2131165303;
			
			// aapt resource value: 0x7f070078
			public static int app_switch_track_selector = 2131165304;
			
			// aapt resource value: 0x7f070079
			public static int app_textview_rounded_corner = 2131165305;
			
			// aapt resource value: 0x7f07007a
			public static int app_textview_rounded_corner_light_grey_white = 2131165306;
			
			// aapt resource value: 0x7f07007b
			public static int app_textview_rounded_corner_selector = 2131165307;
			
			// aapt resource value: 0x7f07007c
			public static int app_textview_rounded_corner_white = 2131165308;
			
			// aapt resource value: 0x7f07007d
			public static int app_textview_selector_addnew = 2131165309;
			
			// aapt resource value: 0x7f07007e
			public static int app_textview_selector_orange = 2131165310;
			
			// aapt resource value: 0x7f07007f
			public static int app_textview_selector_textblack = 2131165311;
			
			// aapt resource value: 0x7f070080
			public static int app_textview_selector_textgray = 2131165312;
			
			// aapt resource value: 0x7f070081
			public static int app_textview_selector_textwhite = 2131165313;
			
			// aapt resource value: 0x7f070082
			public static int app_textview_text_selector = 2131165314;
			
			// aapt resource value: 0x7f070083
			public static int app_title_attachment_selector = 2131165315;
			
			// aapt resource value: 0x7f070084
			public static int app_title_check_button = 2131165316;
			
			// aapt resource value: 0x7f070085
			public static int app_title_delete_button = 2131165317;
			
			// aapt resource value: 0x7f070086
			public static int app_title_edit_button = 2131165318;
			
			// aapt resource value: 0x7f070087
			public static int app_vertical_divider = 2131165319;
			
			// aapt resource value: 0x7f070088
			public static int arrow_up = 2131165320;
			
			// aapt resource value: 0x7f070089
			public static int avd_hide_password = 2131165321;
			
			// aapt resource value: 0x7f07008a
			public static int avd_show_password = 2131165322;
			
			// aapt resource value: 0x7f07008b
			public static int button_disabled = 2131165323;
			
			// aapt resource value: 0x7f07008c
			public static int button_grey_text_selector = 2131165324;
			
			// aapt resource value: 0x7f07008d
			public static int button_selected = 2131165325;
			
			// aapt resource value: 0x7f07008e
			public static int button_selected_focused = 2131165326;
			
			// aapt resource value: 0x7f07008f
			public static int button_selected_pressed = 2131165327;
			
			// aapt resource value: 0x7f070090
			public static int button_unselected = 2131165328;
			
			// aapt resource value: 0x7f070091
			public static int button_unselected_focused = 2131165329;
			
			// aapt resource value: 0x7f070092
			public static int button_unselected_pressed = 2131165330;
			
			// aapt resource value: 0x7f070093
			public static int common_full_open_on_phone = 2131165331;
			
			// aapt resource value: 0x7f070094
			public static int common_google_signin_btn_icon_dark = 2131165332;
			
			// aapt resource value: 0x7f070095
			public static int common_google_signin_btn_icon_dark_focused = 2131165333;
			
			// aapt resource value: 0x7f070096
			public static int common_google_signin_btn_icon_dark_normal = 2131165334;
			
			// aapt resource value: 0x7f070097
			public static int common_google_signin_btn_icon_dark_normal_background = 2131165335;
			
			// aapt resource value: 0x7f070098
			public static int common_google_signin_btn_icon_disabled = 2131165336;
			
			// aapt resource value: 0x7f070099
			public static int common_google_signin_btn_icon_light = 2131165337;
			
			// aapt resource value: 0x7f07009a
			public static int common_google_signin_btn_icon_light_focused = 2131165338;
			
			// aapt resource value: 0x7f07009b
			public static int common_google_signin_btn_icon_light_normal = 2131165339;
			
			// aapt resource value: 0x7f07009c
			public static int common_google_signin_btn_icon_light_normal_background = 2131165340;
			
			// aapt resource value: 0x7f07009d
			public static int common_google_signin_btn_text_dark = 2131165341;
			
			// aapt resource value: 0x7f07009e
			public static int common_google_signin_btn_text_dark_focused = 2131165342;
			
			// aapt resource value: 0x7f07009f
			public static int common_google_signin_btn_text_dark_normal = 2131165343;
			
			// aapt resource value: 0x7f0700a0
			public static int common_google_signin_btn_text_dark_normal_background = 2131165344;
			
			// aapt resource value: 0x7f0700a1
			public static int common_google_signin_btn_text_disabled = 2131165345;
			
			// aapt resource value: 0x7f0700a2
			public static int common_google_signin_btn_text_light = 2131165346;
			
			// aapt resource value: 0x7f0700a3
			public static int common_google_signin_btn_text_light_focused = 2131165347;
			
			// aapt resource value: 0x7f0700a4
			public static int common_google_signin_btn_text_light_normal = 2131165348;
			
			// aapt resource value: 0x7f0700a5
			public static int common_google_signin_btn_text_light_normal_background = 2131165349;
			
			// aapt resource value: 0x7f0700a6
			public static int design_bottom_navigation_item_background = 2131165350;
			
			// aapt resource value: 0x7f0700a7
			public static int design_fab_background = 2131165351;
			
			// aapt resource value: 0x7f0700a8
			public static int design_ic_visibility = 2131165352;
			
			// aapt resource value: 0x7f0700a9
			public static int design_ic_visibility_off = 2131165353;
			
			// aapt resource value: 0x7f0700aa
			public static int design_password_eye = 2131165354;
			
			// aapt resource value: 0x7f0700ab
			public static int design_snackbar_background = 2131165355;
			
			// aapt resource value: 0x7f0700ac
			public static int edittext_cursor = 2131165356;
			
			// aapt resource value: 0x7f0700ad
			public static int edittext_disabled = 2131165357;
			
			// aapt resource value: 0x7f0700ae
			public static int edittext_selected = 2131165358;
			
			// aapt resource value: 0x7f0700af
			public static int edittext_unselected = 2131165359;
			
			// aapt resource value: 0x7f0700b0
			public static int fbpbutton_bg_green = 2131165360;
			
			// aapt resource value: 0x7f0700b1
			public static int fbpbutton_bg_green_disabled = 2131165361;
			
			// aapt resource value: 0x7f0700b2
			public static int fbpbutton_bg_green_normal = 2131165362;
			
			// aapt resource value: 0x7f0700b3
			public static int fbpbutton_bg_green_pressed = 2131165363;
			
			// aapt resource value: 0x7f0700b4
			public static int fbpbutton_bg_green_selected = 2131165364;
			
			// aapt resource value: 0x7f0700b5
			public static int fbpbutton_bg_green_selector = 2131165365;
			
			// aapt resource value: 0x7f0700b6
			public static int fbpbutton_bg_none = 2131165366;
			
			// aapt resource value: 0x7f0700b7
			public static int fbpbutton_bg_none_disabled = 2131165367;
			
			// aapt resource value: 0x7f0700b8
			public static int fbpbutton_bg_none_normal = 2131165368;
			
			// aapt resource value: 0x7f0700b9
			public static int fbpbutton_bg_none_pressed = 2131165369;
			
			// aapt resource value: 0x7f0700ba
			public static int fbpbutton_bg_none_selected = 2131165370;
			
			// aapt resource value: 0x7f0700bb
			public static int fbpbutton_bg_none_selector = 2131165371;
			
			// aapt resource value: 0x7f0700bc
			public static int fbpbutton_bg_orange = 2131165372;
			
			// aapt resource value: 0x7f0700bd
			public static int fbpbutton_bg_orange_disabled = 2131165373;
			
			// aapt resource value: 0x7f0700be
			public static int fbpbutton_bg_orange_normal = 2131165374;
			
			// aapt resource value: 0x7f0700bf
			public static int fbpbutton_bg_orange_pressed = 2131165375;
			
			// aapt resource value: 0x7f0700c0
			public static int fbpbutton_bg_orange_selected = 2131165376;
			
			// aapt resource value: 0x7f0700c1
			public static int fbpbutton_bg_orange_selector = 2131165377;
			
			// aapt resource value: 0x7f0700c2
			public static int fbpbutton_bg_white = 2131165378;
			
			// aapt resource value: 0x7f0700c3
			public static int fbpbutton_bg_white_disabled = 2131165379;
			
			// aapt resource value: 0x7f0700c4
			public static int fbpbutton_bg_white_normal = 2131165380;
			
			// aapt resource value: 0x7f0700c5
			public static int fbpbutton_bg_white_pressed = 2131165381;
			
			// aapt resource value: 0x7f0700c6
			public static int fbpbutton_bg_white_selected = 2131165382;
			
			// aapt resource value: 0x7f0700c7
			public static int fbpbutton_bg_white_selector = 2131165383;
			
			// aapt resource value: 0x7f0700c8
			public static int fbpbutton_bg_white_withborder = 2131165384;
			
			// aapt resource value: 0x7f0700c9
			public static int fbpbutton_bg_white_withborder_disabled = 2131165385;
			
			// aapt resource value: 0x7f0700ca
			public static int fbpbutton_bg_white_withborder_normal = 2131165386;
			
			// aapt resource value: 0x7f0700cb
			public static int fbpbutton_bg_white_withborder_pressed = 2131165387;
			
			// aapt resource value: 0x7f0700cc
			public static int fbpbutton_bg_white_withborder_selected = 2131165388;
			
			// aapt resource value: 0x7f0700cd
			public static int fbpbutton_bg_white_withborder_selector = 2131165389;
			
			// aapt resource value: 0x7f0700ce
			public static int fbpbutton_text_gray_selector = 2131165390;
			
			// aapt resource value: 0x7f0700cf
			public static int fbpbutton_text_orange_selector = 2131165391;
			
			// aapt resource value: 0x7f0700d0
			public static int fbpbutton_text_white_selector = 2131165392;
			
			// aapt resource value: 0x7f0700d1
			public static int fbpbutton_tint_gray_selector = 2131165393;
			
			// aapt resource value: 0x7f0700d2
			public static int fbpbutton_tint_orange_selector = 2131165394;
			
			// aapt resource value: 0x7f0700d3
			public static int googleg_disabled_color_18 = 2131165395;
			
			// aapt resource value: 0x7f0700d4
			public static int googleg_standard_color_18 = 2131165396;
			
			// aapt resource value: 0x7f0700d7
			public static int ico_account_company = 2131165399;
			
			// aapt resource value: 0x7f0700d8
			public static int ico_account_company_profile = 2131165400;
			
			// aapt resource value: 0x7f0700d9
			public static int ico_account_contact = 2131165401;
			
			// aapt resource value: 0x7f0700da
			public static int ico_account_email = 2131165402;
			
			// aapt resource value: 0x7f0700db
			public static int ico_account_gender = 2131165403;
			
			// aapt resource value: 0x7f0700dc
			public static int ico_account_human = 2131165404;
			
			// aapt resource value: 0x7f0700dd
			public static int ico_account_issubscribe = 2131165405;
			
			// aapt resource value: 0x7f0700de
			public static int ico_account_language = 2131165406;
			
			// aapt resource value: 0x7f0700df
			public static int ico_account_password = 2131165407;
			
			// aapt resource value: 0x7f0700e0
			public static int ico_account_show_password = 2131165408;
			
			// aapt resource value: 0x7f0700e1
			public static int ico_account_success = 2131165409;
			
			// aapt resource value: 0x7f0700e2
			public static int ico_account_unitsystem = 2131165410;
			
			// aapt resource value: 0x7f0700e3
			public static int ico_account_unknownprofile = 2131165411;
			
			// aapt resource value: 0x7f0700e4
			public static int ico_account_warning = 2131165412;
			
			// aapt resource value: 0x7f0700e5
			public static int ico_barbutton_attachment_disabled = 2131165413;
			
			// aapt resource value: 0x7f0700e6
			public static int ico_barbutton_attachment_enabled = 2131165414;
			
			// aapt resource value: 0x7f0700e7
			public static int ico_barbutton_back = 2131165415;
			
			// aapt resource value: 0x7f0700e8
			public static int ico_barbutton_cross = 2131165416;
			
			// aapt resource value: 0x7f0700e9
			public static int ico_barbutton_delete_disabled = 2131165417;
			
			// aapt resource value: 0x7f0700ea
			public static int ico_barbutton_delete_enabled = 2131165418;
			
			// aapt resource value: 0x7f0700eb
			public static int ico_barbutton_done_disabled = 2131165419;
			
			// aapt resource value: 0x7f0700ec
			public static int ico_barbutton_done_enabled = 2131165420;
			
			// aapt resource value: 0x7f0700ed
			public static int ico_barbutton_edit_disabled = 2131165421;
			
			// aapt resource value: 0x7f0700ee
			public static int ico_barbutton_edit_enabled = 2131165422;
			
			// aapt resource value: 0x7f0700ef
			public static int ico_barbutton_home = 2131165423;
			
			// aapt resource value: 0x7f0700f0
			public static int ico_barbutton_overflow = 2131165424;
			
			// aapt resource value: 0x7f0700f1
			public static int ico_barbutton_retry = 2131165425;
			
			// aapt resource value: 0x7f0700f2
			public static int ico_button_add = 2131165426;
			
			// aapt resource value: 0x7f0700f3
			public static int ico_button_add_new = 2131165427;
			
			// aapt resource value: 0x7f0700f4
			public static int ico_button_back = 2131165428;
			
			// aapt resource value: 0x7f0700f5
			public static int ico_button_delete = 2131165429;
			
			// aapt resource value: 0x7f0700f6
			public static int ico_button_done = 2131165430;
			
			// aapt resource value: 0x7f0700f7
			public static int ico_button_next = 2131165431;
			
			// aapt resource value: 0x7f0700f8
			public static int ico_button_tick = 2131165432;
			
			// aapt resource value: 0x7f0700f9
			public static int ico_changelog_action_add = 2131165433;
			
			// aapt resource value: 0x7f0700fa
			public static int ico_changelog_action_delete = 2131165434;
			
			// aapt resource value: 0x7f0700fb
			public static int ico_changelog_action_edit = 2131165435;
			
			// aapt resource value: 0x7f0700fc
			public static int ico_changelog_broilerhouse = 2131165436;
			
			// aapt resource value: 0x7f0700fd
			public static int ico_changelog_duckhouse = 2131165437;
			
			// aapt resource value: 0x7f0700fe
			public static int ico_changelog_farm = 2131165438;
			
			// aapt resource value: 0x7f0700ff
			public static int ico_changelog_health_assessment = 2131165439;
			
			// aapt resource value: 0x7f070100
			public static int ico_changelog_layercommercialhouse = 2131165440;
			
			// aapt resource value: 0x7f070101
			public static int ico_changelog_location = 2131165441;
			
			// aapt resource value: 0x7f070102
			public static int ico_changelog_organization = 2131165442;
			
			// aapt resource value: 0x7f070103
			public static int ico_changelog_silo = 2131165443;
			
			// aapt resource value: 0x7f070104
			public static int ico_changelog_turkeyhouse = 2131165444;
			
			// aapt resource value: 0x7f070105
			public static int ico_changelog_user = 2131165445;
			
			// aapt resource value: 0x7f070106
			public static int ico_detail_silo_view = 2131165446;
			
			// aapt resource value: 0x7f070107
			public static int ico_feedorder_status_cancel = 2131165447;
			
			// aapt resource value: 0x7f070108
			public static int ico_feedorder_status_confirm = 2131165448;
			
			// aapt resource value: 0x7f070109
			public static int ico_feedorder_status_delivered = 2131165449;
			
			// aapt resource value: 0x7f07010a
			public static int ico_feedorder_status_delivering = 2131165450;
			
			// aapt resource value: 0x7f07010b
			public static int ico_feedorder_status_ordered = 2131165451;
			
			// aapt resource value: 0x7f07010c
			public static int ico_grid_batchday_landscape = 2131165452;
			
			// aapt resource value: 0x7f07010d
			public static int ico_grid_deadbirds_landscape = 2131165453;
			
			// aapt resource value: 0x7f07010e
			public static int ico_grid_eggweight_landscape = 2131165454;
			
			// aapt resource value: 0x7f07010f
			public static int ico_grid_feedconsumption_landscape = 2131165455;
			
			// aapt resource value: 0x7f070110
			public static int ico_grid_humidity_landscape = 2131165456;
			
			// aapt resource value: 0x7f070111
			public static int ico_grid_temperature_landscape = 2131165457;
			
			// aapt resource value: 0x7f070112
			public static int ico_grid_totaleggcount_landscape = 2131165458;
			
			// aapt resource value: 0x7f070113
			public static int ico_grid_totalreminders_landscape = 2131165459;
			
			// aapt resource value: 0x7f070114
			public static int ico_grid_waterconsumption_landscape = 2131165460;
			
			// aapt resource value: 0x7f070115
			public static int ico_grid_weight_landscape = 2131165461;
			
			// aapt resource value: 0x7f070116
			public static int ico_input_checkbox_empty = 2131165462;
			
			// aapt resource value: 0x7f070117
			public static int ico_input_checkbox_filled = 2131165463;
			
			// aapt resource value: 0x7f070118
			public static int ico_input_edittext_cross = 2131165464;
			
			// aapt resource value: 0x7f070119
			public static int ico_input_edittext_disabled = 2131165465;
			
			// aapt resource value: 0x7f07011a
			public static int ico_input_edittext_focused = 2131165466;
			
			// aapt resource value: 0x7f07011b
			public static int ico_input_edittext_normal = 2131165467;
			
			// aapt resource value: 0x7f07011c
			public static int ico_input_email = 2131165468;
			
			// aapt resource value: 0x7f07011d
			public static int ico_input_error = 2131165469;
			
			// aapt resource value: 0x7f07011e
			public static int ico_input_human = 2131165470;
			
			// aapt resource value: 0x7f07011f
			public static int ico_input_info = 2131165471;
			
			// aapt resource value: 0x7f070120
			public static int ico_input_location = 2131165472;
			
			// aapt resource value: 0x7f070121
			public static int ico_input_phone = 2131165473;
			
			// aapt resource value: 0x7f070122
			public static int ico_input_radio_off = 2131165474;
			
			// aapt resource value: 0x7f070123
			public static int ico_input_radio_on = 2131165475;
			
			// aapt resource value: 0x7f070124
			public static int ico_input_warning = 2131165476;
			
			// aapt resource value: 0x7f070125
			public static int ico_list_organization = 2131165477;
			
			// aapt resource value: 0x7f070126
			public static int ico_list_reorder = 2131165478;
			
			// aapt resource value: 0x7f070127
			public static int ico_list_selected = 2131165479;
			
			// aapt resource value: 0x7f070128
			public static int ico_list_silo = 2131165480;
			
			// aapt resource value: 0x7f070129
			public static int ico_list_silo_bfn_connect = 2131165481;
			
			// aapt resource value: 0x7f07012a
			public static int ico_list_sync_failed = 2131165482;
			
			// aapt resource value: 0x7f07012b
			public static int ico_log_cleaning = 2131165483;
			
			// aapt resource value: 0x7f07012c
			public static int ico_log_delivery = 2131165484;
			
			// aapt resource value: 0x7f07012d
			public static int ico_log_disinfection = 2131165485;
			
			// aapt resource value: 0x7f07012e
			public static int ico_log_filllevel = 2131165486;
			
			// aapt resource value: 0x7f07012f
			public static int ico_log_maintenance = 2131165487;
			
			// aapt resource value: 0x7f070130
			public static int ico_logo = 2131165488;
			
			// aapt resource value: 0x7f070131
			public static int ico_logo_bd_logo = 2131165489;
			
			// aapt resource value: 0x7f070132
			public static int ico_logo_bd_logo_color = 2131165490;
			
			// aapt resource value: 0x7f070133
			public static int ico_logo_trans = 2131165491;
			
			// aapt resource value: 0x7f070134
			public static int ico_menu_about = 2131165492;
			
			// aapt resource value: 0x7f070135
			public static int ico_menu_activitylog = 2131165493;
			
			// aapt resource value: 0x7f070136
			public static int ico_menu_app_settings = 2131165494;
			
			// aapt resource value: 0x7f070137
			public static int ico_menu_attention = 2131165495;
			
			// aapt resource value: 0x7f070138
			public static int ico_menu_cleaning = 2131165496;
			
			// aapt resource value: 0x7f070139
			public static int ico_menu_delivery = 2131165497;
			
			// aapt resource value: 0x7f07013a
			public static int ico_menu_disinfection = 2131165498;
			
			// aapt resource value: 0x7f07013b
			public static int ico_menu_exitdemo = 2131165499;
			
			// aapt resource value: 0x7f07013c
			public static int ico_menu_farm = 2131165500;
			
			// aapt resource value: 0x7f07013d
			public static int ico_menu_farm_bfn_connect = 2131165501;
			
			// aapt resource value: 0x7f07013e
			public static int ico_menu_filllevel = 2131165502;
			
			// aapt resource value: 0x7f07013f
			public static int ico_menu_maintenance = 2131165503;
			
			// aapt resource value: 0x7f070140
			public static int ico_menu_orders = 2131165504;
			
			// aapt resource value: 0x7f070141
			public static int ico_menu_ordertruck = 2131165505;
			
			// aapt resource value: 0x7f070142
			public static int ico_menu_silo_management = 2131165506;
			
			// aapt resource value: 0x7f070143
			public static int ico_menu_sync = 2131165507;
			
			// aapt resource value: 0x7f070144
			public static int ico_menu_sync_disabled = 2131165508;
			
			// aapt resource value: 0x7f070145
			public static int ico_menu_unknownprofile = 2131165509;
			
			// aapt resource value: 0x7f070146
			public static int ico_misc_more = 2131165510;
			
			// aapt resource value: 0x7f070147
			public static int ico_misc_pageindicator = 2131165511;
			
			// aapt resource value: 0x7f070148
			public static int ico_setup_addfarm = 2131165512;
			
			// aapt resource value: 0x7f070149
			public static int ico_setup_addhouse = 2131165513;
			
			// aapt resource value: 0x7f07014a
			public static int ico_setup_addsilo = 2131165514;
			
			// aapt resource value: 0x7f07014b
			public static int ico_setup_breederhouse = 2131165515;
			
			// aapt resource value: 0x7f07014c
			public static int ico_setup_broilerhouse = 2131165516;
			
			// aapt resource value: 0x7f07014d
			public static int ico_setup_completeindicate = 2131165517;
			
			// aapt resource value: 0x7f07014e
			public static int ico_setup_duckhouse = 2131165518;
			
			// aapt resource value: 0x7f07014f
			public static int ico_setup_farm = 2131165519;
			
			// aapt resource value: 0x7f070150
			public static int ico_setup_farmindicate = 2131165520;
			
			// aapt resource value: 0x7f070151
			public static int ico_setup_houseindicate = 2131165521;
			
			// aapt resource value: 0x7f070152
			public static int ico_setup_layer_commercial_house = 2131165522;
			
			// aapt resource value: 0x7f070153
			public static int ico_setup_rearinghouse = 2131165523;
			
			// aapt resource value: 0x7f070154
			public static int ico_setup_silo = 2131165524;
			
			// aapt resource value: 0x7f070155
			public static int ico_setup_siloindicate = 2131165525;
			
			// aapt resource value: 0x7f070156
			public static int ico_setup_step1indicate = 2131165526;
			
			// aapt resource value: 0x7f070157
			public static int ico_setup_step2indicate = 2131165527;
			
			// aapt resource value: 0x7f070158
			public static int ico_setup_step3indicate = 2131165528;
			
			// aapt resource value: 0x7f070159
			public static int ico_setup_turkeyhouse = 2131165529;
			
			// aapt resource value: 0x7f07015a
			public static int ico_toast_delete = 2131165530;
			
			// aapt resource value: 0x7f07015b
			public static int ico_toast_error = 2131165531;
			
			// aapt resource value: 0x7f07015c
			public static int ico_toast_info = 2131165532;
			
			// aapt resource value: 0x7f07015d
			public static int ico_toast_success = 2131165533;
			
			// aapt resource value: 0x7f07015e
			public static int ico_toast_warning = 2131165534;
			
			// aapt resource value: 0x7f0700d5
			public static int ic_launcher_background = 2131165397;
			
			// aapt resource value: 0x7f0700d6
			public static int ic_launcher_foreground = 2131165398;
			
			// aapt resource value: 0x7f07015f
			public static int imagebutton_tint_selector = 2131165535;
			
			// aapt resource value: 0x7f070160
			public static int layout_border = 2131165536;
			
			// aapt resource value: 0x7f070161
			public static int left_drawer_shadow = 2131165537;
			
			// aapt resource value: 0x7f070162
			public static int navigation_empty_icon = 2131165538;
			
			// aapt resource value: 0x7f070163
			public static int notification_action_background = 2131165539;
			
			// aapt resource value: 0x7f070164
			public static int notification_bg = 2131165540;
			
			// aapt resource value: 0x7f070165
			public static int notification_bg_low = 2131165541;
			
			// aapt resource value: 0x7f070166
			public static int notification_bg_low_normal = 2131165542;
			
			// aapt resource value: 0x7f070167
			public static int notification_bg_low_pressed = 2131165543;
			
			// aapt resource value: 0x7f070168
			public static int notification_bg_normal = 2131165544;
			
			// aapt resource value: 0x7f070169
			public static int notification_bg_normal_pressed = 2131165545;
			
			// aapt resource value: 0x7f07016a
			public static int notification_icon_background = 2131165546;
			
			// aapt resource value: 0x7f07016b
			public static int notification_template_icon_bg = 2131165547;
			
			// aapt resource value: 0x7f07016c
			public static int notification_template_icon_low_bg = 2131165548;
			
			// aapt resource value: 0x7f07016d
			public static int notification_tile_bg = 2131165549;
			
			// aapt resource value: 0x7f07016e
			public static int notify_panel_notification_icon_bg = 2131165550;
			
			// aapt resource value: 0x7f07016f
			public static int right_drawer_shadow = 2131165551;
			
			// aapt resource value: 0x7f070170
			public static int ripple_custom = 2131165552;
			
			// aapt resource value: 0x7f070171
			public static int ripple_white = 2131165553;
			
			// aapt resource value: 0x7f070172
			public static int toast_rounded_corner = 2131165554;
			
			// aapt resource value: 0x7f070173
			public static int tooltip_frame_dark = 2131165555;
			
			// aapt resource value: 0x7f070174
			public static int tooltip_frame_light = 2131165556;
			
			/// <summary>
			/// Static constructor for the drawable id table. It runs once, before the first read of
			/// any field in this class. That means no screen code can see an id in this class
			/// before the update call below has run. An explicit static constructor removes the
			/// runtime's freedom to run type initialization early or lazily at an arbitrary point.
			/// Without it, a field read would not be sure to follow the update.
			/// </summary>
			static Drawable()
			{
				// Asks the Xamarin.Android runtime to overwrite the numbers above with the ids
				// from the final app package. This table sits in a library assembly, so the values
				// written here are only what that build assigned. The packaged app can give the
				// same drawable a different id when its resources are merged. The update only
				// works because the fields are plain static ints and not const. A const would be
				// copied into callers at build time and could never be corrected. Once this call
				// has run, the "aapt resource value" comments and the initializers may no longer
				// match the live values.
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// Private constructor, so nothing can create an instance. This class only groups
			/// static id fields, and all access goes through the type name.
			/// </summary>
			private Drawable()
			{
			}
		}
	}
}
#pragma warning restore 1591
