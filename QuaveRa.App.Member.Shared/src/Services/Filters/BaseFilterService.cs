using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models.Filter;

namespace QuaveRa.App.Member.Shared.Services.Filters
{
    /// <summary>
    /// Layers of search filters that all apply together. Current is the top layer, the one the
    /// Add methods fill; Push lays a fresh layer on top so the filled one becomes a base layer
    /// that Reset leaves alone. Backup keeps a copy of every layer that Restore brings back (as
    /// often as asked), e.g. when a filter page is cancelled.
    /// </summary>
    public abstract class BaseFilterService<TFilter> : IFilterService where TFilter : class, ISearchFilter
    {
        private List<TFilter> _backup;

        protected BaseFilterService()
        {
            Filters = new List<TFilter> { CreateFilter() };
        }

        /// <summary>
        /// Every layer, the base layers first and Current last.
        /// </summary>
        protected List<TFilter> Filters { get; private set; }

        protected TFilter Current => Filters.Last();

        protected abstract TFilter CreateFilter();

        /// <summary>
        /// Drops every layer, base layers included.
        /// </summary>
        public IFilterService Clear()
        {
            Filters = new List<TFilter> { CreateFilter() };
            return this;
        }

        /// <summary>
        /// Empties the top layer only.
        /// </summary>
        public IFilterService Reset()
        {
            Current.Reset();
            return this;
        }

        public IFilterService Backup()
        {
            _backup = CloneLayers(Filters);
            return this;
        }

        public IFilterService Restore()
        {
            if (_backup != null)
            {
                Filters = CloneLayers(_backup);
            }

            return this;
        }

        public IFilterService Push()
        {
            Filters.Add(CreateFilter());
            return this;
        }

        /// <summary>
        /// Unknown is never stored as a difficulty option.
        /// </summary>
        protected static void AddDifficultyOption(ListFilter<EnumFilterOption<WorkoutDifficulty>> difficulties, WorkoutDifficulty difficulty)
        {
            if (difficulty == WorkoutDifficulty.Unknown)
            {
                return;
            }

            difficulties.Add(new EnumFilterOption<WorkoutDifficulty>
            {
                Critera = difficulty,
                Id = difficulty
            });
        }

        /// <summary>
        /// Only true is recorded; false leaves the favourite filter unchanged, unlike AddWatched
        /// and AddTaken which store both values.
        /// </summary>
        protected static void AddFavouriteOption(ListFilter<BoolFilterOption> favourites, bool favourite)
        {
            if (favourite)
            {
                AddBoolOption(favourites, true);
            }
        }

        protected static void AddBoolOption(ListFilter<BoolFilterOption> options, bool value)
        {
            options.Add(new BoolFilterOption
            {
                Critera = value,
                Id = value,
            });
        }

        private static List<TFilter> CloneLayers(IEnumerable<TFilter> layers) =>
            layers.Select(layer => (TFilter) layer.Clone()).ToList();
    }
}
