/*
 * Shows a popup dialog by filling the child view named Pancake with the content view that matches
 * the runtime type of the dialog model assigned to Dialog. Assigning Dialog, directly or through a
 * one-way binding, triggers the static change callback, which chooses the view.
 */
using QuaveRa.App.Member.Shared.PopupDialog.Models;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.PopupDialog.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DialogPancakeView : ContentView
    {
        public static readonly BindableProperty DialogProperty = BindableProperty.Create(nameof(Dialog), typeof(IPopupDialogBase), typeof(DialogPancakeView), default(IPopupDialogBase), BindingMode.OneWay, propertyChanged: OnDialogPropertyChanged);

        public IPopupDialogBase Dialog
        {
            get => (IPopupDialogBase)GetValue(DialogProperty);
            set
            {
                // Returns early for an equal model, so no change callback runs and no extra
                // PropertyChanged event is raised.
                if (Equals(Dialog, value)) return;

                SetValue(DialogProperty, value);
                OnPropertyChanged();
            }
        }

        public DialogPancakeView()
        {
            InitializeComponent();
        }

        private static void OnDialogPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var control = (DialogPancakeView)bindable;

            // Any other value, including null, leaves Pancake's current content unchanged.
            switch (newvalue)
            {
                case AlertPopupDialog _:
                    control.Pancake.Content = new AlertDialogView();
                    return;
                case ConfirmPopupDialog _:
                    control.Pancake.Content = new ConfirmDialogView();
                    return;
                case ErrorPopupDialog _:
                    control.Pancake.Content = new ErrorDialogView();
                    return;
                case WarningPopupDialog _:
                    control.Pancake.Content = new WarningDialogView();
                    return;
            }
        }
    }
}
