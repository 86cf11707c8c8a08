namespace SYBEVAN.Common.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("noreply@mailer.example")]
        public string GeneralEmail {
            get {
                return ((string)(this["GeneralEmail"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<EMAIL_PASSWORD>")]
        public string EmailPassword {
            get {
                return ((string)(this["EmailPassword"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Your Request to Join MyPharmaConnect")]
        public string EmailSubjectRequestToUserGroup {
            get {
                return ((string)(this["EmailSubjectRequestToUserGroup"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Invitation to MyPharmaConnect")]
        public string EmailSubjectInviteToUserGroup {
            get {
                return ((string)(this["EmailSubjectInviteToUserGroup"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Support/")]
        public string SupportLink {
            get {
                return ((string)(this["SupportLink"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:52697")]
        public string UrlWebsite {
            get {
                return ((string)(this["UrlWebsite"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("We Value Your Pharma CMLs")]
        public string EmailSubjectMeetingRequest {
            get {
                return ((string)(this["EmailSubjectMeetingRequest"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("MyPharmaConnect- Contact Us")]
        public string EmailSubjectSupport {
            get {
                return ((string)(this["EmailSubjectSupport"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Account/Login")]
        public string LoginLink {
            get {
                return ((string)(this["LoginLink"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("MyPharmaConnect - Your New Password")]
        public string EmailSubjectNewPassword {
            get {
                return ((string)(this["EmailSubjectNewPassword"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Welcome to MyPharmaConnect")]
        public string EmailSubjectSignUp {
            get {
                return ((string)(this["EmailSubjectSignUp"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Dashboard/AvailableMeetingList")]
        public string AvailableMeetingListLink {
            get {
                return ((string)(this["AvailableMeetingListLink"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Dashboard/Dashboard")]
        public string DashboardLink {
            get {
                return ((string)(this["DashboardLink"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Account/PremiumAccess")]
        public string PremiumAccessLink {
            get {
                return ((string)(this["PremiumAccessLink"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/UserGroup/InviteToGroup?emailHash={0}&userGroupId={1}&emailTo={2}")]
        public string InviteToGroupLink {
            get {
                return ((string)(this["InviteToGroupLink"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/UserGroup/MyUserGroups")]
        public string MyUserGroupsLink {
            get {
                return ((string)(this["MyUserGroupsLink"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Dashboard/Survey?pushId={0}")]
        public string SurveyLink {
            get {
                return ((string)(this["SurveyLink"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Account/HowItWorks")]
        public string HowDoesItWorkLink {
            get {
                return ((string)(this["HowDoesItWorkLink"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/UserGroup/AcceptRequestToGroup?emailHash={0}&userGroupId={1}&emailTo={2}&acceptUser" +
            "Id={3}")]
        public string AcceptRequestToGroupLink {
            get {
                return ((string)(this["AcceptRequestToGroupLink"]));
            }
        }
    }
}
