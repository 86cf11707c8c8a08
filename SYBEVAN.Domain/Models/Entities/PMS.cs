/*
 * A scheduled PMS record with dates, an optional owner, internal and external participants, and
 * the feedback gathered for it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Core.DAL.Interfaces;
using SYBEVAN.Domain.Models.Enums;

namespace SYBEVAN.Domain.Models.Entities
{
    public class PMS : IEntity
    {
        public long Id { get; set; }

        [Required]
        public string Title { get; set; }

        /// <summary>
        /// DataType(Date) is only a formatting and editing hint. The property is still a full
        /// DateTime.
        /// </summary>
        [Required]
        [DataType(DataType.Date)]
        public DateTime StartDate { get; set; }

        [DataType(DataType.Date)]
        [Required]
        public DateTime EndDate { get; set; }

        public string Location { get; set; }
        /// <summary>
        /// The container maps this as an optional owner (the inverse of User.MyPMS), so it may be
        /// null. It is not virtual, so it loads only when requested.
        /// </summary>
        public User Owner { get; set; }
        public double OME { get; set; }
        public MeetingType? MeetingType { get; set; }
        public string OutlookUniqueId { get; set; }
        public bool IsClosed { get; set; }
        public bool IsSendInvite { get; set; }
        /// <summary>
        /// Users is paired in the container with User.PMSs as a many-to-many relationship. This is
        /// separate from Owner.
        /// </summary>
        public virtual ICollection<User> Users { get; set; }
        public virtual ICollection<MeetingFeedback> MeetingFeedbacks { get; set; }
        public virtual ICollection<ExternalUser> ExternalUsers { get; set; }
    }
}
