/*
 * Base for view models that copy same-named properties to and from an entity by reflection. Each
 * instance resolves its logger and repository from the MVC DependencyResolver when it is
 * constructed. ToModel copies from the entity into this model. ToEntity copies this model into the
 * given entity and returns that same object.
 */
using System.Reflection;
using Core.DAL.Interfaces;
using Core.Logging;
using System;
using System.Web.Mvc;
using SYBEVAN.Common.Extensions;

namespace SYBEVAN.Common.Web.Model
{
    public abstract class MappableModelBase<TEntity> : IMappableModel<TEntity>
        where TEntity : class, IEntity
    {
        /// <summary>
        /// Resolved in the field initializer, so the DependencyResolver must be configured before
        /// any model is created.
        /// </summary>
        protected ILogger Logger = DependencyResolver.Current.GetService<ILogger>();
        protected IRepository<TEntity> Repository = DependencyResolver.Current.GetService<IRepository<TEntity>>();

        [HiddenInput(DisplayValue = false)]
        public long Id { get; set; }

        public virtual void ToModel(TEntity entity)
        {
            Map(this, entity);
        }

        public virtual TEntity ToEntity(TEntity entity)
        {
             Map(entity, this);
            return entity;
        }

        private void Map<TTo, TFrom>(TTo to, TFrom from)
        {
            // Walks the source's runtime properties, so subclass properties and Id are included;
            // Logger and Repository are fields and are not copied.
            foreach (var fromProperty in from.GetType().GetProperties())
            {
                var toProperty = to.GetType().GetProperty(fromProperty.Name);

                if (toProperty == null)
                {
                    continue;
                }

                // Properties whose types fail IsSimilarType are skipped without logging.
                if (!toProperty.PropertyType.IsSimilarType(fromProperty.PropertyType))
                {
                    continue;
                }

                try
                {
                    toProperty.SetValue(to, fromProperty.GetValue(from, null), null);
                }
                catch (Exception ex)
                {
                    // A failing get or set, such as one on a read-only target, is logged and the
                    // loop continues, so the copy can be partial.
                    Logger.Error(ex);
                }
            }


        }


    }
}
