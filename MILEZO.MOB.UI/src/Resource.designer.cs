#pragma warning disable 1591

namespace MILEZO.MOB.UI
{
	public partial class Resource
	{

		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public partial class Attribute
		{

			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			// aapt resource value: 0x7F010000
			public static int appButtonStyle = 2130771968;

			// aapt resource value: 0x7F010001
			public static int appCheckBoxStyle = 2130771969;

			// aapt resource value: 0x7F010002
			public static int appCircleImageViewStyle = 2130771970;

			// aapt resource value: 0x7F010003
			public static int appEditTextStyle = 2130771971;

			// aapt resource value: 0x7F010004
			public static int appGridCardViewStyle = 2130771972;

			// aapt resource value: 0x7F010005
			public static int appMILEZOEditTextStyle = 2130771973;

			// aapt resource value: 0x7F010006
			public static int appNoteEditStyle = 2130771974;

			// aapt resource value: 0x7F010007
			public static int appPageIndicatorStyle = 2130771975;

			// aapt resource value: 0x7F010008
			public static int appPasswordStrengthBarStyle = 2130771976;

			// aapt resource value: 0x7F010009
			public static int appProgressBarStyle = 2130771977;

			// aapt resource value: 0x7F01000A
			public static int appProgressViewStyle = 2130771978;

			// aapt resource value: 0x7F01000B
			public static int appRadioButtonStyle = 2130771979;

			// aapt resource value: 0x7F01000C
			public static int appTextViewStyle = 2130771980;

			// aapt resource value: 0x7F01000D
			public static int backgroundColor = 2130771981;

			// aapt resource value: 0x7F01000E
			public static int colorAccent = 2130771982;

			// aapt resource value: 0x7F01000F
			public static int disabledLeftIconSrc = 2130771983;

			// aapt resource value: 0x7F010010
			public static int disabledLeftIconTint = 2130771984;

			// aapt resource value: 0x7F010011
			public static int disabledRightIconTint = 2130771985;

			// aapt resource value: 0x7F010012
			public static int disabledTextColor = 2130771986;

			// aapt resource value: 0x7F010013
			public static int editTextMaxHeight = 2130771987;

			// aapt resource value: 0x7F010014
			public static int editTextMaxWidth = 2130771988;

			// aapt resource value: 0x7F010015
			public static int editTextMinHeight = 2130771989;

			// aapt resource value: 0x7F010016
			public static int editTextMinWidth = 2130771990;

			// aapt resource value: 0x7F010017
			public static int enabledLeftIconSrc = 2130771991;

			// aapt resource value: 0x7F010018
			public static int errorTextColor = 2130771992;

			// aapt resource value: 0x7F010019
			public static int focusLeftIconTint = 2130771993;

			// aapt resource value: 0x7F01001A
			public static int focusRightIconTint = 2130771994;

			// aapt resource value: 0x7F01001B
			public static int focusTextColor = 2130771995;

			// aapt resource value: 0x7F01001C
			public static int fontFamily = 2130771996;

			// aapt resource value: 0x7F01001D
			public static int gridhorizontalSpacing = 2130771997;

			// aapt resource value: 0x7F01001E
			public static int gridVerticalSpacing = 2130771998;

			// aapt resource value: 0x7F01001F
			public static int hint = 2130771999;

			// aapt resource value: 0x7F010020
			public static int hintTextColor = 2130772000;

			// aapt resource value: 0x7F010021
			public static int imageSrc = 2130772001;

			// aapt resource value: 0x7F010022
			public static int imageTint = 2130772002;

			// aapt resource value: 0x7F010023
			public static int invalidLeftIconTint = 2130772003;

			// aapt resource value: 0x7F010024
			public static int invalidRightIconTint = 2130772004;

			// aapt resource value: 0x7F010025
			public static int invalidTextColor = 2130772005;

			// aapt resource value: 0x7F010026
			public static int lineColor = 2130772006;

			// aapt resource value: 0x7F010027
			public static int marginBottom = 2130772007;

			// aapt resource value: 0x7F010028
			public static int marginLeft = 2130772008;

			// aapt resource value: 0x7F010029
			public static int marginRight = 2130772009;

			// aapt resource value: 0x7F01002A
			public static int marginTop = 2130772010;

			// aapt resource value: 0x7F01002B
			public static int maxLength = 2130772011;

			// aapt resource value: 0x7F01002C
			public static int maxLines = 2130772012;

			// aapt resource value: 0x7F01002D
			public static int milezoButtonStyle = 2130772013;

			// aapt resource value: 0x7F01002E
			public static int normalLeftIconTint = 2130772014;

			// aapt resource value: 0x7F01002F
			public static int normalRightIconTint = 2130772015;

			// aapt resource value: 0x7F010030
			public static int normalTextColor = 2130772016;

			// aapt resource value: 0x7F010031
			public static int offBarColor = 2130772017;

			// aapt resource value: 0x7F010032
			public static int onBarColor = 2130772018;

			// aapt resource value: 0x7F010033
			public static int pageCount = 2130772019;

			// aapt resource value: 0x7F010034
			public static int pageNumber = 2130772020;

			// aapt resource value: 0x7F010035
			public static int primaryCapSize = 2130772021;

			// aapt resource value: 0x7F010036
			public static int primaryCapVisibility = 2130772022;

			// aapt resource value: 0x7F010037
			public static int progress = 2130772023;

			// aapt resource value: 0x7F010038
			public static int progressBarColor = 2130772024;

			// aapt resource value: 0x7F010039
			public static int progressColor = 2130772025;

			// aapt resource value: 0x7F01003A
			public static int rightIconSrc = 2130772026;

			// aapt resource value: 0x7F01003B
			public static int secodaryCapSize = 2130772027;

			// aapt resource value: 0x7F01003C
			public static int secodaryCapVisibility = 2130772028;

			// aapt resource value: 0x7F01003D
			public static int secondaryProgress = 2130772029;

			// aapt resource value: 0x7F01003E
			public static int secondaryProgressColor = 2130772030;

			// aapt resource value: 0x7F01003F
			public static int singleLine = 2130772031;

			// aapt resource value: 0x7F010040
			public static int strokeWidth = 2130772032;

			// aapt resource value: 0x7F010041
			public static int text = 2130772033;

			// aapt resource value: 0x7F010042
			public static int textAllCaps = 2130772034;

			// aapt resource value: 0x7F010043
			public static int textAppearance = 2130772035;

			// aapt resource value: 0x7F010044
			public static int textColor = 2130772036;

			// aapt resource value: 0x7F010045
			public static int textSize = 2130772037;

			// aapt resource value: 0x7F010046
			public static int textStyle = 2130772038;

			// aapt resource value: 0x7F010047
			public static int validLeftIconTint = 2130772039;

			// aapt resource value: 0x7F010048
			public static int validRightIconTint = 2130772040;

			// aapt resource value: 0x7F010049
			public static int validTextColor = 2130772041;

		}

