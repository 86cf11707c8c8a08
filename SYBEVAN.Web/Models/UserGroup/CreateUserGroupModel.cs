using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using SYBEVAN.Common.Web.Model;
using SYBEVAN.Domain.Authentification;
using SYBEVAN.Domain.Models.Enums;

namespace SYBEVAN.Web.Models.UserGroup
{
    public class CreateUserGroupModel : MappableModelBase<Domain.Models.Entities.UserGroup>
    {
        [Required]
        [Display(Name = "Name")]
        public string Name { get; set; }

        public override Domain.Models.Entities.UserGroup ToEntity(Domain.Models.Entities.UserGroup entity)
        {
            base.ToEntity(entity);
            entity.Type = UserGroupType.Common;
            entity.Users = new List<Domain.Models.Entities.User> { FormsAuthenticationHelper.CurrentUser };
            return entity;
        }
    }
}
