namespace SYBEVAN.Common.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("https://accounts.google.com/o/oauth2/auth?scope={0}&state={1}&redirect_uri={2}&re" +
            "sponse_type={3}&client_id={4}")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string GoogleApiPattern {
            get {
                return ((string)(this["GoogleApiPattern"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.googleapis.com/auth/calendar.readonly+https://www.googleapis.com/auth/" +
            "userinfo.profile+https://www.googleapis.com/auth/userinfo.email")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string GoogleScope {
            get {
                return ((string)(this["GoogleScope"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("YOUR_GOOGLE_CLIENT_ID")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string GoogleProjectClientId {
            get {
                return ((string)(this["GoogleProjectClientId"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.googleapis.com/calendar/v3/calendars/{0}/events?access_token={1}")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string GoogleApiUrlEventsPatern {
            get {
                return ((string)(this["GoogleApiUrlEventsPatern"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.googleapis.com/calendar/v3/calendars/{0}/events/{2}?access_token={1}")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string GoogleApiUrlEventPatern {
            get {
                return ((string)(this["GoogleApiUrlEventPatern"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.googleapis.com/oauth2/v1/userinfo?access_token={0}")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string GoogleApiUrlUserInfoPatern {
            get {
                return ((string)(this["GoogleApiUrlUserInfoPatern"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/SYBEVAN.Web/Account/GoogleGetToken")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string GoogleRedirectUrl {
            get {
                return ((string)(this["GoogleRedirectUrl"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("mailer@mail.example")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string GeneralEmail {
            get {
                return ((string)(this["GeneralEmail"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("YOUR_EMAIL_PASSWORD")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string EmailPassword {
            get {
                return ((string)(this["EmailPassword"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("Thank you for signing up with ShorterBetterMeetings Freemium. Save 2 Hours per Week!" +
            "")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string EmailSubjectSignUp {
            get {
                return ((string)(this["EmailSubjectSignUp"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("Post Meeting Survey Request from ShorterBetterMeetings.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string EmailSubjectMeetingRequest {
            get {
                return ((string)(this["EmailSubjectMeetingRequest"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("Support at ShorterBetterMeetings.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string EmailSubjectSupport {
            get {
                return ((string)(this["EmailSubjectSupport"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("You have been invited by a colleague to start spending less time in meetings. Co" +
            "llaborate and significantly reduce time spent in meetings.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string EmailSubjectInvite {
            get {
                return ((string)(this["EmailSubjectInvite"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("ShorterBetterMeetings. New Password.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string EmailSubjectNewPassword {
            get {
                return ((string)(this["EmailSubjectNewPassword"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("ShorterBetterMeetings. Reset Password.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string EmailSubjectResetPassword {
            get {
                return ((string)(this["EmailSubjectResetPassword"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("You have been invited by a colleague to start spending less time in meetings. Co" +
            "llaborate and significantly reduce time spent in meetings.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string EmailSubjectInviteToUserGroup {
            get {
                return ((string)(this["EmailSubjectInviteToUserGroup"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("/UserGroup/InviteColleagueConfirm?token={0}&userGroupId={1}&email={2}")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string InviteToGroupLink {
            get {
                return ((string)(this["InviteToGroupLink"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("/UserGroup/AcceptRequest?token={0}&userGroupId={1}&email={2}&userId={3}")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string AcceptRequestToGroupLink {
            get {
                return ((string)(this["AcceptRequestToGroupLink"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("/Account/ForgotPassword?email={0}&token={1}")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string ResetPasswordLink {
            get {
                return ((string)(this["ResetPasswordLink"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("Request to user group")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string EmailSubjectRequestToUserGroup {
            get {
                return ((string)(this["EmailSubjectRequestToUserGroup"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("http://web.example/ShorterBetterMeetings")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string UrlWebsite {
            get {
                return ((string)(this["UrlWebsite"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("/UserGroup/MyUserGroups")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string MyUserGroupsLink {
            get {
                return ((string)(this["MyUserGroupsLink"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("/Home/ContactUs")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string SupportLink {
            get {
                return ((string)(this["SupportLink"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("/Home/OurSolution")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string HowDoesItWorkLink {
            get {
                return ((string)(this["HowDoesItWorkLink"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("/Account/Login")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string LoginLink {
            get {
                return ((string)(this["LoginLink"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("/Meeting/MeetingSurvey?meetingId={0}")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string SurveyLink {
            get {
                return ((string)(this["SurveyLink"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("/Meeting/AvailableMeetingSurveyList")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string AvailableMeetingListLink {
            get {
                return ((string)(this["AvailableMeetingListLink"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("/Home/PremiumAccess")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string PremiumAccessLink {
            get {
                return ((string)(this["PremiumAccessLink"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("/Account/Dashboard")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string DashboardLink {
            get {
                return ((string)(this["DashboardLink"]));
            }
        }
    }
}
