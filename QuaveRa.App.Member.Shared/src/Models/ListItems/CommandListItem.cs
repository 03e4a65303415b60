using System.Windows.Input;

namespace QuaveRa.App.Member.Shared.Models.ListItems
{
    /// <summary>
    /// A row carrying one command and its parameter.
    /// </summary>
    public class CommandListItem : SimpleListItem
    {
        private ICommand mainCommand;
        /// <summary>
        /// Gets or sets the command.
        /// </summary>
        /// <value>The command.</value>
        public ICommand MainCommand
        {
            get => mainCommand;
            set
            {
                // Null-tolerant equality, so assigning or clearing the command raises a change
                // only when it actually differs.
                if (Equals(mainCommand, value)) return;
                mainCommand = value;
                RaisePropertyChanged();
            }
        }

        private object mainCommandParameter;
        /// <summary>
        /// Gets or sets the command parameter.
        /// </summary>
        /// <value>The command parameter.</value>
        public object MainCommandParameter
        {
            get => mainCommandParameter;
            set
            {
                if (Equals(mainCommandParameter, value)) return;
                mainCommandParameter = value;
                RaisePropertyChanged();
            }
        }
    }
}
