#pragma warning disable 1591

namespace torvivex.Droid {
	
	
	public partial class Resource {
		
		public partial class Style {
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		/// <summary>
		///  Resources for xml
		/// </summary>
		public class Xml {
			
			// aapt resource value: 0x7f070000
			public const int cwac_camera_profile_htc_htc_mecha = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int cwac_camera_profile_htc_m7 = 2131165185;
			
			// aapt resource value: 0x7f070002
			public const int cwac_camera_profile_motorola_xt910_rtanz = 2131165186;
			
			// aapt resource value: 0x7f070003
			public const int cwac_camera_profile_samsung_corsicadd = 2131165187;
			
			// aapt resource value: 0x7f070004
			public const int cwac_camera_profile_samsung_d2att = 2131165188;
			
			// aapt resource value: 0x7f070005
			public const int cwac_camera_profile_samsung_d2spr = 2131165189;
			
			// aapt resource value: 0x7f070006
			public const int cwac_camera_profile_samsung_d2tmo = 2131165190;
			
			// aapt resource value: 0x7f070007
			public const int cwac_camera_profile_samsung_d2uc = 2131165191;
			
			// aapt resource value: 0x7f070008
			public const int cwac_camera_profile_samsung_d2vzw = 2131165192;
			
			// aapt resource value: 0x7f070009
			public const int cwac_camera_profile_samsung_gd1wifiue = 2131165193;
			
			// aapt resource value: 0x7f07000a
			public const int cwac_camera_profile_samsung_ja3gxx = 2131165194;
			
			// aapt resource value: 0x7f07000b
			public const int cwac_camera_profile_samsung_jflteuc = 2131165195;
			
			// aapt resource value: 0x7f07000c
			public const int cwac_camera_profile_samsung_kyleproxx = 2131165196;
			
			// aapt resource value: 0x7f07000d
			public const int cwac_camera_profile_samsung_m0xx = 2131165197;
			
			// aapt resource value: 0x7f07000e
			public const int cwac_camera_profile_samsung_m3xx = 2131165198;
			
			// aapt resource value: 0x7f07000f
			public const int cwac_camera_profile_samsung_yakju = 2131165199;
			
			// aapt resource value: 0x7f070010
			public const int file_paths = 2131165200;
			
			// aapt resource value: 0x7f070011
			public const int xamarin_essentials_fileprovider_file_paths = 2131165201;
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591
