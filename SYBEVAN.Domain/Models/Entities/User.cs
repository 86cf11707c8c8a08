/*
 * A registered account with profile data, analytics display preferences and its links to groups,
 * PMS records and feedback. The Settings class declares application-scoped defaults that share
 * several of these preference names.
 */
using System;
using System.Collections.Generic;
using Core.DAL.Interfaces;
using SYBEVAN.Domain.Models.Enums;
using System.ComponentModel.DataAnnotations;

namespace SYBEVAN.Domain.Models.Entities
{
    public class User : IEntity
    {
        public long Id { get; set; }

        [Required]
        public AccountType AccountType { get; set; }

        [Required]
        [DataType(DataType.EmailAddress)]
        public string Email { get; set; }

        /// <summary>
        /// UserHelper Base64-decodes this value before comparing it, so the 250-character limit
        /// applies to the encoded text.
        /// </summary>
        [MaxLength(250)]
        [DataType(DataType.Password)]
        [Required]
        public string Password { get; set; }

        [MaxLength(250)]
        [Required]
        public string FirstName { get; set; }

        [MaxLength(250)]
        [Required]
        public string LastName { get; set; }

        [DataType(DataType.ImageUrl)]
        public string AvatarSrc { get; set; }

        public string Company { get; set; }
        public DateTime RegistrationDate { get; set; }

        [Required]
        public TimeLine TimeLine { get; set; }

        [Required]
        public bool UseTargetLine { get; set; }

        [Required]
        public double TargetLine { get; set; }

        [Required]
        public bool UseBenchmark { get; set; }

        [Required]
        public bool ShowWholeEnterpriseAnalytics { get; set; }
        
        [Required]
        public bool DivideByTypeOfMeeting { get; set; }

        [Required]
        public MeetingType MeetingTypePreference { get; set; }

        [Required]
        public bool ShowAnalyticsForAllUserGroups { get; set; }

        [Required]
        public bool ReceivePromotions { get; set; }

        [Required]
        public bool ReceivePMS { get; set; }

        /// <summary>
        /// This is the optional single group on the User side. Its inverse is
        /// UserGroup.UsersInWholeEnterpriseUserGroup, and it is separate from the UserGroups
        /// membership.
        /// </summary>
        public virtual UserGroup WholeEnterpriseUserGroup { get; set; }

        /// <summary>
        /// This is a many-to-many membership with UserGroup.Users. SiteSettingsHelper compares its
        /// Count with a site constant.
        /// </summary>
        public virtual ICollection<UserGroup> UserGroups { get; set; }
        public virtual ICollection<MeetingFeedback> MeetingFeedbacks { get; set; }
        public virtual ICollection<PMS> PMSs { get; set; }

        /// <summary>
        /// These are the PMS records this user owns (the inverse of PMS.Owner). PMSs holds the ones
        /// the user participates in.
        /// </summary>
        public virtual ICollection<PMS> MyPMS { get; set; }
    }
}
