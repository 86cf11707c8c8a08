/*
 * Records one user's chosen Answer for one PMS record.
 */
using System.ComponentModel.DataAnnotations;
using Core.DAL.Interfaces;

namespace SYBEVAN.Domain.Models.Entities
{
    public class MeetingFeedback : IEntity
    {
        public long Id { get; set; }
        /// <summary>
        /// Question is the only optional link here. Answer, PMS and User must all be set before a
        /// save validates.
        /// </summary>
        public virtual Question Question { get; set; }
        [Required]
        public virtual Answer Answer { get; set; }
        [Required]
        public virtual PMS PMS { get; set; }
        [Required]
        public virtual User User { get; set; }
    }
}
