/*
 * Lists the choices a class search can offer, grouped by gym, class name, instructor and category.
 * Unlike ClassSearchFilter, these properties start null.
 */
using System.Collections.Generic;

namespace QuaveRa.App.Member.Contracts.DataTransfer
{
    public class ClassSearchFilterOptions
    {
        public IEnumerable<FilterOption> Gyms { get; set; }

        public IEnumerable<FilterOption> ClassNames { get; set; }

        public IEnumerable<FilterOption> Instructors { get; set; }

        public IEnumerable<FilterOption> Categories { get; set; }
    }
}
