/*
 * Turns strings into numbered, selectable filter options and reads back the selected id.
 */
using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Member.Shared.Models.Activities;

namespace QuaveRa.App.Member.Shared.Extensions
{
    public static class StringFilterSelectionExtensions
    {
        /// <summary>
        /// Ids start at 1 and only the id equal to defaultAnswer is selected: A, B, C with 2
        /// selects B; a null or empty input gives null.
        /// </summary>
        public static IList<FilterSelectionModel> ToFilterSelection(this IEnumerable<string> text, int defaultAnswer)
        {
            return text?.Count() > 0
                ? text.Select((t, i) => new FilterSelectionModel
                    {
                        Id = i + 1,
                        Name = t,
                        IsSelected = i + 1 == defaultAnswer
                    })
                    .ToList()
                : null;
        }

        public static int FirstId(this IEnumerable<FilterSelectionModel> answers)
        {
            // Throws when no entry is selected, because First finds no match.
            return answers.First(a => a.IsSelected).Id;
        }
    }
}
