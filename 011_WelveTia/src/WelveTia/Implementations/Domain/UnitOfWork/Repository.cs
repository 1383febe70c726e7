/*
 * Keeps models of one type in memory, keyed by their Guid, and answers lookups, filters and
 * enumeration over them. The sequence constructor keeps the first item for each Guid. If any Guid
 * repeats, it shows a message box listing the repeated Guids through IoC.UI and does not throw.
 * Add, Remove and RemoveAll keep an optional performance companion in step with the dictionary.
 * AddPerformanceDictionary attaches that companion and seeds it with every stored model. Reads go
 * through GetAll, which hands out the live dictionary values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageBox;
using Domain.Models.Dimension;
using Domain.UnitOfWork;

namespace WelveTia.Implementations.Domain.UnitOfWork
{
    public class Repository<T> : IRepository<T> where T : IModel
    {
        /// <summary>
        /// Keyed by each model's Guid and protected so subclasses can reach it directly.
        /// </summary>
        protected Dictionary<Guid, T> Context;
        /// <summary>
        /// Null until AddPerformanceDictionary runs, which is why every mutation reaches it through
        /// the null-conditional operator.
        /// </summary>
        private IRepositoryDictionaryPerformance<T> performance;

        public Repository()
        {
            Context = new Dictionary<Guid, T>();
        }

        public Repository(IEnumerable<T> context)
        {
            // A null sequence is treated as empty, giving an empty repository.
            if (context == null)
                context = new List<T>();

            // Materialised once so the input is enumerated a single time for both the dictionary
            // and the duplicate check.
            var items = context.ToList();

            // GroupBy keeps the first item per Guid in input order, so ToDictionary never sees a
            // duplicate key; items A(g1), B(g1), C(g2) give {g1: A, g2: C}.
            Context = items.GroupBy(x => x.Guid).ToDictionary(x => x.Key, x => x.First());

            var guids = items.Select(x => x.Guid).ToList();

            if (guids.Count != guids.Distinct().Count())
            {
                var duplicateGuids = new StringBuilder();

                // Every occurrence of a repeated Guid is appended, so a Guid seen three times is
                // listed three times.
                foreach (var guid in guids)
                {
                    if (guids.Count(x => x == guid) > 1)
                    {
                        duplicateGuids.AppendLine(guid.ToString());
                    }
                }
               

                var messageBoxViewModel = new MessageBoxDialogViewModel()
                {
                    Title = "Duplicate guids"
                };

                messageBoxViewModel.MessageStringBuilder.
                    AppendLine("The following guids is duplicated")
                    .Append(duplicateGuids);

                // After the message, construction finishes with the de-duplicated dictionary.
                IoC.UI.ShowMessageThreadSafe(messageBoxViewModel);
            }
        }

        public bool Any()
        {
            return Context.Any();
        }
        public T Get(Guid guid)
        {
            // A missing Guid yields default(T) rather than an exception; TryGet behaves the same
            // way.
            Context.TryGetValue(guid, out T result);
            return result;
        }

        public T TryGet(Guid guid)
        {
            Context.TryGetValue(guid, out T result);
            return result;
        }

        public bool ContainsKey(Guid guid)
        {
            // Presence is judged by a non-null stored value.
            return TryGet(guid) != null;
        }

        /// <summary>
        /// Missing Guids are skipped silently, output order follows the input Guids, and a repeated
        /// Guid gives a repeated entry.
        /// </summary>
        public IEnumerable<T> Get(IEnumerable<Guid> guids)
        {
            List<T> foundEntities = new List<T>();

            foreach (Guid guid in guids)
            {
                var element = Get(guid);

                if (element != null)
                {
                    foundEntities.Add(element);
                }
            }

            return foundEntities;
        }

        public IEnumerable<T> Except(IEnumerable<Guid> guids)
        {
            // A set tolerates duplicate guids in the exclusion list.
            var options = new HashSet<Guid>(guids);

            // With nothing to exclude, the live value view is returned; otherwise a new list is
            // built.
            if (options.Count < 1)
                return GetAll();

            return GetAll().Where(model => !options.Contains(model.Guid)).ToList();
        }

        public IEnumerable<T> GetAll()
        {
            // A live view, so later adds and removes show through it, and changing the repository
            // while enumerating it throws.
            return Context.Values;
        }
        public IEnumerable<Guid> GetAllGuids()
        {
            return GetAll().Select(item => item.Guid).ToList();
        }

        public T FirstOrDefault()
        {
            return GetAll().FirstOrDefault();
        }

        public T FirstOrDefault(Func<T, bool> lambda)
        {
            return GetAll().FirstOrDefault(lambda);
        }

        public IEnumerable<T> Find(Func<T, bool> lambda)
        {
            // Deferred: the filter runs against whatever the repository holds when the result is
            // enumerated.
            return GetAll().Where(lambda);
        }

        public void Add(T entity)
        {
            // Dictionary.Add throws on a Guid already stored, before the performance companion is
            // touched.
            Context.Add(entity.Guid, entity);
            performance?.Add(entity);
        }

        public void AddRange(IEnumerable<T> entities)
        {
            // Snapshotting first lets callers pass a live view such as GetAll() or Find(...)
            // without the enumeration breaking as entries change.
            foreach (T entity in entities.ToList())
            {
                Add(entity);
            }
        }

        public void Remove(Guid guid)
        {
            T oldItem = Get(guid);

            // An unknown Guid is a no-op; the stored instance, not a caller's, is what the
            // companion receives.
            if (oldItem == null)
                return;

            Context.Remove(guid);

            performance?.Remove(oldItem);
        }

        public void Remove(T entity)
        {
            if (Context.ContainsKey(entity.Guid))
                Context.Remove(entity.Guid);

            // Unlike Remove(Guid), the companion is told about the passed entity whether or not it
            // was stored.
            performance?.Remove(entity);
        }

        public void RemoveRange(IEnumerable<T> entities)
        {
            // The snapshot matters most here, since removing while enumerating GetAll() would
            // otherwise throw.
            foreach (T entity in entities.ToList())
            {
                Remove(entity);
            }
        }
        public void RemoveAll()
        {
            Context.Clear();
            performance?.Clear();
        }

        /// <summary>
        /// Replaces any earlier companion and feeds it each currently stored model.
        /// </summary>
        public void AddPerformanceDictionary(IRepositoryDictionaryPerformance<T> repositoryDictionaryPerformance)
        {
            performance = repositoryDictionaryPerformance;

            foreach (KeyValuePair<Guid, T> model in Context)
            {
                performance.Add(model.Value);
            }
        }
    }


    /// <summary>
    /// Base companion whose Add and Remove do nothing; subclasses override them to track models.
    /// </summary>
    public class RepositoryDictionaryPerformance<T> where T : IModel
    {
        public RepositoryDictionaryPerformance(IEnumerable<T> initialize)
        {
            // Virtual Add is called from the base constructor, so an override runs before the
            // derived constructor body.
            foreach (T item in initialize)
            {
                Add(item);
            }
        }
        public virtual void Add(T value)
        {

        }
        public virtual void Remove(T value)
        {

        }
    }
}