		public partial class Color
		{

			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			// aapt resource value: 0x7F050000
			public static int cell_divider = 2131034112;

			// aapt resource value: 0x7F050001
			public static int cell_status_disabled = 2131034113;

			// aapt resource value: 0x7F050002
			public static int cell_status_error = 2131034114;

			// aapt resource value: 0x7F050003
			public static int cell_status_success = 2131034115;

			// aapt resource value: 0x7F050004
			public static int color007 = 2131034116;

			// aapt resource value: 0x7F050005
			public static int color10 = 2131034117;

			// aapt resource value: 0x7F050006
			public static int color4 = 2131034118;

			// aapt resource value: 0x7F050007
			public static int color6 = 2131034119;

			// aapt resource value: 0x7F050008
			public static int general_background = 2131034120;

			// aapt resource value: 0x7F050009
			public static int primary_dark = 2131034121;

			// aapt resource value: 0x7F05000A
			public static int textview_black_normal = 2131034122;

			// aapt resource value: 0x7F05000B
			public static int textview_gray_normal = 2131034123;

			// aapt resource value: 0x7F05000C
			public static int textview_lightgray_normal = 2131034124;

			// aapt resource value: 0x7F05000D
			public static int textview_orange_normal = 2131034125;

			// aapt resource value: 0x7F05000E
			public static int textview_white_normal = 2131034126;

			// aapt resource value: 0x7F05000F
			public static int toast_error = 2131034127;

			// aapt resource value: 0x7F050010
			public static int toast_info = 2131034128;

			// aapt resource value: 0x7F050011
			public static int toast_success = 2131034129;

			// aapt resource value: 0x7F050012
			public static int toast_warning = 2131034130;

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
			public static int app_textview_selector_orange = 2131165185;

			// aapt resource value: 0x7F070002
			public static int app_textview_selector_textblack = 2131165186;

			// aapt resource value: 0x7F070003
			public static int ico_barbutton_back = 2131165187;

			// aapt resource value: 0x7F070004
			public static int ico_barbutton_edit_enabled = 2131165188;

			// aapt resource value: 0x7F070005
			public static int ico_barbutton_home = 2131165189;

			// aapt resource value: 0x7F070006
			public static int ico_input_email = 2131165190;

			// aapt resource value: 0x7F070007
			public static int ico_input_human = 2131165191;

			// aapt resource value: 0x7F070008
			public static int ico_input_location = 2131165192;

			// aapt resource value: 0x7F070009
			public static int ico_input_phone = 2131165193;

			// aapt resource value: 0x7F07000A
			public static int ico_misc_more = 2131165194;

			// aapt resource value: 0x7F07000B
			public static int ico_misc_pageindicator = 2131165195;

			// aapt resource value: 0x7F07000C
			public static int ico_toast_error = 2131165196;

			// aapt resource value: 0x7F07000D
			public static int ico_toast_info = 2131165197;

			// aapt resource value: 0x7F07000E
			public static int ico_toast_success = 2131165198;

			// aapt resource value: 0x7F07000F
			public static int ico_toast_warning = 2131165199;

		}

		public partial class Id
		{

			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			// aapt resource value: 0x7F0A0000
			public static int action_search = 2131361792;

			// aapt resource value: 0x7F0A0001
			public static int alertmessage = 2131361793;

			// aapt resource value: 0x7F0A0002
			public static int alertTitle = 2131361794;

			// aapt resource value: 0x7F0A0003
			public static int button1 = 2131361795;

			// aapt resource value: 0x7F0A0004
			public static int button2 = 2131361796;

			// aapt resource value: 0x7F0A0005
			public static int button3 = 2131361797;

			// aapt resource value: 0x7F0A0006
			public static int dialog_permission_button1 = 2131361798;

			// aapt resource value: 0x7F0A0007
			public static int dialog_permission_button2 = 2131361799;

			// aapt resource value: 0x7F0A0008
			public static int dialog_permission_icon = 2131361800;

			// aapt resource value: 0x7F0A0009
			public static int dialog_permission_title = 2131361801;

			// aapt resource value: 0x7F0A000A
			public static int dialog_permission_txt_description = 2131361802;

