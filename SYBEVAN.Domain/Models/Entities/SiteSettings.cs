/*
 * Site-wide tuning values that are read through the site settings repository.
 */
using System.ComponentModel.DataAnnotations;
using Core.DAL.Interfaces;

namespace SYBEVAN.Domain.Models.Entities
{
    public class SiteSettings : IEntity
    {
        public long Id { get; set; }

        /// <summary>
        /// SiteSettingsHelper uses this as an exclusive cap on a group's Users count.
        /// </summary>
        [Required]
        public int MaxMembersInUserGroup { get; set; }

        [Required]
        public int DeadlineForTakingSurvey { get; set; }

        [Required]
        public double PercentForInternal { get; set; }

        [Required]
        public int DayToExpiredMeeting { get; set; }

        [Required]
        public double PercentForDominant { get; set; }

        /// <summary>
        /// The AddUseDominantGroup migration created this column with a default of true.
        /// </summary>
        [Required]
        public bool UseDominantGroup { get; set; }
    }
}
