using Prism.Mvvm;

namespace QuaveRa.App.Member.Shared.Models.ListItems
{
    /// <summary>
    /// Base for all list rows. Each setter raises a change only when the value actually differs.
    /// </summary>
    public class SimpleListItem : BindableBase
    {
        private string automationId;

        /// <summary>
        /// Gets or sets the automation identifier.
        /// </summary>
        /// <value>The automation identifier.</value>
        public string AutomationId
        {
            get => automationId;
            set
            {
                if (string.Equals(automationId, value, System.StringComparison.Ordinal)) return;
                automationId = value;
                RaisePropertyChanged();
            }
        }

        private string title;

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get => title;
            set
            {
                if (string.Equals(title, value, System.StringComparison.Ordinal)) return;
                title = value;
                // AccessibilityName has no setter and is read from Title. This is the only place
                // that tells bindings it changed.
                RaisePropertyChanged(nameof(AccessibilityName));
                RaisePropertyChanged();
            }
        }

        private bool isLastGroupItem;
        /// <summary>
        /// Gets or sets a value indicating whether this instance is last group item.
        /// </summary>
        /// <value><c>true</c> if this instance is last group item; otherwise, <c>false</c>.</value>
        public bool IsLastGroupItem
        {
            get => isLastGroupItem;
            set
            {
                if (isLastGroupItem == value) return;
                isLastGroupItem = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// A subclass that builds this from other properties must raise its change notification
        /// itself.
        /// </summary>
        public virtual string AccessibilityName => Title;
        /// <summary>
        /// Always null here. TextListItem overrides it from Description and Footnote.
        /// </summary>
        public virtual string AccessibilityHelpText { get; }
    }
}