			// aapt resource value: 0x7F0A000B
			public static int drawer_layout = 2131361803;

			// aapt resource value: 0x7F0A000C
			public static int EnumInputDialog_Button1 = 2131361804;

			// aapt resource value: 0x7F0A000D
			public static int EnumInputDialog_Button2 = 2131361805;

			// aapt resource value: 0x7F0A000E
			public static int EnumInputDialog_Icon = 2131361806;

			// aapt resource value: 0x7F0A000F
			public static int EnumInputDialog_InputPanel_RecyclerView = 2131361807;

			// aapt resource value: 0x7F0A0010
			public static int EnumInputDialog_ProgressBar = 2131361808;

			// aapt resource value: 0x7F0A0011
			public static int EnumInputDialog_Title = 2131361809;

			// aapt resource value: 0x7F0A0012
			public static int fbpbutton_divider = 2131361810;

			// aapt resource value: 0x7F0A0013
			public static int fbpbutton_img = 2131361811;

			// aapt resource value: 0x7F0A0014
			public static int fbpbutton_text = 2131361812;

			// aapt resource value: 0x7F0A0015
			public static int fbpedittext_imgleft = 2131361813;

			// aapt resource value: 0x7F0A0016
			public static int fbpedittext_imgright = 2131361814;

			// aapt resource value: 0x7F0A0017
			public static int fbpedittext_layout = 2131361815;

			// aapt resource value: 0x7F0A0018
			public static int fragment_container = 2131361816;

			// aapt resource value: 0x7F0A0019
			public static int GListHeaderCell_Icon = 2131361817;

			// aapt resource value: 0x7F0A001A
			public static int GListHeaderCell_Value = 2131361818;

			// aapt resource value: 0x7F0A001B
			public static int GListRow_Lyt_Row = 2131361819;

			// aapt resource value: 0x7F0A001C
			public static int GListTextCell_Label = 2131361820;

			// aapt resource value: 0x7F0A001D
			public static int GListTextCell_Seperator = 2131361821;

			// aapt resource value: 0x7F0A001E
			public static int GListTextCell_Value = 2131361822;

			// aapt resource value: 0x7F0A001F
			public static int grid_cell_divider = 2131361823;

			// aapt resource value: 0x7F0A0020
			public static int grid_cell_icon_main = 2131361824;

			// aapt resource value: 0x7F0A0021
			public static int grid_cell_icon_sub = 2131361825;

			// aapt resource value: 0x7F0A0022
			public static int grid_cell_layout_sub = 2131361826;

			// aapt resource value: 0x7F0A0023
			public static int grid_cell_txt_main = 2131361827;

			// aapt resource value: 0x7F0A0024
			public static int grid_cell_txt_sub = 2131361828;

			// aapt resource value: 0x7F0A0025
			public static int Grid_EntityLayout = 2131361829;

			// aapt resource value: 0x7F0A0026
			public static int Grid_HScroll = 2131361830;

			// aapt resource value: 0x7F0A0027
			public static int Grid_KeyValuesLayout = 2131361831;

			// aapt resource value: 0x7F0A0028
			public static int Grid_TableWidth = 2131361832;

			// aapt resource value: 0x7F0A0029
			public static int Grid_Txt_Entity_Header = 2131361833;

			// aapt resource value: 0x7F0A002A
			public static int GridCardView_GridView = 2131361834;

			// aapt resource value: 0x7F0A002B
			public static int GridCell_Txt_MainContent = 2131361835;

			// aapt resource value: 0x7F0A002C
			public static int GridCell_Txt_SubContent = 2131361836;

			// aapt resource value: 0x7F0A002D
			public static int GridHeader_Entity = 2131361837;

			// aapt resource value: 0x7F0A002E
			public static int GridHeader_HScroll = 2131361838;

			// aapt resource value: 0x7F0A002F
			public static int GridHeader_Image = 2131361839;

			// aapt resource value: 0x7F0A0030
			public static int GridHeader_KeyValues = 2131361840;

			// aapt resource value: 0x7F0A0031
			public static int GridHeader_Legend_X = 2131361841;

			// aapt resource value: 0x7F0A0032
			public static int GridHeader_Legend_Y = 2131361842;

			// aapt resource value: 0x7F0A0033
			public static int GridHeader_Txt_Content = 2131361843;

			// aapt resource value: 0x7F0A0034
			public static int GridRow_Entity = 2131361844;

			// aapt resource value: 0x7F0A0035
			public static int GridRow_HScroll = 2131361845;

			// aapt resource value: 0x7F0A0036
			public static int GridRow_KeyValues = 2131361846;

			// aapt resource value: 0x7F0A0037
			public static int GridRow_Lyt_Row = 2131361847;

			// aapt resource value: 0x7F0A0038
			public static int icon = 2131361848;

			// aapt resource value: 0x7F0A0039
			public static int InputDialog_Date_Button1 = 2131361849;

			// aapt resource value: 0x7F0A003A
			public static int InputDialog_Date_Button2 = 2131361850;

			// aapt resource value: 0x7F0A003B
			public static int InputDialog_Date_ContentPanel = 2131361851;

			// aapt resource value: 0x7F0A003C
			public static int InputDialog_Date_DatePickerCalendar = 2131361852;

			// aapt resource value: 0x7F0A003D
			public static int InputDialog_Date_DatePickerSpinner = 2131361853;

			// aapt resource value: 0x7F0A003E
			public static int InputDialog_Date_Icon = 2131361854;

			// aapt resource value: 0x7F0A003F
			public static int InputDialog_Date_NextButton = 2131361855;

