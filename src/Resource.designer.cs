#pragma warning disable 1591

namespace eu.oblavia.apps.lorlabex {
    
    
    /// <summary>Helper class container for all resources.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
    public partial class Resource {
        static Resource() {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        
        public static void UpdateIdValues() {
        }

        public partial class Attribute {
            static Attribute() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Attribute() {
            }
        }
        
        /// <summary>Resource type for all drawables.</summary>
        public partial class Drawable {
            // aapt resource value: 0x7f020000
            public const int back1 = 2130837504;
            
            // aapt resource value: 0x7f020001
            public const int button = 2130837505;
            
            // aapt resource value: 0x7f020002
            public const int combine2 = 2130837506;
            
            // aapt resource value: 0x7f020003
            public const int login = 2130837507;
            
            // aapt resource value: 0x7f020004
            public const int sysavik = 2130837508;
            
            // aapt resource value: 0x7f020005
            public const int elrenix = 2130837509;
            
            // aapt resource value: 0x7f020006
            public const int registration = 2130837510;
            
            // aapt resource value: 0x7f020007
            public const int setting = 2130837511;
            
            // aapt resource value: 0x7f020008
            public const int lorlabex = 2130837512;
            
            // aapt resource value: 0x7f020009
            public const int lorlabex_App_72_72 = 2130837513;
            
            // aapt resource value: 0x7f02000a
            public const int lorlabex_App_72_72_aktuell = 2130837514;
            
            static Drawable() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Drawable() {
            }
        }
        
        /// <summary>Resource type for all ids.</summary>
        public partial class Id {
            // aapt resource value: 0x7f050004
            public const int datenAendern = 2131034116;
            
            // aapt resource value: 0x7f050002
            public const int einmaligEinloggen = 2131034114;
            
            // aapt resource value: 0x7f050003
            public const int goToUrl = 2131034115;
            
            // aapt resource value: 0x7f050001
            public const int icon = 2131034113;
            
            // aapt resource value: 0x7f050005
            public const int neuanmeldung = 2131034117;
            
            // aapt resource value: 0x7f05000c
            public const int sysavik_it = 2131034124;
            
            // aapt resource value: 0x7f05000b
            public const int elrenix_fr = 2131034123;
            
            // aapt resource value: 0x7f050000
            public const int scroll = 2131034112;
            
            // aapt resource value: 0x7f050007
            public const int textView1 = 2131034119;
            
            // aapt resource value: 0x7f05000a
            public const int lorlabex_at = 2131034122;
            
            // aapt resource value: 0x7f050008
            public const int lorlabex_com = 2131034120;
            
            // aapt resource value: 0x7f050009
            public const int lorlabex_de = 2131034121;
            
            // aapt resource value: 0x7f05000d
            public const int webView1 = 2131034125;
            
            // aapt resource value: 0x7f050014
            public const int zugangsdatenButtonAction = 2131034132;
            
            // aapt resource value: 0x7f050015
            public const int zugangsdatenButtonZurück = 2131034133;
            
            // aapt resource value: 0x7f050011
            public const int zugangsdatenEditTextName = 2131034129;
            
            // aapt resource value: 0x7f050013
            public const int zugangsdatenEditTextPass = 2131034131;
            
            // aapt resource value: 0x7f05000f
            public const int zugangsdatenTextFehlermeldung = 2131034127;
            
            // aapt resource value: 0x7f050010
            public const int zugangsdatenTextName = 2131034128;
            
            // aapt resource value: 0x7f050012
            public const int zugangsdatenTextPass = 2131034130;
            
            // aapt resource value: 0x7f05000e
            public const int zugangsdatenTextZugangsdaten = 2131034126;
            
            // aapt resource value: 0x7f050006
            public const int zurueckZurUebersicht = 2131034118;
            
            static Id() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Id() {
            }
        }
        
        /// <summary>Resource type for all layouts.</summary>
        public partial class Layout {
            // aapt resource value: 0x7f030000
            public const int Main = 2130903040;
            
            // aapt resource value: 0x7f030001
            public const int portalAuswahl = 2130903041;
            
            // aapt resource value: 0x7f030002
            public const int webView = 2130903042;
            
            // aapt resource value: 0x7f030003
            public const int zugangsdaten = 2130903043;
            
            static Layout() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Layout() {
            }
        }
        
        /// <summary>Resource type for all strings.</summary>
        public partial class String {
            // aapt resource value: 0x7f04000c
            public const int app_verlassen = 2130968588;
            
            // aapt resource value: 0x7f040007
            public const int benutzername = 2130968583;
            
            // aapt resource value: 0x7f040015
            public const int benutzername_fehlt = 2130968597;
            
            // aapt resource value: 0x7f040006
            public const int bitte_geben_sie_nun_ihre_zugangsdaten_ein = 2130968582;
            
            // aapt resource value: 0x7f040014
            public const int die_zugangsdaten_waren_falsch = 2130968596;
            
            // aapt resource value: 0x7f040011
            public const int einloggen = 2130968593;
            
            // aapt resource value: 0x7f040012
            public const int es_sind_noch_keine_zugangsdaten_vorhanden = 2130968594;
            
            // aapt resource value: 0x7f040010
            public const int hauptmenue = 2130968592;
            
            // aapt resource value: 0x7f04000e
            public const int ja = 2130968590;
            
            // aapt resource value: 0x7f040000
            public const int login = 2130968576;
            
            // aapt resource value: 0x7f040003
            public const int mit_gespeicherten_daten_zu_sysavik = 2130968579;
            
            // aapt resource value: 0x7f040002
            public const int mit_gespeicherten_daten_zu_elrenix = 2130968578;
            
            // aapt resource value: 0x7f040001
            public const int mit_gespeicherten_daten_zu_lorlabex = 2130968577;
            
            // aapt resource value: 0x7f04000d
            public const int moechten_sie_die_app_wirklich_verlassen = 2130968589;
            
            // aapt resource value: 0x7f04000f
            public const int nein = 2130968591;
            
            // aapt resource value: 0x7f04000a
            public const int neuanmeldung = 2130968586;
            
            // aapt resource value: 0x7f040008
            public const int passwort = 2130968584;
            
            // aapt resource value: 0x7f040016
            public const int passwort_fehlt = 2130968598;
            
            // aapt resource value: 0x7f040009
            public const int speichern = 2130968585;
            
            // aapt resource value: 0x7f040004
            public const int zugangsdaten_aendern = 2130968580;
            
            // aapt resource value: 0x7f040013
            public const int zugangsdateneingabe = 2130968595;
            
            // aapt resource value: 0x7f04000b
            public const int zurueck = 2130968587;
            
            // aapt resource value: 0x7f040005
            public const int zurueck_zur_portaluebersicht = 2130968581;
            
            static String() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private String() {
            }
        }
    }
}
#pragma warning restore 1591
