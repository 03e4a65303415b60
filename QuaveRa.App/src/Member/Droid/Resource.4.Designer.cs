#pragma warning disable 1591

namespace QuaveRa.App.Member.Droid {
	
	
	public partial class Resource {
		
		public partial class Styleable {
			
			private Styleable() {
			}
		}
		
		public partial class Transition {
			
			// aapt resource value: 0x7f130000
			public const int lb_browse_enter_transition = 2131951616;
			
			// aapt resource value: 0x7f130001
			public const int lb_browse_entrance_transition = 2131951617;
			
			// aapt resource value: 0x7f130002
			public const int lb_browse_headers_in = 2131951618;
			
			// aapt resource value: 0x7f130003
			public const int lb_browse_headers_out = 2131951619;
			
			// aapt resource value: 0x7f130004
			public const int lb_browse_return_transition = 2131951620;
			
			// aapt resource value: 0x7f130005
			public const int lb_details_enter_transition = 2131951621;
			
			// aapt resource value: 0x7f130006
			public const int lb_details_return_transition = 2131951622;
			
			// aapt resource value: 0x7f130007
			public const int lb_enter_transition = 2131951623;
			
			// aapt resource value: 0x7f130008
			public const int lb_guidedstep_activity_enter = 2131951624;
			
			// aapt resource value: 0x7f130009
			public const int lb_guidedstep_activity_enter_bottom = 2131951625;
			
			// aapt resource value: 0x7f13000a
			public const int lb_return_transition = 2131951626;
			
			// aapt resource value: 0x7f13000b
			public const int lb_shared_element_enter_transition = 2131951627;
			
			// aapt resource value: 0x7f13000c
			public const int lb_shared_element_return_transition = 2131951628;
			
			// aapt resource value: 0x7f13000d
			public const int lb_title_in = 2131951629;
			
			// aapt resource value: 0x7f13000e
			public const int lb_title_out = 2131951630;
			
			// aapt resource value: 0x7f13000f
			public const int lb_vertical_grid_enter_transition = 2131951631;
			
			// aapt resource value: 0x7f130010
			public const int lb_vertical_grid_entrance_transition = 2131951632;
			
			// aapt resource value: 0x7f130011
			public const int lb_vertical_grid_return_transition = 2131951633;
			
			static Transition() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Transition() {
			}
		}
		
		public partial class Xml {
			
			// aapt resource value: 0x7f140000
			public const int image_share_filepaths = 2132017152;
			
			// aapt resource value: 0x7f140001
			public const int standalone_badge = 2132017153;
			
			// aapt resource value: 0x7f140002
			public const int standalone_badge_gravity_bottom_end = 2132017154;
			
			// aapt resource value: 0x7f140003
			public const int standalone_badge_gravity_bottom_start = 2132017155;
			
			// aapt resource value: 0x7f140004
			public const int standalone_badge_gravity_top_start = 2132017156;
			
			// aapt resource value: 0x7f140005
			public const int standalone_badge_offset = 2132017157;
			
			// aapt resource value: 0x7f140006
			public const int xamarin_essentials_fileprovider_file_paths = 2132017158;
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591