			// aapt resource value: 0x7F0A0040
			public static int InputDialog_Date_PreviousButton = 2131361856;

			// aapt resource value: 0x7F0A0041
			public static int InputDialog_Date_Title = 2131361857;

			// aapt resource value: 0x7F0A0042
			public static int inputdialog_enum_row_checkbox = 2131361858;

			// aapt resource value: 0x7F0A0043
			public static int inputdialog_enum_row_info = 2131361859;

			// aapt resource value: 0x7F0A0044
			public static int inputdialog_enum_row_layout = 2131361860;

			// aapt resource value: 0x7F0A0045
			public static int inputdialog_enum_row_tick = 2131361861;

			// aapt resource value: 0x7F0A0046
			public static int InputDialog_Numeric_Button1 = 2131361862;

			// aapt resource value: 0x7F0A0047
			public static int InputDialog_Numeric_Button2 = 2131361863;

			// aapt resource value: 0x7F0A0048
			public static int InputDialog_Numeric_Icon = 2131361864;

			// aapt resource value: 0x7F0A0049
			public static int InputDialog_Numeric_InputPanel = 2131361865;

			// aapt resource value: 0x7F0A004A
			public static int InputDialog_Numeric_Title = 2131361866;

			// aapt resource value: 0x7F0A004B
			public static int InputDialog_NumericV2_Button1 = 2131361867;

			// aapt resource value: 0x7F0A004C
			public static int InputDialog_NumericV2_Button2 = 2131361868;

			// aapt resource value: 0x7F0A004D
			public static int InputDialog_NumericV2_EditText = 2131361869;

			// aapt resource value: 0x7F0A004E
			public static int InputDialog_NumericV2_Error = 2131361870;

			// aapt resource value: 0x7F0A004F
			public static int InputDialog_NumericV2_Icon = 2131361871;

			// aapt resource value: 0x7F0A0050
			public static int InputDialog_NumericV2_PostUnit = 2131361872;

			// aapt resource value: 0x7F0A0051
			public static int InputDialog_NumericV2_PreUnit = 2131361873;

			// aapt resource value: 0x7F0A0052
			public static int InputDialog_NumericV2_Title = 2131361874;

			// aapt resource value: 0x7F0A0053
			public static int inputdialog_object_row_info = 2131361875;

			// aapt resource value: 0x7F0A0054
			public static int inputdialog_object_row_layout = 2131361876;

			// aapt resource value: 0x7F0A0055
			public static int inputdialog_object_row_tick = 2131361877;

			// aapt resource value: 0x7F0A0056
			public static int InputDialog_PageIndicator = 2131361878;

			// aapt resource value: 0x7F0A0057
			public static int InputDialog_Time_Button1 = 2131361879;

			// aapt resource value: 0x7F0A0058
			public static int InputDialog_Time_Button2 = 2131361880;

			// aapt resource value: 0x7F0A0059
			public static int InputDialog_Time_ContentPanel = 2131361881;

			// aapt resource value: 0x7F0A005A
			public static int InputDialog_Time_Icon = 2131361882;

			// aapt resource value: 0x7F0A005B
			public static int InputDialog_Time_TimePicker = 2131361883;

			// aapt resource value: 0x7F0A005C
			public static int InputDialog_Time_Title = 2131361884;

			// aapt resource value: 0x7F0A005D
			public static int left_drawer = 2131361885;

			// aapt resource value: 0x7F0A005E
			public static int list_edit_row_address_address1 = 2131361886;

			// aapt resource value: 0x7F0A005F
			public static int list_edit_row_address_address2 = 2131361887;

			// aapt resource value: 0x7F0A0060
			public static int list_edit_row_address_addressimgleft = 2131361888;

			// aapt resource value: 0x7F0A0061
			public static int list_edit_row_address_contactemail = 2131361889;

			// aapt resource value: 0x7F0A0062
			public static int list_edit_row_address_contactemailimgleft = 2131361890;

			// aapt resource value: 0x7F0A0063
			public static int list_edit_row_address_contactname = 2131361891;

			// aapt resource value: 0x7F0A0064
			public static int list_edit_row_address_contactnameimgleft = 2131361892;

			// aapt resource value: 0x7F0A0065
			public static int list_edit_row_address_contactnameLyt = 2131361893;

			// aapt resource value: 0x7F0A0066
			public static int list_edit_row_address_contactnumber = 2131361894;

			// aapt resource value: 0x7F0A0067
			public static int list_edit_row_address_contactnumberimgleft = 2131361895;

			// aapt resource value: 0x7F0A0068
			public static int list_edit_row_address_imgright = 2131361896;

			// aapt resource value: 0x7F0A0069
			public static int list_edit_row_address_name = 2131361897;

			// aapt resource value: 0x7F0A006A
			public static int list_edit_row_address_status = 2131361898;

			// aapt resource value: 0x7F0A006B
			public static int list_edit_row_address_title = 2131361899;

			// aapt resource value: 0x7F0A006C
			public static int list_edit_row_address_titleLyt = 2131361900;

			// aapt resource value: 0x7F0A006D
			public static int list_edit_row_boolean_desc = 2131361901;

			// aapt resource value: 0x7F0A006E
			public static int list_edit_row_boolean_imgleft = 2131361902;

			// aapt resource value: 0x7F0A006F
			public static int list_edit_row_boolean_status = 2131361903;

			// aapt resource value: 0x7F0A0070
			public static int list_edit_row_boolean_switch = 2131361904;

			// aapt resource value: 0x7F0A0071
			public static int list_edit_row_boolean_title = 2131361905;

