namespace LanveLio.Euroglot.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Verdana, 9.75pt")]
        public global::System.Drawing.Font GridFont {
            get {
                return ((global::System.Drawing.Font)(this["GridFont"]));
            }
            set {
                this["GridFont"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowingDetailed {
            get {
                return ((bool)(this["ShowingDetailed"]));
            }
            set {
                this["ShowingDetailed"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowingThesaurus {
            get {
                return ((bool)(this["ShowingThesaurus"]));
            }
            set {
                this["ShowingThesaurus"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size MainFormSize {
            get {
                return ((global::System.Drawing.Size)(this["MainFormSize"]));
            }
            set {
                this["MainFormSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point MainFormLocation {
            get {
                return ((global::System.Drawing.Point)(this["MainFormLocation"]));
            }
            set {
                this["MainFormLocation"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SystemColors {
            get {
                return ((bool)(this["SystemColors"]));
            }
            set {
                this["SystemColors"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point MorphFormLocation {
            get {
                return ((global::System.Drawing.Point)(this["MorphFormLocation"]));
            }
            set {
                this["MorphFormLocation"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MorphFormOnTop {
            get {
                return ((bool)(this["MorphFormOnTop"]));
            }
            set {
                this["MorphFormOnTop"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int SourceLanguage {
            get {
                return ((int)(this["SourceLanguage"]));
            }
            set {
                this["SourceLanguage"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int TargetLanguage {
            get {
                return ((int)(this["TargetLanguage"]));
            }
            set {
                this["TargetLanguage"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int ScreenLanguage {
            get {
                return ((int)(this["ScreenLanguage"]));
            }
            set {
                this["ScreenLanguage"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PopupMorph {
            get {
                return ((bool)(this["PopupMorph"]));
            }
            set {
                this["PopupMorph"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MainWDBEnabled {
            get {
                return ((bool)(this["MainWDBEnabled"]));
            }
            set {
                this["MainWDBEnabled"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool StrictnessEnabled {
            get {
                return ((bool)(this["StrictnessEnabled"]));
            }
            set {
                this["StrictnessEnabled"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UserDictEnabled {
            get {
                return ((bool)(this["UserDictEnabled"]));
            }
            set {
                this["UserDictEnabled"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UserDictPath {
            get {
                return ((string)(this["UserDictPath"]));
            }
            set {
                this["UserDictPath"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("NEMKHBGMLDEKHBLIEM")]
        public string LatestStartupTime {
            get {
                return ((string)(this["LatestStartupTime"]));
            }
            set {
                this["LatestStartupTime"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AutomaticWordLink {
            get {
                return ((bool)(this["AutomaticWordLink"]));
            }
            set {
                this["AutomaticWordLink"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SwitchOffWordLink {
            get {
                return ((bool)(this["SwitchOffWordLink"]));
            }
            set {
                this["SwitchOffWordLink"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ElevateWordLinkExceptions {
            get {
                return ((bool)(this["ElevateWordLinkExceptions"]));
            }
            set {
                this["ElevateWordLinkExceptions"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public int WordLinkActivateTimeout {
            get {
                return ((int)(this["WordLinkActivateTimeout"]));
            }
            set {
                this["WordLinkActivateTimeout"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int WordLinkMaxRetries {
            get {
                return ((int)(this["WordLinkMaxRetries"]));
            }
            set {
                this["WordLinkMaxRetries"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int WordLinkRetryTimeout {
            get {
                return ((int)(this["WordLinkRetryTimeout"]));
            }
            set {
                this["WordLinkRetryTimeout"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BothSidesMorph {
            get {
                return ((bool)(this["BothSidesMorph"]));
            }
            set {
                this["BothSidesMorph"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size SecondMorphFormSize {
            get {
                return ((global::System.Drawing.Size)(this["SecondMorphFormSize"]));
            }
            set {
                this["SecondMorphFormSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point SecondMorphFormLocation {
            get {
                return ((global::System.Drawing.Point)(this["SecondMorphFormLocation"]));
            }
            set {
                this["SecondMorphFormLocation"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size MorphFormSize {
            get {
                return ((global::System.Drawing.Size)(this["MorphFormSize"]));
            }
            set {
                this["MorphFormSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfAnyType xmlns:xsi=\"http://www.w3.or" +
            "g/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <anyType" +
            " xsi:type=\"xsd:string\">Google</anyType>\r\n  <anyType xsi:type=\"xsd:string\">Wikiped" +
            "ia</anyType>\r\n</ArrayOfAnyType>")]
        public global::System.Collections.ArrayList SendToInternetActiveChannels {
            get {
                return ((global::System.Collections.ArrayList)(this["SendToInternetActiveChannels"]));
            }
            set {
                this["SendToInternetActiveChannels"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfAnyType xmlns:xsi=\"http://www.w3.or" +
            "g/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <anyType" +
            " xsi:type=\"xsd:string\">Google</anyType>\r\n  <anyType xsi:type=\"xsd:string\">Wikiped" +
            "ia</anyType>\r\n</ArrayOfAnyType>")]
        public global::System.Collections.ArrayList SendToInternetButtonChoices {
            get {
                return ((global::System.Collections.ArrayList)(this["SendToInternetButtonChoices"]));
            }
            set {
                this["SendToInternetButtonChoices"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfAnyType xmlns:xsi=\"http://www.w3.or" +
            "g/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <anyTyp" +
            "e />\r\n</ArrayOfAnyType>")]
        public global::System.Collections.ArrayList ActiveSupplements {
            get {
                return ((global::System.Collections.ArrayList)(this["ActiveSupplements"]));
            }
            set {
                this["ActiveSupplements"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool readingScreenTopMostToggle {
            get {
                return ((bool)(this["readingScreenTopMostToggle"]));
            }
            set {
                this["readingScreenTopMostToggle"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool readingScreenTooltipTranslations {
            get {
                return ((bool)(this["readingScreenTooltipTranslations"]));
            }
            set {
                this["readingScreenTooltipTranslations"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool readingScreenFullSearch {
            get {
                return ((bool)(this["readingScreenFullSearch"]));
            }
            set {
                this["readingScreenFullSearch"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Info")]
        public global::System.Drawing.Color readingScreenTooltipBackColor {
            get {
                return ((global::System.Drawing.Color)(this["readingScreenTooltipBackColor"]));
            }
            set {
                this["readingScreenTooltipBackColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Verdana, 12pt")]
        public global::System.Drawing.Font readingScreenTooltipFont {
            get {
                return ((global::System.Drawing.Font)(this["readingScreenTooltipFont"]));
            }
            set {
                this["readingScreenTooltipFont"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Verdana, 9.75pt")]
        public global::System.Drawing.Font readingScreenFont {
            get {
                return ((global::System.Drawing.Font)(this["readingScreenFont"]));
            }
            set {
                this["readingScreenFont"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("InfoText")]
        public global::System.Drawing.Color readingScreenTooltipForeColor {
            get {
                return ((global::System.Drawing.Color)(this["readingScreenTooltipForeColor"]));
            }
            set {
                this["readingScreenTooltipForeColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExpressionsEnabled {
            get {
                return ((bool)(this["ExpressionsEnabled"]));
            }
            set {
                this["ExpressionsEnabled"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AllAmbigu {
            get {
                return ((bool)(this["AllAmbigu"]));
            }
            set {
                this["AllAmbigu"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MorphRecognition {
            get {
                return ((bool)(this["MorphRecognition"]));
            }
            set {
                this["MorphRecognition"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowAutomaticForm {
            get {
                return ((bool)(this["ShowAutomaticForm"]));
            }
            set {
                this["ShowAutomaticForm"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size AutomaticFormSize {
            get {
                return ((global::System.Drawing.Size)(this["AutomaticFormSize"]));
            }
            set {
                this["AutomaticFormSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point AutomaticFormLocation {
            get {
                return ((global::System.Drawing.Point)(this["AutomaticFormLocation"]));
            }
            set {
                this["AutomaticFormLocation"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size AutomaticDebugTraceFormSize {
            get {
                return ((global::System.Drawing.Size)(this["AutomaticDebugTraceFormSize"]));
            }
            set {
                this["AutomaticDebugTraceFormSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point AutomaticDebugTraceFormLocation {
            get {
                return ((global::System.Drawing.Point)(this["AutomaticDebugTraceFormLocation"]));
            }
            set {
                this["AutomaticDebugTraceFormLocation"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FilterEnabled {
            get {
                return ((bool)(this["FilterEnabled"]));
            }
            set {
                this["FilterEnabled"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FilterText {
            get {
                return ((string)(this["FilterText"]));
            }
            set {
                this["FilterText"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size AutomaticTreeViewFormSize {
            get {
                return ((global::System.Drawing.Size)(this["AutomaticTreeViewFormSize"]));
            }
            set {
                this["AutomaticTreeViewFormSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point AutomaticTreeViewFormLocation {
            get {
                return ((global::System.Drawing.Point)(this["AutomaticTreeViewFormLocation"]));
            }
            set {
                this["AutomaticTreeViewFormLocation"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size AutomaticSymbolsFormSize {
            get {
                return ((global::System.Drawing.Size)(this["AutomaticSymbolsFormSize"]));
            }
            set {
                this["AutomaticSymbolsFormSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point AutomaticSymbolsFormLocation {
            get {
                return ((global::System.Drawing.Point)(this["AutomaticSymbolsFormLocation"]));
            }
            set {
                this["AutomaticSymbolsFormLocation"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int ToolbarOption {
            get {
                return ((int)(this["ToolbarOption"]));
            }
            set {
                this["ToolbarOption"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AutomaticDefaultTranslationsPath {
            get {
                return ((string)(this["AutomaticDefaultTranslationsPath"]));
            }
            set {
                this["AutomaticDefaultTranslationsPath"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutomaticDefaultTranslationsEnabled {
            get {
                return ((bool)(this["AutomaticDefaultTranslationsEnabled"]));
            }
            set {
                this["AutomaticDefaultTranslationsEnabled"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int AutomaticSourceLanguage {
            get {
                return ((int)(this["AutomaticSourceLanguage"]));
            }
            set {
                this["AutomaticSourceLanguage"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int AutomaticTargetLanguage {
            get {
                return ((int)(this["AutomaticTargetLanguage"]));
            }
            set {
                this["AutomaticTargetLanguage"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point DefaultTranslationsFormLocation {
            get {
                return ((global::System.Drawing.Point)(this["DefaultTranslationsFormLocation"]));
            }
            set {
                this["DefaultTranslationsFormLocation"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size DefaultTranslationsFormSize {
            get {
                return ((global::System.Drawing.Size)(this["DefaultTranslationsFormSize"]));
            }
            set {
                this["DefaultTranslationsFormSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("62")]
        public int ShowExpiresDays {
            get {
                return ((int)(this["ShowExpiresDays"]));
            }
            set {
                this["ShowExpiresDays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseTTSInsteadOfSouffleurToggle {
            get {
                return ((bool)(this["UseTTSInsteadOfSouffleurToggle"]));
            }
            set {
                this["UseTTSInsteadOfSouffleurToggle"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExactEnabled {
            get {
                return ((bool)(this["ExactEnabled"]));
            }
            set {
                this["ExactEnabled"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection PurchasesByOrderNr {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["PurchasesByOrderNr"]));
            }
            set {
                this["PurchasesByOrderNr"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IncludeExecutionTimes {
            get {
                return ((bool)(this["IncludeExecutionTimes"]));
            }
            set {
                this["IncludeExecutionTimes"] = value;
            }
        }
    }
}
