#pragma warning disable 1591

namespace WelnoZa.Droid {
	
	
	/// <summary>
	///  Auto-generated container class to support ResourceIds in partial classes
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		public partial class Dimension {
			
			public const int abc_action_bar_content_inset_material = 2131099648;
			
			public const int abc_action_bar_content_inset_with_nav = 2131099649;
			
			public const int abc_action_bar_default_height_material = 2131099650;
			
			public const int abc_action_bar_default_padding_end_material = 2131099651;
			
			public const int abc_action_bar_default_padding_start_material = 2131099652;
			
			public const int abc_action_bar_elevation_material = 2131099653;
			
			public const int abc_action_bar_icon_vertical_padding_material = 2131099654;
			
			public const int abc_action_bar_overflow_padding_end_material = 2131099655;
			
			public const int abc_action_bar_overflow_padding_start_material = 2131099656;
			
			public const int abc_action_bar_progress_bar_size = 2131099657;
			
			public const int abc_action_bar_stacked_max_height = 2131099658;
			
			public const int abc_action_bar_stacked_tab_max_width = 2131099659;
			
			public const int abc_action_bar_subtitle_bottom_margin_material = 2131099660;
			
			public const int abc_action_bar_subtitle_top_margin_material = 2131099661;
			
			public const int abc_action_button_min_height_material = 2131099662;
			
			public const int abc_action_button_min_width_material = 2131099663;
			
			public const int abc_action_button_min_width_overflow_material = 2131099664;
			
			public const int abc_alert_dialog_button_bar_height = 2131099665;
			
			public const int abc_button_inset_horizontal_material = 2131099666;
			
			public const int abc_button_inset_vertical_material = 2131099667;
			
			public const int abc_button_padding_horizontal_material = 2131099668;
			
			public const int abc_button_padding_vertical_material = 2131099669;
			
			public const int abc_cascading_menus_min_smallest_width = 2131099670;
			
			public const int abc_config_prefDialogWidth = 2131099671;
			
			public const int abc_control_corner_material = 2131099672;
			
			public const int abc_control_inset_material = 2131099673;
			
			public const int abc_control_padding_material = 2131099674;
			
			public const int abc_dialog_fixed_height_major = 2131099675;
			
			public const int abc_dialog_fixed_height_minor = 2131099676;
			
			public const int abc_dialog_fixed_width_major = 2131099677;
			
			public const int abc_dialog_fixed_width_minor = 2131099678;
			
			public const int abc_dialog_list_padding_bottom_no_buttons = 2131099679;
			
			public const int abc_dialog_list_padding_top_no_title = 2131099680;
			
			public const int abc_dialog_min_width_major = 2131099681;
			
			public const int abc_dialog_min_width_minor = 2131099682;
			
			public const int abc_dialog_padding_material = 2131099683;
			
			public const int abc_dialog_padding_top_material = 2131099684;
			
			public const int abc_dialog_title_divider_material = 2131099685;
			
			public const int abc_disabled_alpha_material_dark = 2131099686;
			
			public const int abc_disabled_alpha_material_light = 2131099687;
			
			public const int abc_dropdownitem_icon_width = 2131099688;
			
			public const int abc_dropdownitem_text_padding_left = 2131099689;
			
			public const int abc_dropdownitem_text_padding_right = 2131099690;
			
			public const int abc_edit_text_inset_bottom_material = 2131099691;
			
			public const int abc_edit_text_inset_horizontal_material = 2131099692;
			
			public const int abc_edit_text_inset_top_material = 2131099693;
			
			public const int abc_floating_window_z = 2131099694;
			
			public const int abc_list_item_padding_horizontal_material = 2131099695;
			
			public const int abc_panel_menu_list_width = 2131099696;
			
			public const int abc_progress_bar_height_material = 2131099697;
			
			public const int abc_search_view_preferred_height = 2131099698;
			
			public const int abc_search_view_preferred_width = 2131099699;
			
			public const int abc_seekbar_track_background_height_material = 2131099700;
			
			public const int abc_seekbar_track_progress_height_material = 2131099701;
			
			public const int abc_select_dialog_padding_start_material = 2131099702;
			
			public const int abc_switch_padding = 2131099703;
			
			public const int abc_text_size_body_1_material = 2131099704;
			
			public const int abc_text_size_body_2_material = 2131099705;
			
			public const int abc_text_size_button_material = 2131099706;
			
			public const int abc_text_size_caption_material = 2131099707;
			
			public const int abc_text_size_display_1_material = 2131099708;
			
			public const int abc_text_size_display_2_material = 2131099709;
			
			public const int abc_text_size_display_3_material = 2131099710;
			
			public const int abc_text_size_display_4_material = 2131099711;
			
			public const int abc_text_size_headline_material = 2131099712;
			
			public const int abc_text_size_large_material = 2131099713;
			
			public const int abc_text_size_medium_material = 2131099714;
			
			public const int abc_text_size_menu_header_material = 2131099715;
			
			public const int abc_text_size_menu_material = 2131099716;
			
			public const int abc_text_size_small_material = 2131099717;
			
			public const int abc_text_size_subhead_material = 2131099718;
			
			public const int abc_text_size_subtitle_material_toolbar = 2131099719;
			
			public const int abc_text_size_title_material = 2131099720;
			
			public const int abc_text_size_title_material_toolbar = 2131099721;
			
			public const int cardview_compat_inset_shadow = 2131099722;
			
			public const int cardview_default_elevation = 2131099723;
			
			public const int cardview_default_radius = 2131099724;
			
			public const int compat_button_inset_horizontal_material = 2131099725;
			
			public const int compat_button_inset_vertical_material = 2131099726;
			
			public const int compat_button_padding_horizontal_material = 2131099727;
			
			public const int compat_button_padding_vertical_material = 2131099728;
			
			public const int compat_control_corner_material = 2131099729;
			
			public const int default_circle_indicator_radius = 2131099730;
			
			public const int default_circle_indicator_stroke_width = 2131099731;
			
			public const int design_appbar_elevation = 2131099732;
			
			public const int design_bottom_navigation_active_item_max_width = 2131099733;
			
			public const int design_bottom_navigation_active_text_size = 2131099734;
			
			public const int design_bottom_navigation_elevation = 2131099735;
			
			public const int design_bottom_navigation_height = 2131099736;
			
			public const int design_bottom_navigation_item_max_width = 2131099737;
			
			public const int design_bottom_navigation_item_min_width = 2131099738;
			
			public const int design_bottom_navigation_margin = 2131099739;
			
			public const int design_bottom_navigation_shadow_height = 2131099740;
			
			public const int design_bottom_navigation_text_size = 2131099741;
			
			public const int design_bottom_sheet_modal_elevation = 2131099742;
			
			public const int design_bottom_sheet_peek_height_min = 2131099743;
			
			public const int design_fab_border_width = 2131099744;
			
			public const int design_fab_elevation = 2131099745;
			
			public const int design_fab_image_size = 2131099746;
			
			public const int design_fab_size_mini = 2131099747;
			
			public const int design_fab_size_normal = 2131099748;
			
			public const int design_fab_translation_z_pressed = 2131099749;
			
			public const int design_navigation_elevation = 2131099750;
			
			public const int design_navigation_icon_padding = 2131099751;
			
			public const int design_navigation_icon_size = 2131099752;
			
			public const int design_navigation_max_width = 2131099753;
			
			public const int design_navigation_padding_bottom = 2131099754;
			
			public const int design_navigation_separator_vertical_padding = 2131099755;
			
			public const int design_snackbar_action_inline_max_width = 2131099756;
			
			public const int design_snackbar_background_corner_radius = 2131099757;
			
			public const int design_snackbar_elevation = 2131099758;
			
			public const int design_snackbar_extra_spacing_horizontal = 2131099759;
			
			public const int design_snackbar_max_width = 2131099760;
			
			public const int design_snackbar_min_width = 2131099761;
			
			public const int design_snackbar_padding_horizontal = 2131099762;
			
			public const int design_snackbar_padding_vertical = 2131099763;
			
			public const int design_snackbar_padding_vertical_2lines = 2131099764;
			
			public const int design_snackbar_text_size = 2131099765;
			
			public const int design_tab_max_width = 2131099766;
			
			public const int design_tab_scrollable_min_width = 2131099767;
			
			public const int design_tab_text_size = 2131099768;
			
			public const int design_tab_text_size_2line = 2131099769;
			
			public const int disabled_alpha_material_dark = 2131099770;
			
			public const int disabled_alpha_material_light = 2131099771;
			
			public const int fastscroll_default_thickness = 2131099772;
			
			public const int fastscroll_margin = 2131099773;
			
			public const int fastscroll_minimum_range = 2131099774;
			
			public const int highlight_alpha_material_colored = 2131099775;
			
			public const int highlight_alpha_material_dark = 2131099776;
			
			public const int highlight_alpha_material_light = 2131099777;
			
			public const int hint_alpha_material_dark = 2131099778;
			
			public const int hint_alpha_material_light = 2131099779;
			
			public const int hint_pressed_alpha_material_dark = 2131099780;
			
			public const int hint_pressed_alpha_material_light = 2131099781;
			
			public const int item_touch_helper_max_drag_scroll_per_frame = 2131099782;
			
			public const int item_touch_helper_swipe_escape_max_velocity = 2131099783;
			
			public const int item_touch_helper_swipe_escape_velocity = 2131099784;
			
			public const int mr_controller_volume_group_list_item_height = 2131099785;
			
			public const int mr_controller_volume_group_list_item_icon_size = 2131099786;
			
			public const int mr_controller_volume_group_list_max_height = 2131099787;
			
			public const int mr_controller_volume_group_list_padding_top = 2131099788;
			
			public const int mr_dialog_fixed_width_major = 2131099789;
			
			public const int mr_dialog_fixed_width_minor = 2131099790;
			
			public const int notification_action_icon_size = 2131099791;
			
			public const int notification_action_text_size = 2131099792;
			
			public const int notification_big_circle_margin = 2131099793;
			
			public const int notification_content_margin_start = 2131099794;
			
			public const int notification_large_icon_height = 2131099795;
			
			public const int notification_large_icon_width = 2131099796;
			
			public const int notification_main_column_padding_top = 2131099797;
			
			public const int notification_media_narrow_margin = 2131099798;
			
			public const int notification_right_icon_size = 2131099799;
			
			public const int notification_right_side_padding_top = 2131099800;
			
			public const int notification_small_icon_background_padding = 2131099801;
			
			public const int notification_small_icon_size_as_large = 2131099802;
			
			public const int notification_subtext_size = 2131099803;
			
			public const int notification_top_pad = 2131099804;
			
			public const int notification_top_pad_large_text = 2131099805;
			
			public const int tooltip_corner_radius = 2131099806;
			
			public const int tooltip_horizontal_padding = 2131099807;
			
			public const int tooltip_margin = 2131099808;
			
			public const int tooltip_precise_anchor_extra_offset = 2131099809;
			
			public const int tooltip_precise_anchor_threshold = 2131099810;
			
			public const int tooltip_vertical_padding = 2131099811;
			
			public const int tooltip_y_offset_non_touch = 2131099812;
			
			public const int tooltip_y_offset_touch = 2131099813;
			
			static Dimension() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		public partial class Drawable {
			
			public const int abc_ab_share_pack_mtrl_alpha = 2131165190;
			
			public const int abc_action_bar_item_background_material = 2131165191;
			
			public const int abc_btn_borderless_material = 2131165192;
			
			public const int abc_btn_check_material = 2131165193;
			
			public const int abc_btn_check_to_on_mtrl_000 = 2131165194;
			
			public const int abc_btn_check_to_on_mtrl_015 = 2131165195;
			
			public const int abc_btn_colored_material = 2131165196;
			
			public const int abc_btn_default_mtrl_shape = 2131165197;
			
			public const int abc_btn_radio_material = 2131165198;
			
			public const int abc_btn_radio_to_on_mtrl_000 = 2131165199;
			
			public const int abc_btn_radio_to_on_mtrl_015 = 2131165200;
			
			public const int abc_btn_switch_to_on_mtrl_00001 = 2131165201;
			
			public const int abc_btn_switch_to_on_mtrl_00012 = 2131165202;
			
			public const int abc_cab_background_internal_bg = 2131165203;
			
			public const int abc_cab_background_top_material = 2131165204;
			
			public const int abc_cab_background_top_mtrl_alpha = 2131165205;
			
			public const int abc_control_background_material = 2131165206;
			
			public const int abc_dialog_material_background = 2131165207;
			
			public const int abc_edit_text_material = 2131165208;
			
			public const int abc_ic_ab_back_material = 2131165209;
			
			public const int abc_ic_arrow_drop_right_black_24dp = 2131165210;
			
			public const int abc_ic_clear_material = 2131165211;
			
			public const int abc_ic_commit_search_api_mtrl_alpha = 2131165212;
			
			public const int abc_ic_go_search_api_material = 2131165213;
			
			public const int abc_ic_menu_copy_mtrl_am_alpha = 2131165214;
			
			public const int abc_ic_menu_cut_mtrl_alpha = 2131165215;
			
			public const int abc_ic_menu_overflow_material = 2131165216;
			
			public const int abc_ic_menu_paste_mtrl_am_alpha = 2131165217;
			
			public const int abc_ic_menu_selectall_mtrl_alpha = 2131165218;
			
			public const int abc_ic_menu_share_mtrl_alpha = 2131165219;
			
			public const int abc_ic_search_api_material = 2131165220;
			
			public const int abc_ic_star_black_16dp = 2131165221;
			
			public const int abc_ic_star_black_36dp = 2131165222;
			
			public const int abc_ic_star_black_48dp = 2131165223;
			
			public const int abc_ic_star_half_black_16dp = 2131165224;
			
			public const int abc_ic_star_half_black_36dp = 2131165225;
			
			public const int abc_ic_star_half_black_48dp = 2131165226;
			
			public const int abc_ic_voice_search_api_material = 2131165227;
			
			public const int abc_item_background_holo_dark = 2131165228;
			
			public const int abc_item_background_holo_light = 2131165229;
			
			public const int abc_list_divider_mtrl_alpha = 2131165230;
			
			public const int abc_list_focused_holo = 2131165231;
			
			public const int abc_list_longpressed_holo = 2131165232;
			
			public const int abc_list_pressed_holo_dark = 2131165233;
			
			public const int abc_list_pressed_holo_light = 2131165234;
			
			public const int abc_list_selector_background_transition_holo_dark = 2131165235;
			
			public const int abc_list_selector_background_transition_holo_light = 2131165236;
			
			public const int abc_list_selector_disabled_holo_dark = 2131165237;
			
			public const int abc_list_selector_disabled_holo_light = 2131165238;
			
			public const int abc_list_selector_holo_dark = 2131165239;
			
			public const int abc_list_selector_holo_light = 2131165240;
			
			public const int abc_menu_hardkey_panel_mtrl_mult = 2131165241;
			
			public const int abc_popup_background_mtrl_mult = 2131165242;
			
			public const int abc_ratingbar_indicator_material = 2131165243;
			
			public const int abc_ratingbar_material = 2131165244;
			
			public const int abc_ratingbar_small_material = 2131165245;
			
			public const int abc_scrubber_control_off_mtrl_alpha = 2131165246;
			
			public const int abc_scrubber_control_to_pressed_mtrl_000 = 2131165247;
			
			public const int abc_scrubber_control_to_pressed_mtrl_005 = 2131165248;
			
			public const int abc_scrubber_primary_mtrl_alpha = 2131165249;
			
			public const int abc_scrubber_track_mtrl_alpha = 2131165250;
			
			public const int abc_seekbar_thumb_material = 2131165251;
			
			public const int abc_seekbar_tick_mark_material = 2131165252;
			
			public const int abc_seekbar_track_material = 2131165253;
			
			public const int abc_spinner_mtrl_am_alpha = 2131165254;
			
			public const int abc_spinner_textfield_background_material = 2131165255;
			
			public const int abc_switch_thumb_material = 2131165256;
			
			public const int abc_switch_track_mtrl_alpha = 2131165257;
			
			public const int abc_tab_indicator_material = 2131165258;
			
			public const int abc_tab_indicator_mtrl_alpha = 2131165259;
			
			public const int abc_text_cursor_material = 2131165260;
			
			public const int abc_text_select_handle_left_mtrl_dark = 2131165261;
			
			public const int abc_text_select_handle_left_mtrl_light = 2131165262;
			
			public const int abc_text_select_handle_middle_mtrl_dark = 2131165263;
			
			public const int abc_text_select_handle_middle_mtrl_light = 2131165264;
			
			public const int abc_text_select_handle_right_mtrl_dark = 2131165265;
			
			public const int abc_text_select_handle_right_mtrl_light = 2131165266;
			
			public const int abc_textfield_activated_mtrl_alpha = 2131165267;
			
			public const int abc_textfield_default_mtrl_alpha = 2131165268;
			
			public const int abc_textfield_search_activated_mtrl_alpha = 2131165269;
			
			public const int abc_textfield_search_default_mtrl_alpha = 2131165270;
			
			public const int abc_textfield_search_material = 2131165271;
			
			public const int abc_vector_test = 2131165272;
			
			public const int about = 2131165273;
			
			public const int active_button = 2131165274;
			
			public const int active_category_frame = 2131165275;
			
			public const int arrow = 2131165276;
			
			public const int avd_hide_password = 2131165277;
			
			public const int avd_show_password = 2131165278;
			
			public const int bg = 2131165279;
			
			public const int cameraIcon = 2131165280;
			
			public const int circlesBG = 2131165281;
			
			public const int contactUsIcon = 2131165282;
			
			public const int design_bottom_navigation_item_background = 2131165283;
			
			public const int design_fab_background = 2131165284;
			
			public const int design_ic_visibility = 2131165285;
			
			public const int design_ic_visibility_off = 2131165286;
			
			public const int design_password_eye = 2131165287;
			
			public const int design_snackbar_background = 2131165288;
			
			public const int disabled_category_button = 2131165289;
			
			public const int Down = 2131165290;
			
			public const int entry_render = 2131165291;
			
			public const int error = 2131165292;
			
			public const int eye = 2131165293;
			
			public const int frame_bottom_render = 2131165294;
			
			public const int frame_render = 2131165295;
			
			public const int frame_render_value = 2131165296;
			
			public const int frame_render_value_no_rounded = 2131165297;
			
			public const int frametop_corners = 2131165298;
			
			public const int ic_audiotrack_dark = 2131165299;
			
			public const int ic_audiotrack_light = 2131165300;
			
			public const int ic_dialog_close_dark = 2131165301;
			
			public const int ic_dialog_close_light = 2131165302;
			
			public const int ic_errorstatus = 2131165303;
			
			public const int ic_group_collapse_00 = 2131165304;
			
			public const int ic_group_collapse_01 = 2131165305;
			
			public const int ic_group_collapse_02 = 2131165306;
			
			public const int ic_group_collapse_03 = 2131165307;
			
			public const int ic_group_collapse_04 = 2131165308;
			
			public const int ic_group_collapse_05 = 2131165309;
			
			public const int ic_group_collapse_06 = 2131165310;
			
			public const int ic_group_collapse_07 = 2131165311;
			
			public const int ic_group_collapse_08 = 2131165312;
			
			public const int ic_group_collapse_09 = 2131165313;
			
			public const int ic_group_collapse_10 = 2131165314;
			
			public const int ic_group_collapse_11 = 2131165315;
			
			public const int ic_group_collapse_12 = 2131165316;
			
			public const int ic_group_collapse_13 = 2131165317;
			
			public const int ic_group_collapse_14 = 2131165318;
			
			public const int ic_group_collapse_15 = 2131165319;
			
			public const int ic_group_expand_00 = 2131165320;
			
			public const int ic_group_expand_01 = 2131165321;
			
			public const int ic_group_expand_02 = 2131165322;
			
			public const int ic_group_expand_03 = 2131165323;
			
			public const int ic_group_expand_04 = 2131165324;
			
			public const int ic_group_expand_05 = 2131165325;
			
			public const int ic_group_expand_06 = 2131165326;
			
			public const int ic_group_expand_07 = 2131165327;
			
			public const int ic_group_expand_08 = 2131165328;
			
			public const int ic_group_expand_09 = 2131165329;
			
			public const int ic_group_expand_10 = 2131165330;
			
			public const int ic_group_expand_11 = 2131165331;
			
			public const int ic_group_expand_12 = 2131165332;
			
			public const int ic_group_expand_13 = 2131165333;
			
			public const int ic_group_expand_14 = 2131165334;
			
			public const int ic_group_expand_15 = 2131165335;
			
			public const int ic_launcher = 2131165336;
			
			public const int ic_media_pause_dark = 2131165337;
			
			public const int ic_media_pause_light = 2131165338;
			
			public const int ic_media_play_dark = 2131165339;
			
			public const int ic_media_play_light = 2131165340;
			
			public const int ic_media_stop_dark = 2131165341;
			
			public const int ic_media_stop_light = 2131165342;
			
			public const int ic_mr_button_connected_00_dark = 2131165343;
			
			public const int ic_mr_button_connected_00_light = 2131165344;
			
			public const int ic_mr_button_connected_01_dark = 2131165345;
			
			public const int ic_mr_button_connected_01_light = 2131165346;
			
			public const int ic_mr_button_connected_02_dark = 2131165347;
			
			public const int ic_mr_button_connected_02_light = 2131165348;
			
			public const int ic_mr_button_connected_03_dark = 2131165349;
			
			public const int ic_mr_button_connected_03_light = 2131165350;
			
			public const int ic_mr_button_connected_04_dark = 2131165351;
			
			public const int ic_mr_button_connected_04_light = 2131165352;
			
			public const int ic_mr_button_connected_05_dark = 2131165353;
			
			public const int ic_mr_button_connected_05_light = 2131165354;
			
			public const int ic_mr_button_connected_06_dark = 2131165355;
			
			public const int ic_mr_button_connected_06_light = 2131165356;
			
			public const int ic_mr_button_connected_07_dark = 2131165357;
			
			public const int ic_mr_button_connected_07_light = 2131165358;
			
			public const int ic_mr_button_connected_08_dark = 2131165359;
			
			public const int ic_mr_button_connected_08_light = 2131165360;
			
			public const int ic_mr_button_connected_09_dark = 2131165361;
			
			public const int ic_mr_button_connected_09_light = 2131165362;
			
			public const int ic_mr_button_connected_10_dark = 2131165363;
			
			public const int ic_mr_button_connected_10_light = 2131165364;
			
			public const int ic_mr_button_connected_11_dark = 2131165365;
			
			public const int ic_mr_button_connected_11_light = 2131165366;
			
			public const int ic_mr_button_connected_12_dark = 2131165367;
			
			public const int ic_mr_button_connected_12_light = 2131165368;
			
			public const int ic_mr_button_connected_13_dark = 2131165369;
			
			public const int ic_mr_button_connected_13_light = 2131165370;
			
			public const int ic_mr_button_connected_14_dark = 2131165371;
			
			public const int ic_mr_button_connected_14_light = 2131165372;
			
			public const int ic_mr_button_connected_15_dark = 2131165373;
			
			public const int ic_mr_button_connected_15_light = 2131165374;
			
			public const int ic_mr_button_connected_16_dark = 2131165375;
			
			public const int ic_mr_button_connected_16_light = 2131165376;
			
			public const int ic_mr_button_connected_17_dark = 2131165377;
			
			public const int ic_mr_button_connected_17_light = 2131165378;
			
			public const int ic_mr_button_connected_18_dark = 2131165379;
			
			public const int ic_mr_button_connected_18_light = 2131165380;
			
			public const int ic_mr_button_connected_19_dark = 2131165381;
			
			public const int ic_mr_button_connected_19_light = 2131165382;
			
			public const int ic_mr_button_connected_20_dark = 2131165383;
			
			public const int ic_mr_button_connected_20_light = 2131165384;
			
			public const int ic_mr_button_connected_21_dark = 2131165385;
			
			public const int ic_mr_button_connected_21_light = 2131165386;
			
			public const int ic_mr_button_connected_22_dark = 2131165387;
			
			public const int ic_mr_button_connected_22_light = 2131165388;
			
			public const int ic_mr_button_connected_23_dark = 2131165389;
			
			public const int ic_mr_button_connected_23_light = 2131165390;
			
			public const int ic_mr_button_connected_24_dark = 2131165391;
			
			public const int ic_mr_button_connected_24_light = 2131165392;
			
			public const int ic_mr_button_connected_25_dark = 2131165393;
			
			public const int ic_mr_button_connected_25_light = 2131165394;
			
			public const int ic_mr_button_connected_26_dark = 2131165395;
			
			public const int ic_mr_button_connected_26_light = 2131165396;
			
			public const int ic_mr_button_connected_27_dark = 2131165397;
			
			public const int ic_mr_button_connected_27_light = 2131165398;
			
			public const int ic_mr_button_connected_28_dark = 2131165399;
			
			public const int ic_mr_button_connected_28_light = 2131165400;
			
			public const int ic_mr_button_connected_29_dark = 2131165401;
			
			public const int ic_mr_button_connected_29_light = 2131165402;
			
			public const int ic_mr_button_connected_30_dark = 2131165403;
			
			public const int ic_mr_button_connected_30_light = 2131165404;
			
			public const int ic_mr_button_connecting_00_dark = 2131165405;
			
			public const int ic_mr_button_connecting_00_light = 2131165406;
			
			public const int ic_mr_button_connecting_01_dark = 2131165407;
			
			public const int ic_mr_button_connecting_01_light = 2131165408;
			
			public const int ic_mr_button_connecting_02_dark = 2131165409;
			
			public const int ic_mr_button_connecting_02_light = 2131165410;
			
			public const int ic_mr_button_connecting_03_dark = 2131165411;
			
			public const int ic_mr_button_connecting_03_light = 2131165412;
			
			public const int ic_mr_button_connecting_04_dark = 2131165413;
			
			public const int ic_mr_button_connecting_04_light = 2131165414;
			
			public const int ic_mr_button_connecting_05_dark = 2131165415;
			
			public const int ic_mr_button_connecting_05_light = 2131165416;
			
			public const int ic_mr_button_connecting_06_dark = 2131165417;
			
			public const int ic_mr_button_connecting_06_light = 2131165418;
			
			public const int ic_mr_button_connecting_07_dark = 2131165419;
			
			public const int ic_mr_button_connecting_07_light = 2131165420;
			
			public const int ic_mr_button_connecting_08_dark = 2131165421;
			
			public const int ic_mr_button_connecting_08_light = 2131165422;
			
			public const int ic_mr_button_connecting_09_dark = 2131165423;
			
			public const int ic_mr_button_connecting_09_light = 2131165424;
			
			public const int ic_mr_button_connecting_10_dark = 2131165425;
			
			public const int ic_mr_button_connecting_10_light = 2131165426;
			
			public const int ic_mr_button_connecting_11_dark = 2131165427;
			
			public const int ic_mr_button_connecting_11_light = 2131165428;
			
			public const int ic_mr_button_connecting_12_dark = 2131165429;
			
			public const int ic_mr_button_connecting_12_light = 2131165430;
			
			public const int ic_mr_button_connecting_13_dark = 2131165431;
			
			public const int ic_mr_button_connecting_13_light = 2131165432;
			
			public const int ic_mr_button_connecting_14_dark = 2131165433;
			
			public const int ic_mr_button_connecting_14_light = 2131165434;
			
			public const int ic_mr_button_connecting_15_dark = 2131165435;
			
			public const int ic_mr_button_connecting_15_light = 2131165436;
			
			public const int ic_mr_button_connecting_16_dark = 2131165437;
			
			public const int ic_mr_button_connecting_16_light = 2131165438;
			
			public const int ic_mr_button_connecting_17_dark = 2131165439;
			
			public const int ic_mr_button_connecting_17_light = 2131165440;
			
			public const int ic_mr_button_connecting_18_dark = 2131165441;
			
			public const int ic_mr_button_connecting_18_light = 2131165442;
			
			public const int ic_mr_button_connecting_19_dark = 2131165443;
			
			public const int ic_mr_button_connecting_19_light = 2131165444;
			
			public const int ic_mr_button_connecting_20_dark = 2131165445;
			
			public const int ic_mr_button_connecting_20_light = 2131165446;
			
			public const int ic_mr_button_connecting_21_dark = 2131165447;
			
			public const int ic_mr_button_connecting_21_light = 2131165448;
			
			public const int ic_mr_button_connecting_22_dark = 2131165449;
			
			public const int ic_mr_button_connecting_22_light = 2131165450;
			
			public const int ic_mr_button_connecting_23_dark = 2131165451;
			
			public const int ic_mr_button_connecting_23_light = 2131165452;
			
			public const int ic_mr_button_connecting_24_dark = 2131165453;
			
			public const int ic_mr_button_connecting_24_light = 2131165454;
			
			public const int ic_mr_button_connecting_25_dark = 2131165455;
			
			public const int ic_mr_button_connecting_25_light = 2131165456;
			
			public const int ic_mr_button_connecting_26_dark = 2131165457;
			
			public const int ic_mr_button_connecting_26_light = 2131165458;
			
			public const int ic_mr_button_connecting_27_dark = 2131165459;
			
			public const int ic_mr_button_connecting_27_light = 2131165460;
			
			public const int ic_mr_button_connecting_28_dark = 2131165461;
			
			public const int ic_mr_button_connecting_28_light = 2131165462;
			
			public const int ic_mr_button_connecting_29_dark = 2131165463;
			
			public const int ic_mr_button_connecting_29_light = 2131165464;
			
			public const int ic_mr_button_connecting_30_dark = 2131165465;
			
			public const int ic_mr_button_connecting_30_light = 2131165466;
			
			public const int ic_mr_button_disabled_dark = 2131165467;
			
			public const int ic_mr_button_disabled_light = 2131165468;
			
			public const int ic_mr_button_disconnected_dark = 2131165469;
			
			public const int ic_mr_button_disconnected_light = 2131165470;
			
			public const int ic_mr_button_grey = 2131165471;
			
			public const int ic_successstatus = 2131165472;
			
			public const int ic_vol_type_speaker_dark = 2131165473;
			
			public const int ic_vol_type_speaker_group_dark = 2131165474;
			
			public const int ic_vol_type_speaker_group_light = 2131165475;
			
			public const int ic_vol_type_speaker_light = 2131165476;
			
			public const int ic_vol_type_tv_dark = 2131165477;
			
			public const int ic_vol_type_tv_light = 2131165478;
			
			public const int icback = 2131165479;
			
			public const int icclose = 2131165480;
			
			public const int icfavorite = 2131165481;
			
			public const int icfavorite_disable = 2131165482;
			
			public const int icon = 2131165483;
			
			public const int icphoto = 2131165484;
			
			public const int icshare = 2131165485;
			
			public const int ightcircles = 2131165486;
			
			public const int iicon = 2131165487;
			
			public const int infoIcon = 2131165488;
			
			public const int ingognito = 2131165489;
			
			public const int launchBG = 2131165490;
			
			public const int launchLogo = 2131165491;
			
			public const int Logo = 2131165492;
			
			public const int logout = 2131165493;
			
			public const int movieIcon = 2131165494;
			
			public const int mr_button_connected_dark = 2131165495;
			
			public const int mr_button_connected_light = 2131165496;
			
			public const int mr_button_connecting_dark = 2131165497;
			
			public const int mr_button_connecting_light = 2131165498;
			
			public const int mr_button_dark = 2131165499;
			
			public const int mr_button_light = 2131165500;
			
			public const int mr_dialog_close_dark = 2131165501;
			
			public const int mr_dialog_close_light = 2131165502;
			
			public const int mr_dialog_material_background_dark = 2131165503;
			
			public const int mr_dialog_material_background_light = 2131165504;
			
			public const int mr_group_collapse = 2131165505;
			
			public const int mr_group_expand = 2131165506;
			
			public const int mr_media_pause_dark = 2131165507;
			
			public const int mr_media_pause_light = 2131165508;
			
			public const int mr_media_play_dark = 2131165509;
			
			public const int mr_media_play_light = 2131165510;
			
			public const int mr_media_stop_dark = 2131165511;
			
			public const int mr_media_stop_light = 2131165512;
			
			public const int mr_vol_type_audiotrack_dark = 2131165513;
			
			public const int mr_vol_type_audiotrack_light = 2131165514;
			
			public const int musicIcon = 2131165515;
			
			public const int my_test = 2131165516;
			
			public const int navigation_empty_icon = 2131165517;
			
			public const int newloader = 2131165518;
			
			public const int Next = 2131165519;
			
			public const int notification_action_background = 2131165520;
			
			public const int notification_bg = 2131165521;
			
			public const int notification_bg_low = 2131165522;
			
			public const int notification_bg_low_normal = 2131165523;
			
			public const int notification_bg_low_pressed = 2131165524;
			
			public const int notification_bg_normal = 2131165525;
			
			public const int notification_bg_normal_pressed = 2131165526;
			
			public const int notification_icon_background = 2131165527;
			
			public const int notification_template_icon_bg = 2131165528;
			
			public const int notification_template_icon_low_bg = 2131165529;
			
			public const int notification_tile_bg = 2131165530;
			
			public const int notify_panel_notification_icon_bg = 2131165531;
			
			public const int orders = 2131165532;
			
			public const int playIcon = 2131165533;
			
			public const int Prev = 2131165534;
			
			public const int profile = 2131165535;
			
			public const int profileIcon = 2131165536;
			
			public const int RatingStar = 2131165537;
			
			public const int roundedbg = 2131165538;
			
			public const int roundedbgdark = 2131165539;
			
			public const int searchIcon = 2131165540;
			
			public const int sg_cursor = 2131165541;
			
			public const int showBusIcon = 2131165542;
			
			public const int splash_screen = 2131165543;
			
			public const int spoIcon = 2131165544;
			
			public const int success = 2131165545;
			
			public const int terms = 2131165546;
			
			public const int test = 2131165547;
			
			public const int test2 = 2131165548;
			
			public const int tooltip_frame_dark = 2131165549;
			
			public const int tooltip_frame_light = 2131165550;
			
			public const int transperent_button = 2131165551;
			
			public const int Up = 2131165552;
			
			public const int welcomeCarousel1 = 2131165553;
			
			public const int welcomeCarousel2 = 2131165554;
			
			public const int welcomeCarousel3 = 2131165555;
			public const int white_x_icon = 2131165556;
			public const int cursor_purple = 2131165557;
			public const int sgbuttonSeccundaryShape = 2131165558;
			public const int sgbuttonshape = 2131165559;
			public const int username = 2131165560;
			public const int sgentryshape = 2131165561;
			public const int back_icon = 2131165562;
			public const int close_icon = 2131165563;
			public const int myframe_top = 2131165564;
			public const int myframe_mid_bot = 2131165565;
			public const int myframe = 2131165566;
			public const int myframe_all_mid = 2131165567;
			public const int sg_button_green_background = 2131165568;
			public const int sg_button_orange_background = 2131165569;
			
			static Drawable() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Styleable {
			
			public static int[] CirclePageIndicator;
			public static int[] ActionBar, ActionBarLayout, ActionMenuItemView, ActionMenuView, ActionMode,
				ActivityChooserView, AlertDialog, AppBarLayout, AppBarLayoutStates, AppBarLayout_Layout,
				AppCompatImageView, AppCompatSeekBar, AppCompatTextHelper, AppCompatTextView, AppCompatTheme,
				BottomNavigationView, BottomSheetBehavior_Layout, ButtonBarLayout, CardView, CollapsingToolbarLayout,
				CollapsingToolbarLayout_Layout, ColorStateListItem, CompoundButton, CoordinatorLayout,
				CoordinatorLayout_Layout, DesignTheme, DrawerArrowToggle, FloatingActionButton,
				FloatingActionButton_Behavior_Layout, FontFamily, FontFamilyFont, ForegroundLinearLayout,
				LinearLayoutCompat, LinearLayoutCompat_Layout, ListPopupWindow, LottieAnimationView, MediaRouteButton,
				MenuGroup, MenuItem, MenuView, NavigationView, PopupWindow, PopupWindowBackgroundState, ProgressWheel,
				RecycleListView, RecyclerView, ScrimInsetsFrameLayout, ScrollingViewBehavior_Layout, SearchView,
				SnackbarLayout, Spinner, SwitchCompat, TabItem, TabLayout, TextAppearance, TextInputLayout, Toolbar,
				View, ViewBackgroundHelper, ViewPagerIndicator, ViewStubCompat;
			
			static Styleable() {
				ActionBar = new int[] {
						2130903101,
						2130903102,
						2130903103,
						2130903154,
						2130903155,
						2130903156,
						2130903157,
						2130903158,
						2130903159,
						2130903171,
						2130903175,
						2130903176,
						2130903187,
						2130903220,
						2130903221,
						2130903225,
						2130903226,
						2130903227,
						2130903232,
						2130903238,
						2130903265,
						2130903300,
						2130903316,
						2130903320,
						2130903321,
						2130903357,
						2130903360,
						2130903404,
						2130903414};

				ActionBarLayout = new int[] {
						16842931};

				ActionMenuItemView = new int[] {
						16843071};

				ActionMenuView = new int[] {
						-1};

				ActionMode = new int[] {
						2130903101,
						2130903102,
						2130903136,
						2130903220,
						2130903360,
						2130903414};

				ActivityChooserView = new int[] {
						2130903190,
						2130903233};

				AlertDialog = new int[] {
						16842994,
						2130903122,
						2130903256,
						2130903257,
						2130903297,
						2130903341,
						2130903342};

				AppBarLayout = new int[] {
						16842964,
						16843919,
						16844096,
						2130903187,
						2130903191};

				AppBarLayoutStates = new int[] {
						2130903351,
						2130903352};

				AppBarLayout_Layout = new int[] {
						2130903252,
						2130903253};

				AppCompatImageView = new int[] {
						16843033,
						2130903348,
						2130903402,
						2130903403};

				AppCompatSeekBar = new int[] {
						16843074,
						2130903399,
						2130903400,
						2130903401};

				AppCompatTextHelper = new int[] {
						16842804,
						16843117,
						16843118,
						16843119,
						16843120,
						16843666,
						16843667};

				AppCompatTextView = new int[] {
						16842804,
						2130903096,
						2130903097,
						2130903098,
						2130903099,
						2130903100,
						2130903207,
						2130903382};

				AppCompatTheme = new int[] {
						16842839,
						16842926,
						2130903040,
						2130903041,
						2130903042,
						2130903043,
						2130903044,
						2130903045,
						2130903046,
						2130903047,
						2130903048,
						2130903049,
						2130903050,
						2130903051,
						2130903052,
						2130903054,
						2130903055,
						2130903056,
						2130903057,
						2130903058,
						2130903059,
						2130903060,
						2130903061,
						2130903062,
						2130903063,
						2130903064,
						2130903065,
						2130903066,
						2130903067,
						2130903068,
						2130903069,
						2130903070,
						2130903073,
						2130903086,
						2130903087,
						2130903088,
						2130903089,
						2130903095,
						2130903113,
						2130903116,
						2130903117,
						2130903118,
						2130903119,
						2130903120,
						2130903123,
						2130903124,
						2130903133,
						2130903134,
						2130903142,
						2130903143,
						2130903144,
						2130903145,
						2130903146,
						2130903147,
						2130903148,
						2130903149,
						2130903150,
						2130903151,
						2130903166,
						2130903173,
						2130903174,
						2130903177,
						2130903179,
						2130903182,
						2130903183,
						2130903184,
						2130903185,
						2130903186,
						2130903225,
						2130903231,
						2130903254,
						2130903255,
						2130903258,
						2130903259,
						2130903260,
						2130903261,
						2130903262,
						2130903263,
						2130903264,
						2130903307,
						2130903308,
						2130903309,
						2130903315,
						2130903317,
						2130903324,
						2130903325,
						2130903326,
						2130903327,
						2130903334,
						2130903335,
						2130903336,
						2130903337,
						2130903345,
						2130903346,
						2130903364,
						2130903383,
						2130903384,
						2130903385,
						2130903386,
						2130903387,
						2130903388,
						2130903389,
						2130903390,
						2130903391,
						2130903393,
						2130903416,
						2130903417,
						2130903418,
						2130903419,
						2130903435,
						2130903436,
						2130903437,
						2130903438,
						2130903439,
						2130903440,
						2130903441,
						2130903442,
						2130903443,
						2130903444};

				BottomNavigationView = new int[] {
						2130903187,
						2130903236,
						2130903237,
						2130903240,
						2130903296};

				BottomSheetBehavior_Layout = new int[] {
						2130903108,
						2130903110,
						2130903111};

				ButtonBarLayout = new int[] {
						2130903090};

				CardView = new int[] {
						16843071,
						16843072,
						2130903127,
						2130903128,
						2130903129,
						2130903130,
						2130903131,
						2130903132,
						2130903160,
						2130903161,
						2130903162,
						2130903163,
						2130903164};

				CirclePageIndicator = new int[] {
						2130903426,
						2130903428,
						2130903429,
						2130903430,
						2130903431,
						2130903432,
						2130903433,
						2130903434};

				CollapsingToolbarLayout = new int[] {
						2130903139,
						2130903140,
						2130903165,
						2130903192,
						2130903193,
						2130903194,
						2130903195,
						2130903196,
						2130903197,
						2130903198,
						2130903330,
						2130903331,
						2130903354,
						2130903404,
						2130903405,
						2130903415};

				CollapsingToolbarLayout_Layout = new int[] {
						2130903247,
						2130903248};

				ColorStateListItem = new int[] {
						16843173,
						16843551,
						2130903091};

				CompoundButton = new int[] {
						16843015,
						2130903125,
						2130903126};

				CoordinatorLayout = new int[] {
						2130903241,
						2130903353};

				CoordinatorLayout_Layout = new int[] {
						16842931,
						2130903244,
						2130903245,
						2130903246,
						2130903249,
						2130903250,
						2130903251};

				DesignTheme = new int[] {
						2130903114,
						2130903115,
						2130903392};

				DrawerArrowToggle = new int[] {
						2130903093,
						2130903094,
						2130903106,
						2130903141,
						2130903180,
						2130903217,
						2130903344,
						2130903395};

				FloatingActionButton = new int[] {
						2130903104,
						2130903105,
						2130903112,
						2130903187,
						2130903200,
						2130903319,
						2130903329,
						2130903424};

				FloatingActionButton_Behavior_Layout = new int[] {
						2130903107};

				FontFamily = new int[] {
						2130903208,
						2130903209,
						2130903210,
						2130903211,
						2130903212,
						2130903213};

				FontFamilyFont = new int[] {
						16844082,
						16844083,
						16844095,
						2130903206,
						2130903214,
						2130903215};

				ForegroundLinearLayout = new int[] {
						16843017,
						16843264,
						2130903216};

				LinearLayoutCompat = new int[] {
						16842927,
						16842948,
						16843046,
						16843047,
						16843048,
						2130903176,
						2130903178,
						2130903282,
						2130903339};

				LinearLayoutCompat_Layout = new int[] {
						16842931,
						16842996,
						16842997,
						16843137};

				ListPopupWindow = new int[] {
						16843436,
						16843437};

				LottieAnimationView = new int[] {
						2130903267,
						2130903268,
						2130903269,
						2130903270,
						2130903271,
						2130903272,
						2130903273,
						2130903274,
						2130903275,
						2130903276,
						2130903277,
						2130903278,
						2130903279};

				MediaRouteButton = new int[] {
						16843071,
						16843072,
						2130903199,
						2130903285};

				MenuGroup = new int[] {
						16842766,
						16842960,
						16843156,
						16843230,
						16843231,
						16843232};

				MenuItem = new int[] {
						16842754,
						16842766,
						16842960,
						16843014,
						16843156,
						16843230,
						16843231,
						16843233,
						16843234,
						16843235,
						16843236,
						16843237,
						16843375,
						2130903053,
						2130903071,
						2130903072,
						2130903092,
						2130903153,
						2130903228,
						2130903229,
						2130903301,
						2130903338,
						2130903420};

				MenuView = new int[] {
						16842926,
						16843052,
						16843053,
						16843054,
						16843055,
						16843056,
						16843057,
						2130903318,
						2130903355};

				NavigationView = new int[] {
						16842964,
						16842973,
						16843039,
						2130903187,
						2130903219,
						2130903236,
						2130903237,
						2130903239,
						2130903240,
						2130903296};

				PopupWindow = new int[] {
						16843126,
						16843465,
						2130903302};

				PopupWindowBackgroundState = new int[] {
						2130903350};

				ProgressWheel = new int[] {
						2130903074,
						2130903075,
						2130903076,
						2130903077,
						2130903078,
						2130903079,
						2130903080,
						2130903081,
						2130903082,
						2130903083,
						2130903084,
						2130903085};

				RecycleListView = new int[] {
						2130903303,
						2130903306};

				RecyclerView = new int[] {
						16842948,
						16842993,
						2130903201,
						2130903202,
						2130903203,
						2130903204,
						2130903205,
						2130903243,
						2130903328,
						2130903343,
						2130903349};

				ScrimInsetsFrameLayout = new int[] {
						2130903234};

				ScrollingViewBehavior_Layout = new int[] {
						2130903109};

				SearchView = new int[] {
						16842970,
						16843039,
						16843296,
						16843364,
						2130903135,
						2130903152,
						2130903172,
						2130903218,
						2130903230,
						2130903242,
						2130903322,
						2130903323,
						2130903332,
						2130903333,
						2130903356,
						2130903361,
						2130903425};

				SnackbarLayout = new int[] {
						16843039,
						2130903187,
						2130903280};

				Spinner = new int[] {
						16842930,
						16843126,
						16843131,
						16843362,
						2130903316};

				SwitchCompat = new int[] {
						16843044,
						16843045,
						16843074,
						2130903340,
						2130903347,
						2130903362,
						2130903363,
						2130903365,
						2130903396,
						2130903397,
						2130903398,
						2130903421,
						2130903422,
						2130903423};

				TabItem = new int[] {
						16842754,
						16842994,
						16843087};

				TabLayout = new int[] {
						2130903366,
						2130903367,
						2130903368,
						2130903369,
						2130903370,
						2130903371,
						2130903372,
						2130903373,
						2130903374,
						2130903375,
						2130903376,
						2130903377,
						2130903378,
						2130903379,
						2130903380,
						2130903381};

				TextAppearance = new int[] {
						16842901,
						16842902,
						16842903,
						16842904,
						16842906,
						16842907,
						16843105,
						16843106,
						16843107,
						16843108,
						16843692,
						2130903207,
						2130903382};

				TextInputLayout = new int[] {
						16842906,
						16843088,
						2130903167,
						2130903168,
						2130903169,
						2130903170,
						2130903188,
						2130903189,
						2130903222,
						2130903223,
						2130903224,
						2130903310,
						2130903311,
						2130903312,
						2130903313,
						2130903314};

				Toolbar = new int[] {
						16842927,
						16843072,
						2130903121,
						2130903137,
						2130903138,
						2130903154,
						2130903155,
						2130903156,
						2130903157,
						2130903158,
						2130903159,
						2130903265,
						2130903266,
						2130903281,
						2130903298,
						2130903299,
						2130903316,
						2130903357,
						2130903358,
						2130903359,
						2130903404,
						2130903406,
						2130903407,
						2130903408,
						2130903409,
						2130903410,
						2130903411,
						2130903412,
						2130903413};

				View = new int[] {
						16842752,
						16842970,
						2130903304,
						2130903305,
						2130903394};

				ViewBackgroundHelper = new int[] {
						16842964,
						2130903104,
						2130903105};

				ViewPagerIndicator = new int[] {
						2130903427};

				ViewStubCompat = new int[] {
						16842960,
						16842994,
						16842995};

                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
		
		public class Xml {
			
			// aapt resource value: 0x7f100000
			public const int file_paths = 2131755008;
			
			static Xml() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591