			// aapt resource value: 0x7F0A0072
			public static int list_edit_row_default_imgleft = 2131361906;

			// aapt resource value: 0x7F0A0073
			public static int list_edit_row_default_imgright = 2131361907;

			// aapt resource value: 0x7F0A0074
			public static int list_edit_row_default_maintext = 2131361908;

			// aapt resource value: 0x7F0A0075
			public static int list_edit_row_default_status = 2131361909;

			// aapt resource value: 0x7F0A0076
			public static int list_edit_row_default_title = 2131361910;

			// aapt resource value: 0x7F0A0077
			public static int list_edit_row_string_imgleft = 2131361911;

			// aapt resource value: 0x7F0A0078
			public static int list_edit_row_string_status = 2131361912;

			// aapt resource value: 0x7F0A0079
			public static int list_edit_row_string_text = 2131361913;

			// aapt resource value: 0x7F0A007A
			public static int list_edit_row_string_title = 2131361914;

			// aapt resource value: 0x7F0A007B
			public static int list_header_txt = 2131361915;

			// aapt resource value: 0x7F0A007C
			public static int List_Header_Txt = 2131361916;

			// aapt resource value: 0x7F0A007D
			public static int List_KeyValues = 2131361917;

			// aapt resource value: 0x7F0A007E
			public static int mnu_rightmenu = 2131361918;

			// aapt resource value: 0x7F0A007F
			public static int ObjectInputDialog_Button1 = 2131361919;

			// aapt resource value: 0x7F0A0080
			public static int ObjectInputDialog_Button2 = 2131361920;

			// aapt resource value: 0x7F0A0081
			public static int ObjectInputDialog_Icon = 2131361921;

			// aapt resource value: 0x7F0A0082
			public static int ObjectInputDialog_InputPanel_RecyclerView = 2131361922;

			// aapt resource value: 0x7F0A0083
			public static int ObjectInputDialog_ProgressBar = 2131361923;

			// aapt resource value: 0x7F0A0084
			public static int ObjectInputDialog_Row_AddNew = 2131361924;

			// aapt resource value: 0x7F0A0085
			public static int ObjectInputDialog_Title = 2131361925;

			// aapt resource value: 0x7F0A0086
			public static int PageIndicator_Layout = 2131361926;

			// aapt resource value: 0x7F0A0087
			public static int passwordstrengthbar_bar1 = 2131361927;

			// aapt resource value: 0x7F0A0088
			public static int passwordstrengthbar_bar2 = 2131361928;

			// aapt resource value: 0x7F0A0089
			public static int passwordstrengthbar_bar3 = 2131361929;

			// aapt resource value: 0x7F0A008A
			public static int passwordstrengthbar_bar4 = 2131361930;

			// aapt resource value: 0x7F0A008B
			public static int passwordstrengthbar_bar5 = 2131361931;

			// aapt resource value: 0x7F0A008C
			public static int PhotoDetailInput_Menu_Delete = 2131361932;

			// aapt resource value: 0x7F0A008D
			public static int PhotoDetailInput_ViewPager = 2131361933;

			// aapt resource value: 0x7F0A008E
			public static int PhotoDetailPageInput_Container = 2131361934;

			// aapt resource value: 0x7F0A008F
			public static int PhotoDetailPageInput_SyncFailed = 2131361935;

			// aapt resource value: 0x7F0A0090
			public static int PhotoDetailPageInput_SyncFailedMessage = 2131361936;

			// aapt resource value: 0x7F0A0091
			public static int PhotoInput_Menu_Attach = 2131361937;

			// aapt resource value: 0x7F0A0092
			public static int PhotoInput_Menu_Save = 2131361938;

			// aapt resource value: 0x7F0A0093
			public static int PhotoInput_NoData = 2131361939;

			// aapt resource value: 0x7F0A0094
			public static int PhotoInput_ProgressBar = 2131361940;

			// aapt resource value: 0x7F0A0095
			public static int PhotoInput_RecyclerView = 2131361941;

			// aapt resource value: 0x7F0A0096
			public static int PhotoInput_Row_Container = 2131361942;

			// aapt resource value: 0x7F0A0097
			public static int PhotoInput_Row_Remove = 2131361943;

			// aapt resource value: 0x7F0A0098
			public static int PhotoInput_Row_SyncFailed = 2131361944;

			// aapt resource value: 0x7F0A0099
			public static int right_drawer = 2131361945;

			// aapt resource value: 0x7F0A009A
			public static int right_menu_layout = 2131361946;

			// aapt resource value: 0x7F0A009B
			public static int right_menu_row_left_icon = 2131361947;

			// aapt resource value: 0x7F0A009C
			public static int right_menu_row_text = 2131361948;

			// aapt resource value: 0x7F0A009D
			public static int RightMenu_Footer = 2131361949;

			// aapt resource value: 0x7F0A009E
			public static int RightMenu_RecyclerView = 2131361950;

			// aapt resource value: 0x7F0A009F
			public static int search_view = 2131361951;

			// aapt resource value: 0x7F0A00A0
			public static int SGH_GridHeader = 2131361952;

			// aapt resource value: 0x7F0A00A1
			public static int toast_left_icon = 2131361953;

			// aapt resource value: 0x7F0A00A2
			public static int toast_text = 2131361954;

			// aapt resource value: 0x7F0A00A3
			public static int toolbar = 2131361955;

			// aapt resource value: 0x7F0A00A4
			public static int toolbar_title = 2131361956;

		}

		public partial class Layout
		{

			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			// aapt resource value: 0x7F0B0000
			public static int actionbar_search_view = 2131427328;

