namespace Kingdee.K3.Setup.UI {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Kingdee.K3.Setup.UI.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string CH_S {
            get {
                return ResourceManager.GetString("CH_S", resourceCulture);
            }
        }

        internal static string CH_TW {
            get {
                return ResourceManager.GetString("CH_TW", resourceCulture);
            }
        }

        internal static string Collection_Contains_This {
            get {
                return ResourceManager.GetString("Collection_Contains_This", resourceCulture);
            }
        }

        internal static string DialogMessage_Abort {
            get {
                return ResourceManager.GetString("DialogMessage_Abort", resourceCulture);
            }
        }

        internal static string DialogMessage_Cancel {
            get {
                return ResourceManager.GetString("DialogMessage_Cancel", resourceCulture);
            }
        }

        internal static string DialogMessage_Ignore {
            get {
                return ResourceManager.GetString("DialogMessage_Ignore", resourceCulture);
            }
        }

        internal static string DialogMessage_No {
            get {
                return ResourceManager.GetString("DialogMessage_No", resourceCulture);
            }
        }

        internal static string DialogMessage_OK {
            get {
                return ResourceManager.GetString("DialogMessage_OK", resourceCulture);
            }
        }

        internal static string DialogMessage_Retry {
            get {
                return ResourceManager.GetString("DialogMessage_Retry", resourceCulture);
            }
        }

        internal static string DialogMessage_Title {
            get {
                return ResourceManager.GetString("DialogMessage_Title", resourceCulture);
            }
        }

        internal static string DialogMessage_Yes {
            get {
                return ResourceManager.GetString("DialogMessage_Yes", resourceCulture);
            }
        }

        internal static string EN_US {
            get {
                return ResourceManager.GetString("EN_US", resourceCulture);
            }
        }

        internal static string Has_Not_Contain_Value {
            get {
                return ResourceManager.GetString("Has_Not_Contain_Value", resourceCulture);
            }
        }

        internal static string KDLogo_Tooltip {
            get {
                return ResourceManager.GetString("KDLogo_Tooltip", resourceCulture);
            }
        }

        internal static string MaintenancePage_ModifyDescription {
            get {
                return ResourceManager.GetString("MaintenancePage_ModifyDescription", resourceCulture);
            }
        }

        internal static string MaintenancePage_ModifyTitle {
            get {
                return ResourceManager.GetString("MaintenancePage_ModifyTitle", resourceCulture);
            }
        }

        internal static string MaintenancePage_RemoveDescription {
            get {
                return ResourceManager.GetString("MaintenancePage_RemoveDescription", resourceCulture);
            }
        }

        internal static string MaintenancePage_RemoveTitle {
            get {
                return ResourceManager.GetString("MaintenancePage_RemoveTitle", resourceCulture);
            }
        }

        internal static string MaintenancePage_ReqairDescription {
            get {
                return ResourceManager.GetString("MaintenancePage_ReqairDescription", resourceCulture);
            }
        }

        internal static string MaintenancePage_ReqairTitle {
            get {
                return ResourceManager.GetString("MaintenancePage_ReqairTitle", resourceCulture);
            }
        }

        internal static string MaintenancePage_UpdateDescription {
            get {
                return ResourceManager.GetString("MaintenancePage_UpdateDescription", resourceCulture);
            }
        }

        internal static string MaintenancePage_UpdateTitle {
            get {
                return ResourceManager.GetString("MaintenancePage_UpdateTitle", resourceCulture);
            }
        }

        internal static string MainWin_Message_CannotExit {
            get {
                return ResourceManager.GetString("MainWin_Message_CannotExit", resourceCulture);
            }
        }

        internal static string MainWin_Message_ConfirmExit {
            get {
                return ResourceManager.GetString("MainWin_Message_ConfirmExit", resourceCulture);
            }
        }

        internal static string MainWin_Title_AddRemove {
            get {
                return ResourceManager.GetString("MainWin_Title_AddRemove", resourceCulture);
            }
        }

        internal static string MainWin_Title_Install {
            get {
                return ResourceManager.GetString("MainWin_Title_Install", resourceCulture);
            }
        }

        internal static string MainWin_Title_Remove {
            get {
                return ResourceManager.GetString("MainWin_Title_Remove", resourceCulture);
            }
        }

        internal static string MainWin_Title_Repair {
            get {
                return ResourceManager.GetString("MainWin_Title_Repair", resourceCulture);
            }
        }

        internal static string MainWin_Title_Update {
            get {
                return ResourceManager.GetString("MainWin_Title_Update", resourceCulture);
            }
        }

        internal static string NavBar_ReleaseNote {
            get {
                return ResourceManager.GetString("NavBar_ReleaseNote", resourceCulture);
            }
        }

        internal static string Need_Template_Part {
            get {
                return ResourceManager.GetString("Need_Template_Part", resourceCulture);
            }
        }

        internal static string Null_Parameter_Exception {
            get {
                return ResourceManager.GetString("Null_Parameter_Exception", resourceCulture);
            }
        }

        internal static string Parent_Is_Not_Null {
            get {
                return ResourceManager.GetString("Parent_Is_Not_Null", resourceCulture);
            }
        }

        internal static string SelectFeatureTask_ManagerUriInvaild {
            get {
                return ResourceManager.GetString("SelectFeatureTask_ManagerUriInvaild", resourceCulture);
            }
        }

        internal static string Value_Can_Not_Be_Repeat {
            get {
                return ResourceManager.GetString("Value_Can_Not_Be_Repeat", resourceCulture);
            }
        }

        internal static string Value_Is_Out_Of_Index {
            get {
                return ResourceManager.GetString("Value_Is_Out_Of_Index", resourceCulture);
            }
        }

        internal static string WelcomePage_ChooiceLanguage {
            get {
                return ResourceManager.GetString("WelcomePage_ChooiceLanguage", resourceCulture);
            }
        }

        internal static string WelcomePage_Logo {
            get {
                return ResourceManager.GetString("WelcomePage_Logo", resourceCulture);
            }
        }
    }
}
