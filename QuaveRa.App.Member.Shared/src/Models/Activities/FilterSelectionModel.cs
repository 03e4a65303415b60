/*
 * Filter list entry with a selectable state. IsSelected raises PropertyChanged through the base
 * helper only when the value actually flips.
 */
namespace QuaveRa.App.Member.Shared.Models.Activities
{
    public class FilterSelectionModel : FilterItemModel
    {
        private bool _isSelected;

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value)
                {
                    return;
                }
                
                _isSelected = value;
                OnPropertyChanged();
            }
        }
    }
}