			// aapt resource value: 0x7F0B0001
			public static int activity_full_screen_actionbar_view = 2131427329;

			// aapt resource value: 0x7F0B0002
			public static int alert_dialog = 2131427330;

			// aapt resource value: 0x7F0B0003
			public static int dialog_permission = 2131427331;

			// aapt resource value: 0x7F0B0004
			public static int glist_header = 2131427332;

			// aapt resource value: 0x7F0B0005
			public static int glist_row = 2131427333;

			// aapt resource value: 0x7F0B0006
			public static int glist_text_cell = 2131427334;

			// aapt resource value: 0x7F0B0007
			public static int grid = 2131427335;

			// aapt resource value: 0x7F0B0008
			public static int grid_header = 2131427336;

			// aapt resource value: 0x7F0B0009
			public static int grid_header_cell = 2131427337;

			// aapt resource value: 0x7F0B000A
			public static int grid_header_first_cell = 2131427338;

			// aapt resource value: 0x7F0B000B
			public static int grid_row = 2131427339;

			// aapt resource value: 0x7F0B000C
			public static int grid_text_cell = 2131427340;

			// aapt resource value: 0x7F0B000D
			public static int grid_text_first_cell = 2131427341;

			// aapt resource value: 0x7F0B000E
			public static int inputdialog_date = 2131427342;

			// aapt resource value: 0x7F0B000F
			public static int inputdialog_datetime = 2131427343;

			// aapt resource value: 0x7F0B0010
			public static int inputdialog_enum = 2131427344;

			// aapt resource value: 0x7F0B0011
			public static int inputdialog_enum_row = 2131427345;

			// aapt resource value: 0x7F0B0012
			public static int inputdialog_numeric = 2131427346;

			// aapt resource value: 0x7F0B0013
			public static int inputdialog_numericv2 = 2131427347;

			// aapt resource value: 0x7F0B0014
			public static int inputdialog_object = 2131427348;

			// aapt resource value: 0x7F0B0015
			public static int inputdialog_object_row = 2131427349;

			// aapt resource value: 0x7F0B0016
			public static int inputdialog_object_row_addnew = 2131427350;

			// aapt resource value: 0x7F0B0017
			public static int inputdialog_time = 2131427351;

			// aapt resource value: 0x7F0B0018
			public static int inputfragment_photo = 2131427352;

			// aapt resource value: 0x7F0B0019
			public static int inputfragment_photo_detail = 2131427353;

			// aapt resource value: 0x7F0B001A
			public static int inputfragment_photo_detail_menu = 2131427354;

			// aapt resource value: 0x7F0B001B
			public static int inputfragment_photo_detail_page = 2131427355;

			// aapt resource value: 0x7F0B001C
			public static int inputfragment_photo_menu = 2131427356;

			// aapt resource value: 0x7F0B001D
			public static int inputfragment_photo_row = 2131427357;

			// aapt resource value: 0x7F0B001E
			public static int list_edit_row_address = 2131427358;

			// aapt resource value: 0x7F0B001F
			public static int list_edit_row_boolean = 2131427359;

			// aapt resource value: 0x7F0B0020
			public static int list_edit_row_default = 2131427360;

			// aapt resource value: 0x7F0B0021
			public static int list_edit_row_divider = 2131427361;

			// aapt resource value: 0x7F0B0022
			public static int list_edit_row_header = 2131427362;

			// aapt resource value: 0x7F0B0023
			public static int list_edit_row_string = 2131427363;

			// aapt resource value: 0x7F0B0024
			public static int list_header_row_textgray_blackbg = 2131427364;

			// aapt resource value: 0x7F0B0025
			public static int menu_actionbar_right_drawer = 2131427365;

			// aapt resource value: 0x7F0B0026
			public static int menu_actionbar_search_panel = 2131427366;

			// aapt resource value: 0x7F0B0027
			public static int right_menu = 2131427367;

			// aapt resource value: 0x7F0B0028
			public static int right_menu_list_row = 2131427368;

			// aapt resource value: 0x7F0B0029
			public static int widget_edittext = 2131427369;

			// aapt resource value: 0x7F0B002A
			public static int widget_fbpbutton = 2131427370;

			// aapt resource value: 0x7F0B002B
			public static int widget_gridcardview = 2131427371;

			// aapt resource value: 0x7F0B002C
			public static int widget_pageindicator = 2131427372;

			// aapt resource value: 0x7F0B002D
			public static int widget_passwordstrengthbar = 2131427373;

			// aapt resource value: 0x7F0B002E
			public static int widget_toast = 2131427374;

		}

		public partial class String
		{

			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			// aapt resource value: 0x7F0E0000
			public static int app_name = 2131623936;

		}

		public partial class Style
		{

			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			// aapt resource value: 0x7F0F0000
			public static int CircleImageViewStyle = 2131689472;

			// aapt resource value: 0x7F0F0001
			public static int GridCardView = 2131689473;

			// aapt resource value: 0x7F0F0002
			public static int MilezoButton = 2131689474;

			// aapt resource value: 0x7F0F0003
			public static int MILEZOEditText = 2131689475;

			// aapt resource value: 0x7F0F0004
			public static int PageIndicator = 2131689476;

			// aapt resource value: 0x7F0F0005
			public static int PasswordStrengthBarStyle = 2131689477;

			// aapt resource value: 0x7F0F0006
			public static int ProgressView = 2131689478;

			// aapt resource value: 0x7F0F0007
			public static int Widget_AppCompat_CheckBox_Custom = 2131689479;

