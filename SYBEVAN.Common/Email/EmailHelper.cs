/*
 * Builds and sends the application's notification emails. Each public Send method fills one model
 * from Email.Model with HTML-encoded user text and links built from settings. It renders the model
 * through EmailFactory.GenerateEmailBody and hands the result to a private SendEmail, which logs
 * in to OutlookApiClient with the general account for every message. Link fields are later passed
 * to string.Format, so their settings values carry numbered placeholders that each caller fills in
 * a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using SYBEVAN.Common.Extensions;
using SYBEVAN.Common.OutlookIntegration;
using SYBEVAN.Domain.Authentification;
using SYBEVAN.Domain.Models.Entities;
using SYBEVAN.Domain.Repositories.Interfaces;

namespace SYBEVAN.Common.Email
{
    public static class EmailHelper
    {
        /// <summary>
        /// Every link below is this base URL plus a settings value, computed once when the class is
        /// first used. Later settings changes are not picked up.
        /// </summary>
        public static string UrlWebsite = Properties.Settings.Default.UrlWebsite;
        public static string AcceptRequestToGroupLink = UrlWebsite + Properties.Settings.Default.AcceptRequestToGroupLink;
        public static string ResetPasswordLink = UrlWebsite + Properties.Settings.Default.ResetPasswordLink;
        public static string InviteToGroupLink = UrlWebsite + Properties.Settings.Default.InviteToGroupLink;
        public static string MyUserGroupsLink = UrlWebsite + Properties.Settings.Default.MyUserGroupsLink;
        public static string SupportLink = UrlWebsite + Properties.Settings.Default.SupportLink;
        public static string HowDoesItWorkLink = UrlWebsite + Properties.Settings.Default.HowDoesItWorkLink;
        public static string LoginLink = UrlWebsite + Properties.Settings.Default.LoginLink;
        public static string SurveyLink = UrlWebsite + Properties.Settings.Default.SurveyLink;
        public static string AvailableMeetingListLink = UrlWebsite + Properties.Settings.Default.AvailableMeetingListLink;
        public static string PremiumAccessLink = UrlWebsite + Properties.Settings.Default.PremiumAccessLink;
        public static string DashboardLink = UrlWebsite + Properties.Settings.Default.DashboardLink;

        /// <summary>
        /// Creates a new client and does a fresh login on every call, so a loop over n recipients
        /// logs in n times.
        /// </summary>
        private static void SendEmail(string emailTo, string subject, string body)
        {
            var client = new OutlookApiClient();
            client.Login(Properties.Settings.Default.GeneralEmail, Properties.Settings.Default.EmailPassword);
            client.SendEmail(emailTo, subject, body);
        }

        /// <summary>
        /// Same as above, but passes the whole recipient list to the client in a single call.
        /// </summary>
        private static void SendEmail(IEnumerable<string> emailTo, string subject, string body)
        {
            var client = new OutlookApiClient();
            client.Login(Properties.Settings.Default.GeneralEmail, Properties.Settings.Default.EmailPassword);
            client.SendEmail(emailTo, subject, body);
        }

        public static void SendSignUpFree(User user)
        {
            // A null user sends nothing.
            if (user == null)
                return;
            // The first name is HTML-encoded because EmailFactory pastes values into the HTML
            // template unescaped. The links are passed as already-built URLs.
            var emailModel = new Model.SignUpFree(HttpUtility.HtmlEncode(user.FirstName), MyUserGroupsLink, LoginLink
                , UrlWebsite, DashboardLink, PremiumAccessLink, SupportLink
                , StringExtensions.ToAbsoluteUrl("~/Content/images/logo.png"));

            string emailBody = EmailFactory.GenerateEmailBody(emailModel);
            SendEmail(user.Email, Properties.Settings.Default.EmailSubjectSignUp, emailBody);
        }

        public static void SendMeetingRequest(PMS meeting, List<User> users)
        {
            // Nothing is sent if either argument is null, and an empty list also sends nothing.
            if (meeting == null || users == null)
                return;
            // The model's Time gets the meeting's end time, while Date gets its start date.
            var time = meeting.EndDate.ToShortTimeString();
            var date = meeting.StartDate.ToShortDateString();

            foreach (var user in users)
            {
                // Sends one email per user. SurveyLink's {0} placeholder receives meeting.Id.
                var emailModel = new Model.MeetingRequest(HttpUtility.HtmlEncode(user.FirstName), HttpUtility.HtmlEncode(meeting.Title), time, date
                    , string.Format(SurveyLink, meeting.Id), AvailableMeetingListLink, LoginLink
                    , UrlWebsite, SupportLink, StringExtensions.ToAbsoluteUrl("~/Content/images/logo.png"));

                string emailBody = EmailFactory.GenerateEmailBody(emailModel);
                SendEmail(user.Email, Properties.Settings.Default.EmailSubjectMeetingRequest, emailBody);
            }
        }

        public static void SendSupport(string emailTo)
        {
            // There is no guard on emailTo; it goes straight to the client.
            var emailModel = new Model.Support(UrlWebsite, SupportLink
                , StringExtensions.ToAbsoluteUrl("~/Content/images/logo.png"));
            string emailBody = EmailFactory.GenerateEmailBody(emailModel);
            SendEmail(emailTo, Properties.Settings.Default.EmailSubjectSupport, emailBody);
        }

        public static void SendInviteToUserGroup(IEnumerable<string> emailTo, long userGroupId)
        {
            // The repository comes from the MVC dependency resolver, so the application's
            // container must be configured. The group is loaded once and shared by every
            // invitation.
            var userGroupRepository = DependencyResolver.Current.GetService<IUserGroupRepository>();
            var userGroup = userGroupRepository.GetById(userGroupId);
            // The current user's first name signs the invitation. A null current user or group
            // fails on the first address.
            var currentUser = FormsAuthenticationHelper.CurrentUser;
            foreach (var email in emailTo)
            {
                // Each address gets its own token, derived from that address and the group id.
                string token = Extensions.SecurityTokenHelper.GenerateTokenToInvite(email, userGroupId);
                // InviteToGroupLink is formatted with the token as {0}, the group id as {1} and
                // the address as {2}, after its '@' has been replaced.
                var emailModel = new Model.InviteToUserGroup(HttpUtility.HtmlEncode(currentUser.FirstName), HttpUtility.HtmlEncode(userGroup.Name)
                    , string.Format(InviteToGroupLink, token, userGroupId, email.Replace("@", "%25")),
                    "<a href=\\\"http://google.com\\\">decline</a>", Properties.Settings.Default.UrlWebsite
                    , HowDoesItWorkLink, SupportLink, StringExtensions.ToAbsoluteUrl("~/Content/images/logo.png"));

                string emailBody = EmailFactory.GenerateEmailBody(emailModel);
                SendEmail(email, Properties.Settings.Default.EmailSubjectInviteToUserGroup, emailBody);
            }
        }

        public static void SendRequestToInviteToUserGroup(string emailTo, long userGroupId)
        {
            var userGroupRepository = DependencyResolver.Current.GetService<IUserGroupRepository>();
            var userGroup = userGroupRepository.GetById(userGroupId);
            var currentUser = FormsAuthenticationHelper.CurrentUser;

            // AcceptRequestToGroupLink takes four placeholders: {0} the token, {1} the group id,
            // {2} the altered address and {3} the current user's id.
            string token = Extensions.SecurityTokenHelper.GenerateTokenToInvite(emailTo, userGroupId);
            var emailModel = new Model.RequestToUserGroup(HttpUtility.HtmlEncode(currentUser.FirstName), HttpUtility.HtmlEncode(userGroup.Name)
                , string.Format(AcceptRequestToGroupLink, token, userGroupId,
                    emailTo.Replace("@", "%25"), currentUser.Id), MyUserGroupsLink, UrlWebsite
                , HowDoesItWorkLink, SupportLink, StringExtensions.ToAbsoluteUrl("~/Content/images/logo.png"));

            string emailBody = EmailFactory.GenerateEmailBody(emailModel);
            SendEmail(emailTo, Properties.Settings.Default.EmailSubjectRequestToUserGroup, emailBody);
        }

        public static void SendResetPassword(User user)
        {
            // Unlike SendSignUpFree and SendNewPassword, there is no null check here, so a null
            // user throws. The token is derived from the email and the stored password value.
            string token = Extensions.SecurityTokenHelper.GenerateTokenToResetPassword(user.Email, user.Password);
            // ResetPasswordLink gets the URL-escaped email as {0} and the token as {1}.
            var emailModel = new Model.ResetPassword(HttpUtility.HtmlEncode(user.FirstName)
                , string.Format(ResetPasswordLink, Uri.EscapeDataString(user.Email), token), UrlWebsite, SupportLink
                , StringExtensions.ToAbsoluteUrl("~/Content/images/logo.png"));

            string emailBody = EmailFactory.GenerateEmailBody(emailModel);
            SendEmail(user.Email, Properties.Settings.Default.EmailSubjectResetPassword, emailBody);
        }

        public static void SendNewPassword(User user, string newPassword)
        {
            // A null user sends nothing. newPassword is HTML-encoded like the name because it
            // appears in the HTML body.
            if (user == null)
                return;

            var emailModel = new Model.NewPassword(HttpUtility.HtmlEncode(user.FirstName), HttpUtility.HtmlEncode(newPassword), UrlWebsite, SupportLink
                , StringExtensions.ToAbsoluteUrl("~/Content/images/logo.png"));

            string emailBody = EmailFactory.GenerateEmailBody(emailModel);
            SendEmail(user.Email, Properties.Settings.Default.EmailSubjectNewPassword, emailBody);
        }
    }
}
