/*
 * Gives stored entities a long Id key, where 0 means not yet saved.
 */
namespace Core.DAL.Interfaces
{
    public interface IEntity
    {
        long Id { get; set; }
    }
}
