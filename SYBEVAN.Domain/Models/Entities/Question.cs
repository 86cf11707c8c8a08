/*
 * A survey question of a given QuestionType together with its possible answers and the feedback
 * that cites it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Core.DAL.Interfaces;
using SYBEVAN.Domain.Models.Enums;

namespace SYBEVAN.Domain.Models.Entities
{
    public class Question : IEntity
    {
        public long Id { get; set; }

        [Required]
        public string QuestionText { get; set; }

        [Required]
        public QuestionType Type { get; set; }
        /// <summary>
        /// The container maps Answers as required on the Answer side, so every Answer belongs to
        /// exactly one Question.
        /// </summary>
        public virtual ICollection<Answer> Answers { get; set; }
        public virtual ICollection<MeetingFeedback> MeetingFeedbacks { get; set; }
    }
}
