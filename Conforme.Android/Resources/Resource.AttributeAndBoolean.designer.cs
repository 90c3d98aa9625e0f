#pragma warning disable 1591

namespace Conforme.Droid {
	
	
	public partial class Resource {
		
		public partial class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Boolean {
			
			// aapt resource value: 0x7F010000
			public const int abc_action_bar_embed_tabs = 2130968576;
			
			// aapt resource value: 0x7F010001
			public const int abc_config_actionMenuItemAllCaps = 2130968577;
			
			// aapt resource value: 0x7F010002
			public const int config_materialPreferenceIconSpaceReserved = 2130968578;
			
			// aapt resource value: 0x7F010003
			public const int enable_system_alarm_service_default = 2130968579;
			
			// aapt resource value: 0x7F010004
			public const int enable_system_foreground_service_default = 2130968580;
			
			// aapt resource value: 0x7F010005
			public const int enable_system_job_service_default = 2130968581;
			
			// aapt resource value: 0x7F010006
			public const int is_tablet = 2130968582;
			
			// aapt resource value: 0x7F010007
			public const int mtrl_btn_textappearance_all_caps = 2130968583;
			
			// aapt resource value: 0x7F010008
			public const int workmanager_test_configuration = 2130968584;
			
			static Boolean() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean() {
			}
		}
	}
}
#pragma warning restore 1591
