/*
 * FilterOption is a plain pair of id and name. FilterOptionModel wraps one of them with a bindable
 * IsChecked flag.
 */
namespace QuaveRa.App.Member.Shared.Models.Activities
{
    public class FilterOption
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }

    public class FilterOptionModel: Prism.Mvvm.BindableBase
    {
        private readonly FilterOption _option;
        private bool _isChecked;
        
        /// <summary>
        /// If the wrapped option is null, Id reads as 0 and Name as null instead of throwing.
        /// </summary>
        public int Id => _option?.Id ?? 0;

        public string Name => _option?.Name;

        public FilterOption FilterOption => _option;

        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                if (_isChecked == value)
                {
                    return;
                }

                _isChecked = value;
                
                RaisePropertyChanged();
            }
        }

        public FilterOptionModel(FilterOption option, bool isChecked)
        {
            _option = option;

            // The value is assigned through the setter, so the change is raised here, before any
            // handler can be attached.
            IsChecked = isChecked;
        }
    }
}
