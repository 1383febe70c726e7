namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using global::Domain.Models.Dimension.BarShellResult;
    using global::Domain.UnitOfWork.Repository;

    /// <summary>
    /// Represents a repository for managing bar shell results.
    /// </summary>
    /// <seealso cref="Domain.UnitOfWork.Repositories.Repository{Domain.Models.Dimension.BarShellResult.IBarShellResult}" />
    /// <seealso cref="Domain.UnitOfWork.Repository.IBarShellResultRepository" />
    public class BarShellResultRepository : Repository<IBarShellResult>, IBarShellResultRepository
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BarShellResultRepository"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public BarShellResultRepository(IEnumerable<IBarShellResult> context) : base(context)
        {
        }

        /// <summary>
        /// Gets all bar shell results connected to shells.
        /// </summary>
        /// <param name="shellGuids">The shell guids.</param>
        public IEnumerable<IBarShellResult> GetAllConnectedToShells(IEnumerable<Guid> shellGuids)
        {
            // Results are collected shell by shell, so a shell listed twice contributes its
            // results twice.
            List<IBarShellResult> barShellResults = new List<IBarShellResult>();
            foreach (Guid shellGuid in shellGuids)
            {
                barShellResults.AddRange(this.GetAllConnectedToShell(shellGuid));
            }

            return barShellResults;
        }

        /// <summary>
        /// Gets all bar shell results connected to anything.
        /// </summary>
        /// <param name="elementGuids">The element guids.</param>
        public IEnumerable<IBarShellResult> GetAllConnectedToAnything(IEnumerable<Guid> elementGuids)
        {
            // Each GUID is matched both as a shell and as a bar, see GetAllConnectedToAny.
            List<IBarShellResult> barShellResults = new List<IBarShellResult>();
            foreach (Guid barGuid in elementGuids)
            {
                barShellResults.AddRange(this.GetAllConnectedToAny(barGuid));
            }

            return barShellResults;
        }

        /// <summary>
        /// Gets all bar shell results connected to shell or bar.
        /// </summary>
        /// <param name="elementGuid">The element guid.</param>
        public IEnumerable<IBarShellResult> GetAllConnectedToAny(Guid elementGuid)
        {
            // A result whose shell GUID and one of whose bar GUIDs both equal elementGuid is added
            // twice, once per list.
            List<IBarShellResult> barShellResults = new List<IBarShellResult>();
            barShellResults.AddRange(this.GetAllConnectedToShell(elementGuid));
            barShellResults.AddRange(this.GetAllConnectedToBar(elementGuid));

            return barShellResults;
        }

        /// <summary>
        /// Gets all bar shell results connected to any.
        /// </summary>
        /// <param name="elementGuids">The element guids.</param>
        public IEnumerable<IBarShellResult> GetAllConnectedToAny(IEnumerable<Guid> elementGuids)
        {
            // Results shared by several of the given elements appear once per element.
            List<IBarShellResult> barShellResults = new List<IBarShellResult>();
            foreach (Guid shellGuid in elementGuids)
            {
                barShellResults.AddRange(this.GetAllConnectedToAny(shellGuid));
            }

            return barShellResults;
        }

        /// <summary>
        /// Gets all bar shell results connected to shell.
        /// </summary>
        /// <param name="shellGuid">The shell guid.</param>
        public IEnumerable<IBarShellResult> GetAllConnectedToShell(Guid shellGuid)
        {
            // The query is deferred; it filters the repository contents as they are when
            // enumerated.
            return this.GetAll().Where(x => x.ShellGuid == shellGuid);
        }

        /// <summary>
        /// Gets all bar shell results connected to bar.
        /// </summary>
        /// <param name="barGuid">The bar guids.</param>
        public IEnumerable<IBarShellResult> GetAllConnectedToBar(
            IEnumerable<Guid> barGuid)
        {
            // barGuid is enumerated again for every bar of every result, so a lazy sequence is
            // re-run each time.
            return this.GetAll().Where(barShellResult => barShellResult.BarGuids
                .Any(x => barGuid.Any(guid => guid == x)));
        }

        /// <summary>
        /// Gets all bar shell results connected to bar.
        /// </summary>
        /// <param name="barGuid">The bar guid.</param>
        public IEnumerable<IBarShellResult> GetAllConnectedToBar(
            Guid barGuid)
        {
            // Matches when the bar is any of the result's connected bars.
            return this.GetAll().Where(barShellResult => barShellResult.BarGuids
                .Any(x => x == barGuid));
        }

        /// <summary>
        /// Gets the bar shell result.
        /// </summary>
        /// <param name="pointConnectionGuid">The point connection guid.</param>
        public IBarShellResult? GetPointConnectionResult(Guid pointConnectionGuid)
        {
            // Guid.Empty returns null at once, so a result stored with an empty point connection
            // GUID is never returned here.
            return pointConnectionGuid != Guid.Empty ? this.GetAll().FirstOrDefault(x => x.PointConnectionGuid == pointConnectionGuid) : null;
        }

        /// <summary>
        /// Get all with any load.
        /// </summary>
        public IEnumerable<IBarShellResult> GetAllWithAnyLoad()
        {
            // Keeps only results for which AnyLoad reports a load.
            return this.GetAll().Where(barShellResult => barShellResult.AnyLoad());
        }
    }
}
