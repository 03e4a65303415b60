/*
 * Gives each class search filter a new random Guid identity at construction, along with an empty
 * default filter.
 */
using System;

namespace QuaveRa.App.Member.Contracts.DataTransfer
{
    public class SavedClassSearchFilter
    {
        public SavedClassSearchFilter()
        {
            Id = Guid.NewGuid();
            Filter = new ClassSearchFilter();
        }

        public Guid Id { get; set; }
        
        public ClassSearchFilter Filter { get; set; }
    }
}
