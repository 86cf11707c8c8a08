/*
 * A named, typed group of users. It takes part in two separate relationships with User.
 */
using System;
using System.Collections.Generic;
using Core.DAL.Interfaces;
using SYBEVAN.Domain.Models.Enums;
using System.ComponentModel.DataAnnotations;

namespace SYBEVAN.Domain.Models.Entities
{
    public class UserGroup : IEntity
    {
        public long Id { get; set; }

        [Required]
        public string Name { get; set; }

        [Required]
        public UserGroupType Type { get; set; }

        public virtual ICollection<User> Users { get; set; }

        /// <summary>
        /// User and UserGroup have two relationships, so the container pairs each navigation
        /// explicitly. This is the many side of User.WholeEnterpriseUserGroup.
        /// </summary>
        public virtual ICollection<User> UsersInWholeEnterpriseUserGroup { get; set; }
    }
}
