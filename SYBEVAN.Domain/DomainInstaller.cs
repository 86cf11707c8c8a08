/*
 * Registers the data context, every repository and the authentication helper in the Ninject
 * kernel, and turns on automatic database migration.
 */
using System.Data.Entity;
using Core.EntityFrameworkDAL.Infrastructure;
using Core.EntityFrameworkDAL.Interfaces;
using Ninject;
using Ninject.Web.Common;
using SYBEVAN.Domain.Authentification;
using SYBEVAN.Domain.Models;
using SYBEVAN.Domain.Models.Entities;
using SYBEVAN.Domain.Repositories;
using SYBEVAN.Domain.Repositories.Interfaces;

namespace SYBEVAN.Domain
{
    public class DomainInstaller
    {
        public static void Install(IKernel kernel)
        {
            // Entity Framework runs this initializer the first time the context is used, so it
            // upgrades the schema to the latest migration. It must be set before that first use.
            Database.SetInitializer(new MigrateDatabaseToLatestVersion<SYBEVANContainer, Migrations.Configuration>());

            // With request scope, Ninject reuses one context and repository context for each
            // binding within a web request and does not share them across requests.
            kernel.Bind<DbContext>().To<SYBEVANContainer>().InRequestScope();
            kernel.Bind<IRepositoryContext>().To<RepositoryContext>().InRequestScope();

            // Each repository is bound twice, so both the generic IRepository<T> and its specific
            // interface resolve to the same repository type.
            kernel.Bind<Core.DAL.Interfaces.IRepository<User>>().To<UserRepository>().InRequestScope();
            kernel.Bind<IUserRepository>().To<UserRepository>().InRequestScope();

            kernel.Bind<Core.DAL.Interfaces.IRepository<ExternalUser>>().To<ExternalUserRepository>().InRequestScope();
            kernel.Bind<IExternalUserRepository>().To<ExternalUserRepository>().InRequestScope();

            kernel.Bind<Core.DAL.Interfaces.IRepository<PMS>>().To<PMSRepository>().InRequestScope();
            kernel.Bind<IPMSRepository>().To<PMSRepository>().InRequestScope();

            kernel.Bind<Core.DAL.Interfaces.IRepository<Question>>().To<QuestionRepository>().InRequestScope();
            kernel.Bind<IQuestionRepository>().To<QuestionRepository>().InRequestScope();

            kernel.Bind<Core.DAL.Interfaces.IRepository<Answer>>().To<AnswerRepository>().InRequestScope();
            kernel.Bind<IAnswerRepository>().To<AnswerRepository>().InRequestScope();

            kernel.Bind<Core.DAL.Interfaces.IRepository<UserGroup>>().To<UserGroupRepository>().InRequestScope();
            kernel.Bind<IUserGroupRepository>().To<UserGroupRepository>().InRequestScope();

            kernel.Bind<Core.DAL.Interfaces.IRepository<SiteSettings>>().To<SiteSettingsRepository>().InRequestScope();
            kernel.Bind<ISiteSettingsRepository>().To<SiteSettingsRepository>().InRequestScope();

            kernel.Bind<Core.DAL.Interfaces.IRepository<MeetingFeedback>>().To<MeetingFeedbackRepository>().InRequestScope();
            kernel.Bind<IMeetingFeedbackRepository>().To<MeetingFeedbackRepository>().InRequestScope();

            kernel.Bind<Core.DAL.Interfaces.IRepository<StaticPage>>().To<StaticPageRepository>().InRequestScope();
            kernel.Bind<IStaticPageRepository>().To<StaticPageRepository>().InRequestScope();

            // This binding lets the helper's injected UserRepository property be filled when it is
            // resolved from the kernel.
            kernel.Bind<IAuthenticationHelper>().To<FormsAuthenticationHelper>().InRequestScope();
        }
    }
}