			// aapt resource value: 0x7F0F0008
			public static int Widget_AppCompat_EditText_Custom = 2131689480;

			// aapt resource value: 0x7F0F0009
			public static int Widget_AppCompat_NoteEditText = 2131689481;

			// aapt resource value: 0x7F0F000A
			public static int Widget_AppCompat_ProgressBar = 2131689482;

			// aapt resource value: 0x7F0F000B
			public static int Widget_AppCompat_RadioButton_Custom = 2131689483;

			// aapt resource value: 0x7F0F000C
			public static int Widget_AppCompat_TextView_Dark = 2131689484;

		}

		public partial class Styleable
		{

			public static int[] AppButtonStyle = new int[] {
					0x7F01001C,
					0x7F010046};

			// aapt resource value: 0
			public const int AppButtonStyle_fontFamily = 0;

			// aapt resource value: 1
			public const int AppButtonStyle_textStyle = 1;

			public static int[] AppCheckBoxStyle = new int[] {
					0x7F01001C,
					0x7F010046};

			// aapt resource value: 0
			public const int AppCheckBoxStyle_fontFamily = 0;

			// aapt resource value: 1
			public const int AppCheckBoxStyle_textStyle = 1;

			public static int[] AppCircleImageStyle = new int[] {
					0x7F01000E};

			// aapt resource value: 0
			public const int AppCircleImageStyle_colorAccent = 0;

			public static int[] AppEditTextStyle = new int[] {
					0x7F01001C,
					0x7F010046};

			// aapt resource value: 0
			public const int AppEditTextStyle_fontFamily = 0;

			// aapt resource value: 1
			public const int AppEditTextStyle_textStyle = 1;

			public static int[] AppGridCardViewStyle = new int[] {
					0x7F01001D,
					0x7F01001E};

			// aapt resource value: 0
			public const int AppGridCardViewStyle_gridhorizontalSpacing = 0;

			// aapt resource value: 1
			public const int AppGridCardViewStyle_gridVerticalSpacing = 1;

			public static int[] AppMILEZOEditTextStyle = new int[] {
					0x7F01000F,
					0x7F010010,
					0x7F010011,
					0x7F010012,
					0x7F010013,
					0x7F010014,
					0x7F010015,
					0x7F010016,
					0x7F010017,
					0x7F010018,
					0x7F010019,
					0x7F01001A,
					0x7F01001B,
					0x7F01001F,
					0x7F010020,
					0x7F010023,
					0x7F010024,
					0x7F010025,
					0x7F010027,
					0x7F010028,
					0x7F010029,
					0x7F01002A,
					0x7F01002B,
					0x7F01002C,
					0x7F01002E,
					0x7F01002F,
					0x7F010030,
					0x7F01003A,
					0x7F01003F,
					0x7F010041,
					0x7F010046,
					0x7F010047,
					0x7F010048,
					0x7F010049};

			// aapt resource value: 0
			public const int AppMILEZOEditTextStyle_disabledLeftIconSrc = 0;

			// aapt resource value: 1
			public const int AppMILEZOEditTextStyle_disabledLeftIconTint = 1;

			// aapt resource value: 2
			public const int AppMILEZOEditTextStyle_disabledRightIconTint = 2;

			// aapt resource value: 3
			public const int AppMILEZOEditTextStyle_disabledTextColor = 3;

			// aapt resource value: 4
			public const int AppMILEZOEditTextStyle_editTextMaxHeight = 4;

			// aapt resource value: 5
			public const int AppMILEZOEditTextStyle_editTextMaxWidth = 5;

			// aapt resource value: 6
			public const int AppMILEZOEditTextStyle_editTextMinHeight = 6;

			// aapt resource value: 7
			public const int AppMILEZOEditTextStyle_editTextMinWidth = 7;

			// aapt resource value: 8
			public const int AppMILEZOEditTextStyle_enabledLeftIconSrc = 8;

			// aapt resource value: 9
			public const int AppMILEZOEditTextStyle_errorTextColor = 9;

			// aapt resource value: 10
			public const int AppMILEZOEditTextStyle_focusLeftIconTint = 10;

			// aapt resource value: 11
			public const int AppMILEZOEditTextStyle_focusRightIconTint = 11;

			// aapt resource value: 12
			public const int AppMILEZOEditTextStyle_focusTextColor = 12;

			// aapt resource value: 13
			public const int AppMILEZOEditTextStyle_hint = 13;

			// aapt resource value: 14
			public const int AppMILEZOEditTextStyle_hintTextColor = 14;

			// aapt resource value: 15
			public const int AppMILEZOEditTextStyle_invalidLeftIconTint = 15;

			// aapt resource value: 16
			public const int AppMILEZOEditTextStyle_invalidRightIconTint = 16;

			// aapt resource value: 17
			public const int AppMILEZOEditTextStyle_invalidTextColor = 17;

			// aapt resource value: 18
			public const int AppMILEZOEditTextStyle_marginBottom = 18;

			// aapt resource value: 19
			public const int AppMILEZOEditTextStyle_marginLeft = 19;

			// aapt resource value: 20
			public const int AppMILEZOEditTextStyle_marginRight = 20;

			// aapt resource value: 21
			public const int AppMILEZOEditTextStyle_marginTop = 21;

			// aapt resource value: 22
			public const int AppMILEZOEditTextStyle_maxLength = 22;

			// aapt resource value: 23
			public const int AppMILEZOEditTextStyle_maxLines = 23;

			// aapt resource value: 24
			public const int AppMILEZOEditTextStyle_normalLeftIconTint = 24;

