/*
 * Contract for an entity-shaped model that copies from an entity and writes into one.
 */
using Core.DAL.Interfaces;

namespace SYBEVAN.Common.Web.Model
{
    public interface IMappableModel<TEntity> : IEntity where TEntity : IEntity
    {
        void ToModel(TEntity entity);

        TEntity ToEntity(TEntity entity);
    }
}
