using System.ComponentModel;
using System.Windows.Input;

namespace QuaveRa.App.Member.Shared.Models.ListItems
{
    /// <summary>
    /// A text row with a second, separate button. Its command, parameter, text and automation ID
    /// are independent of the row's own content.
    /// </summary>
    public class ActionButtonListItem : TextListItem
    {
        private ICommand actionButtonCommand;
        /// <summary>
        /// Gets or sets the action button command.
        /// </summary>
        /// <value>The action button command.</value>
        public ICommand ActionButtonCommand
        {
            get => actionButtonCommand;
            set
            {
                // The static Equals accepts null on either side, so clearing or first setting the
                // command still raises the change.
                if (Equals(actionButtonCommand, value)) return;
                actionButtonCommand = value;
                RaisePropertyChanged();
            }
        }

        private object actionButtonCommandParameter;
        /// <summary>
        /// Gets or sets the action button command parameter.
        /// </summary>
        /// <value>The action button command parameter.</value>
        public object ActionButtonCommandParameter
        {
            get => actionButtonCommandParameter;
            set
            {
                // The change test uses the parameter's own Equals. A new instance that compares
                // equal to the current one is not stored and raises nothing.
                if (Equals(actionButtonCommandParameter, value)) return;
                actionButtonCommandParameter = value;
                RaisePropertyChanged();
            }
        }

        private string actionButtonText;
        /// <summary>
        /// Gets or sets the action button text.
        /// </summary>
        /// <value>The action button text.</value>
        public string ActionButtonText
        {
            get => actionButtonText;
            set
            {
                if (string.Equals(actionButtonText, value, System.StringComparison.Ordinal)) return;
                actionButtonText = value;
                RaisePropertyChanged();
            }
        }

        private string actionButtonAutomationId;
        /// <summary>
        /// Gets or sets the action button automation identifier.
        /// </summary>
        /// <value>The action button automation identifier.</value>
        public string ActionButtonAutomationId
        {
            get => actionButtonAutomationId;
            set
            {
                if (string.Equals(actionButtonAutomationId, value, System.StringComparison.Ordinal)) return;
                actionButtonAutomationId = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The field initializer is what makes the button start visible. The DefaultValue attribute
        /// is only metadata and sets nothing.
        /// </summary>
        private bool actionButtonIsVisible = true;
        /// <summary>
        /// Gets or sets a value indicating whether the action button is visible.
        /// </summary>
        /// <value><c>true</c> if action button is visible; otherwise, <c>false</c>.</value>
        [DefaultValue(true)]
        public bool ActionButtonIsVisible
        {
            get => actionButtonIsVisible;
            set
            {
                if (actionButtonIsVisible == value) return;
                actionButtonIsVisible = value;
                RaisePropertyChanged();
            }
        }
    }
}
