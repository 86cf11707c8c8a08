/*
 * Extends the User repository with an email lookup, a call that takes and returns a User, and a
 * parameterless list query.
 */
using System;
using System.Collections.Generic;
using Core.DAL.Interfaces;
using SYBEVAN.Domain.Models.Entities;

namespace SYBEVAN.Domain.Repositories.Interfaces
{
    public interface IUserRepository : IRepository<User>
    {
        User GetUser(String email);

        User SetDefault(User user);

        List<User> ReceivePromotionsUsers();
    }
}
