/*
 * Manages user groups, mainly the per-company whole-enterprise group, which is looked up by
 * company name and created on first use.
 */
using System.Collections.Generic;
using System.Linq;
using Core.EntityFrameworkDAL.Infrastructure;
using Core.EntityFrameworkDAL.Interfaces;
using Ninject;
using SYBEVAN.Domain.Repositories.Interfaces;
using SYBEVAN.Domain.Models.Entities;
using SYBEVAN.Domain.Models.Enums;

namespace SYBEVAN.Domain.Repositories
{
  internal class UserGroupRepository : BaseRepository<UserGroup>, IUserGroupRepository
  {
    [Inject]
    public IUserRepository UserRepository { get; set; }

    public UserGroupRepository(IRepositoryContext repositoryContext)
      : base(repositoryContext)
    {
    }

    /// <summary>
    /// Group type is filtered in the query, while the case-insensitive name comparison runs in
    /// memory after AsEnumerable. When no group matches, a new one is saved and returned.
    /// </summary>
    public UserGroup GetWholeEnterpriseGroup(string company)
    {
      UserGroup result = this.GetQueryable()
        .Where(m => m.Type == UserGroupType.WholeEnterprise)
        .AsEnumerable().FirstOrDefault(m => string.Equals(m.Name, company, System.StringComparison.InvariantCultureIgnoreCase));

      if (result == null)
      {
        var group = new UserGroup() { Name = company, Type = UserGroupType.WholeEnterprise };
        this.Save(group);
        return group;
      }
      else
      {
        return result;
      }
    }

    /// <summary>
    /// Returns only groups whose Id appears in the array; unknown ids are ignored.
    /// </summary>
    public List<UserGroup> Get(long[] ids)
    {
      return GetQueryable().Where(x => ids.Contains(x.Id)).ToList();
    }

  }
}
