/*
 * Adds an on/off value to a text list item and reports each real change to an optional callback.
 */
namespace QuaveRa.App.Member.Shared.Models.ListItems
{
    public class SwitchListItem : TextListItem
    {
        public System.Action<bool> OnSwitchUpdated;
        private bool _switch = false;
        public bool Switch
        {
            get => _switch;
            set
            {
                if (_switch == value) return;
                _switch = value;
                RaisePropertyChanged();
                // Runs after the binding notification and passes the new value.
                OnSwitchUpdated?.Invoke(Switch);
            }
        }
    }
}
