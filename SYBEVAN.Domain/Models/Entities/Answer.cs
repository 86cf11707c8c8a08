/*
 * One selectable answer to a Question, with a display style. MeetingFeedback rows point back to
 * it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Core.DAL.Interfaces;

namespace SYBEVAN.Domain.Models.Entities
{
    public class Answer : IEntity
    {
        public long Id { get; set; }

        [Required]
        public string AnswerText { get; set; }

        [Required]
        public Enums.AnswerStyleType AnswerStyleType { get; set; }

        /// <summary>
        /// The container configures this as a required relationship, so an Answer cannot be saved
        /// without its Question.
        /// </summary>
        [Required]
        public virtual Question Question { get; set; }
        public virtual ICollection<MeetingFeedback> MeetingFeedbacks { get; set; }
    }
}
