/*
 * Editable content for a static page. Page is the StaticPageType value that says which page the
 * row fills.
 */
using System.ComponentModel.DataAnnotations;
using Core.DAL.Interfaces;
using SYBEVAN.Domain.Models.Enums;

namespace SYBEVAN.Domain.Models.Entities
{
    public class StaticPage : IEntity
    {
        public long Id { get; set; }

        [Required]
        public string Title { get; set; }

        [Required]
        public string Body { get; set; }

        /// <summary>
        /// Page is an enum value, so it is stored as a number.
        /// </summary>
        [Required]
        public StaticPageType Page { get; set; }
    }
}