			// aapt resource value: 25
			public const int AppMILEZOEditTextStyle_normalRightIconTint = 25;

			// aapt resource value: 26
			public const int AppMILEZOEditTextStyle_normalTextColor = 26;

			// aapt resource value: 27
			public const int AppMILEZOEditTextStyle_rightIconSrc = 27;

			// aapt resource value: 28
			public const int AppMILEZOEditTextStyle_singleLine = 28;

			// aapt resource value: 29
			public const int AppMILEZOEditTextStyle_text = 29;

			// aapt resource value: 30
			public const int AppMILEZOEditTextStyle_textStyle = 30;

			// aapt resource value: 31
			public const int AppMILEZOEditTextStyle_validLeftIconTint = 31;

			// aapt resource value: 32
			public const int AppMILEZOEditTextStyle_validRightIconTint = 32;

			// aapt resource value: 33
			public const int AppMILEZOEditTextStyle_validTextColor = 33;

			public static int[] AppNoteEditStyle = new int[] {
					0x7F01001C,
					0x7F010026,
					0x7F010046};

			// aapt resource value: 0
			public const int AppNoteEditStyle_fontFamily = 0;

			// aapt resource value: 1
			public const int AppNoteEditStyle_lineColor = 1;

			// aapt resource value: 2
			public const int AppNoteEditStyle_textStyle = 2;

			public static int[] AppPageIndicatorStyle = new int[] {
					0x7F010033,
					0x7F010034};

			// aapt resource value: 0
			public const int AppPageIndicatorStyle_pageCount = 0;

			// aapt resource value: 1
			public const int AppPageIndicatorStyle_pageNumber = 1;

			public static int[] AppPasswordStrengthBarStyle = new int[] {
					0x7F010031,
					0x7F010032};

			// aapt resource value: 0
			public const int AppPasswordStrengthBarStyle_offBarColor = 0;

			// aapt resource value: 1
			public const int AppPasswordStrengthBarStyle_onBarColor = 1;

			public static int[] AppProgressBarStyle = new int[] {
					0x7F010038};

			// aapt resource value: 0
			public const int AppProgressBarStyle_progressBarColor = 0;

			public static int[] AppProgressViewStyle = new int[] {
					0x7F01000D,
					0x7F010035,
					0x7F010036,
					0x7F010037,
					0x7F010039,
					0x7F01003B,
					0x7F01003C,
					0x7F01003D,
					0x7F01003E,
					0x7F010040,
					0x7F010044};

			// aapt resource value: 0
			public const int AppProgressViewStyle_backgroundColor = 0;

			// aapt resource value: 1
			public const int AppProgressViewStyle_primaryCapSize = 1;

			// aapt resource value: 2
			public const int AppProgressViewStyle_primaryCapVisibility = 2;

			// aapt resource value: 3
			public const int AppProgressViewStyle_progress = 3;

			// aapt resource value: 4
			public const int AppProgressViewStyle_progressColor = 4;

			// aapt resource value: 5
			public const int AppProgressViewStyle_secodaryCapSize = 5;

			// aapt resource value: 6
			public const int AppProgressViewStyle_secodaryCapVisibility = 6;

			// aapt resource value: 7
			public const int AppProgressViewStyle_secondaryProgress = 7;

			// aapt resource value: 8
			public const int AppProgressViewStyle_secondaryProgressColor = 8;

			// aapt resource value: 9
			public const int AppProgressViewStyle_strokeWidth = 9;

			// aapt resource value: 10
			public const int AppProgressViewStyle_textColor = 10;

			public static int[] AppRadioButtonStyle = new int[] {
					0x7F01001C,
					0x7F010046};

			// aapt resource value: 0
			public const int AppRadioButtonStyle_fontFamily = 0;

			// aapt resource value: 1
			public const int AppRadioButtonStyle_textStyle = 1;

			public static int[] AppTextViewStyle = new int[] {
					0x7F01001C,
					0x7F010046};

			// aapt resource value: 0
			public const int AppTextViewStyle_fontFamily = 0;

			// aapt resource value: 1
			public const int AppTextViewStyle_textStyle = 1;

			public static int[] MilezoButton = new int[] {
					0x010100D4,
					0x7F01001C,
					0x7F010021,
					0x7F010022,
					0x7F010041,
					0x7F010043,
					0x7F010044,
					0x7F010045,
					0x7F010046};

			// aapt resource value: 0
			public const int MilezoButton_android_background = 0;

			// aapt resource value: 1
			public const int MilezoButton_fontFamily = 1;

			// aapt resource value: 2
			public const int MilezoButton_imageSrc = 2;

			// aapt resource value: 3
			public const int MilezoButton_imageTint = 3;

			// aapt resource value: 4
			public const int MilezoButton_text = 4;

			// aapt resource value: 5
			public const int MilezoButton_textAppearance = 5;

			// aapt resource value: 6
			public const int MilezoButton_textColor = 6;

			// aapt resource value: 7
			public const int MilezoButton_textSize = 7;

			// aapt resource value: 8
			public const int MilezoButton_textStyle = 8;

			public static int[] TextAppearance = new int[] {
					0x01010095,
					0x01010097,
					0x01010098,
					0x7F010042};

			// aapt resource value: 0
			public const int TextAppearance_android_textSize = 0;

			// aapt resource value: 1
			public const int TextAppearance_android_textStyle = 1;

			// aapt resource value: 2
			public const int TextAppearance_android_textColor = 2;

			// aapt resource value: 3
			public const int TextAppearance_textAllCaps = 3;

		}
	}
}
#pragma warning restore 1591
