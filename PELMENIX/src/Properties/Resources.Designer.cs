namespace PELMENIX.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PELMENIX.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static global::System.Drawing.Bitmap background {
            get {
                object obj = ResourceManager.GetObject("background", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap logo {
            get {
                object obj = ResourceManager.GetObject("logo", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Modem {
            get {
                object obj = ResourceManager.GetObject("Modem", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap upload {
            get {
                object obj = ResourceManager.GetObject("upload", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap download {
            get {
                object obj = ResourceManager.GetObject("download", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap reset {
            get {
                object obj = ResourceManager.GetObject("reset", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ActiveTemplate {
            get {
                return ResourceManager.GetString("ActiveTemplate", resourceCulture);
            }
        }
        
        internal static string NoTemplateLoaded {
            get {
                return ResourceManager.GetString("NoTemplateLoaded", resourceCulture);
            }
        }
        
        internal static string AreYouSureYouWantToQuit {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToQuit", resourceCulture);
            }
        }
        
        internal static string AreYouSureYouWantToResetAll {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToResetAll", resourceCulture);
            }
        }
        
        internal static string ConfigurationTemplateLoaded {
            get {
                return ResourceManager.GetString("ConfigurationTemplateLoaded", resourceCulture);
            }
        }
        
        internal static string ConfigurationTemplateSaved {
            get {
                return ResourceManager.GetString("ConfigurationTemplateSaved", resourceCulture);
            }
        }
        
        internal static string ConfigurationTemplateRenamed {
            get {
                return ResourceManager.GetString("ConfigurationTemplateRenamed", resourceCulture);
            }
        }
        
        internal static string ReadingDefaultsConfigurationParameters {
            get {
                return ResourceManager.GetString("ReadingDefaultsConfigurationParameters", resourceCulture);
            }
        }
        
        internal static string Connect {
            get {
                return ResourceManager.GetString("Connect", resourceCulture);
            }
        }
        
        internal static string Disconnect {
            get {
                return ResourceManager.GetString("Disconnect", resourceCulture);
            }
        }
        
        internal static string Connecting {
            get {
                return ResourceManager.GetString("Connecting", resourceCulture);
            }
        }
        
        internal static string DeviceConnected {
            get {
                return ResourceManager.GetString("DeviceConnected", resourceCulture);
            }
        }
        
        internal static string DeviceDisconnected {
            get {
                return ResourceManager.GetString("DeviceDisconnected", resourceCulture);
            }
        }
        
        internal static string DeviceNotConnected {
            get {
                return ResourceManager.GetString("DeviceNotConnected", resourceCulture);
            }
        }
        
        internal static string FailToConnect {
            get {
                return ResourceManager.GetString("FailToConnect", resourceCulture);
            }
        }
        
        internal static string PleaseDisconnectFirst {
            get {
                return ResourceManager.GetString("PleaseDisconnectFirst", resourceCulture);
            }
        }
        
        internal static string NoComPortSelected {
            get {
                return ResourceManager.GetString("NoComPortSelected", resourceCulture);
            }
        }
        
        internal static string NoDestPhone {
            get {
                return ResourceManager.GetString("NoDestPhone", resourceCulture);
            }
        }
        
        internal static string NoInstallerCode {
            get {
                return ResourceManager.GetString("NoInstallerCode", resourceCulture);
            }
        }
        
        internal static string NotSupportedOnSMS {
            get {
                return ResourceManager.GetString("NotSupportedOnSMS", resourceCulture);
            }
        }
        
        internal static string StatusOnline {
            get {
                return ResourceManager.GetString("StatusOnline", resourceCulture);
            }
        }
        
        internal static string StatusOffline {
            get {
                return ResourceManager.GetString("StatusOffline", resourceCulture);
            }
        }
        
        internal static string SettingDeviceLanguageWait {
            get {
                return ResourceManager.GetString("SettingDeviceLanguageWait", resourceCulture);
            }
        }
        
        internal static string SettingDeviceLanguageDone {
            get {
                return ResourceManager.GetString("SettingDeviceLanguageDone", resourceCulture);
            }
        }
        
        internal static string SettingDeviceLanguageFail {
            get {
                return ResourceManager.GetString("SettingDeviceLanguageFail", resourceCulture);
            }
        }
        
        internal static string WritingConfigurationParameterViaSMS {
            get {
                return ResourceManager.GetString("WritingConfigurationParameterViaSMS", resourceCulture);
            }
        }
        
        internal static string WritingConfigurationParameterViaSMSDone {
            get {
                return ResourceManager.GetString("WritingConfigurationParameterViaSMSDone", resourceCulture);
            }
        }
        
        internal static string SendingConfigurationParameters {
            get {
                return ResourceManager.GetString("SendingConfigurationParameters", resourceCulture);
            }
        }
        
        internal static string ReceivingConfigurationParameters {
            get {
                return ResourceManager.GetString("ReceivingConfigurationParameters", resourceCulture);
            }
        }
        
        internal static string OperationFailed {
            get {
                return ResourceManager.GetString("OperationFailed", resourceCulture);
            }
        }
        
        internal static string Events {
            get {
                return ResourceManager.GetString("Events", resourceCulture);
            }
        }
        
        internal static string VoiceMessages {
            get {
                return ResourceManager.GetString("VoiceMessages", resourceCulture);
            }
        }
        
        internal static string _Event {
            get {
                return ResourceManager.GetString("_Event", resourceCulture);
            }
        }
        
        internal static string _Restore {
            get {
                return ResourceManager.GetString("_Restore", resourceCulture);
            }
        }
    }
}
