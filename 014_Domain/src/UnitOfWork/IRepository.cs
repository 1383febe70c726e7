/*
 * Generic store of IModel entities addressed by Guid. It offers single and batch lookups,
 * predicate filters, add and remove operations, and an attachable IRepositoryDictionaryPerformance
 * for the same T. Get and TryGet share a signature for single lookups and differ only in name.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension;

namespace Domain.UnitOfWork
{
    public interface IRepository<T> where T : IModel
    {
        bool Any();
        T Get(Guid guid);
        T TryGet(Guid guid);
        bool ContainsKey(Guid guid);
        IEnumerable<T> Get(IEnumerable<Guid> guids);
        IEnumerable<T> Except(IEnumerable<Guid> guids);
        IEnumerable<T> GetAll();
        IEnumerable<Guid> GetAllGuids();
        T FirstOrDefault();
        T FirstOrDefault(Func<T, bool> lambda);
        IEnumerable<T> Find(Func<T, bool> lambda);

        void Add(T entity);
        void AddRange(IEnumerable<T> entities);
        void Remove(Guid guid);
        void Remove(T entity);
        void RemoveRange(IEnumerable<T> entities);
        void RemoveAll();

        /// <summary>
        /// Takes an IRepositoryDictionaryPerformance&lt;T&gt;, whose Add, Remove and Clear match
        /// this repository's own add, remove and remove-all operations in shape.
        /// </summary>
        void AddPerformanceDictionary(IRepositoryDictionaryPerformance<T> repositoryDictionaryPerformance);
    }
}
