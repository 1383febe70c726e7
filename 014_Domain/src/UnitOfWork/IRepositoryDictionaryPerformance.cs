/*
 * Add, remove and clear operations over T. It is contravariant through in T, so an instance for a
 * base model type can stand where a derived type is expected.
 */
using Domain.Models.Dimension;

namespace Domain.UnitOfWork
{
    public interface IRepositoryDictionaryPerformance<in T> where T : IModel
    {
        void Add(T load);
        void Remove(T load);
        void Clear();
    }
}
