/*
 * Extends the UserGroup repository with lookups by a company string and by ids.
 */
using System;
using System.Collections.Generic;
using Core.DAL.Interfaces;
using SYBEVAN.Domain.Models.Entities;

namespace SYBEVAN.Domain.Repositories.Interfaces
{
    public interface IUserGroupRepository : IRepository<UserGroup>
    {
        UserGroup GetWholeEnterpriseGroup(String company);

        /// <summary>
        /// Takes an array of long ids and returns a list.
        /// </summary>
        List<UserGroup> Get(long[] ids);
    }
}
