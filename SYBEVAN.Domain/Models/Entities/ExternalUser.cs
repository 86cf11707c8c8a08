/*
 * A person outside the user table, known by email and name, who can be linked to PMS records.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Core.DAL.Interfaces;

namespace SYBEVAN.Domain.Models.Entities
{
    public class ExternalUser : IEntity
    {
        public long Id { get; set; }
        public string Email { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// This property is not virtual, so Entity Framework will not lazy-load it.
        /// </summary>
        public List<PMS> Meetings { get; set; }
    }
}
