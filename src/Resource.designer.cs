#pragma warning disable 1591

namespace Lorrilor {
    
    
    /// <summary>
    ///  Resource mafındaki mevcut tüm kaynakların özelliklerini ve yöntemlerini içerir
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.1.99.67")]
    public partial class Resource {
        
        /// <summary>
        ///  Derlerken android taslakları tarafından sabit değerleri kullanmak için kullanılan tüm özellikler
        /// </summary>
        public partial class Attribute {
            
            static Attribute() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Attribute() {
            }
        }
        
        /// <summary>
        ///  Derlerken android taslakları tarafından sabit değerleri kullanmak için kullanılan tüm boolean girişleri
        /// </summary>
        public partial class Boolean {
            
            // aapt resource value: 0x7f050000
            public const int abc_action_bar_embed_tabs = 2130968576;
            
            // aapt resource value: 0x7f050001
            public const int abc_config_actionMenuItemAllCaps = 2130968577;
            
            // aapt resource value: 0x7f050002
            public const int mtrl_btn_textappearance_all_caps = 2130968578;
            
            static Boolean() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Boolean() {
            }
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
        }
        
        public partial class Style
        {
            static Style()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Style()
            {
            }
        }
    }
}
#pragma warning restore 1591
