/*
 * Shows a question with a list of selectable answers and keeps the answers' IsSelected flags in
 * step with presses on their checkbox buttons. The inner content binds to this view's own
 * properties, while the view itself takes Question, Answers and the command from its parent's
 * bindings. On each accepted press, Checkbox_Pressed first updates the selection and only then
 * runs ItemSelectedCommand, so the command sees the new state.
 */
using System.Collections.Generic;
using QuaveRa.App.Member.Shared.Models.Activities;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuestionContentView
    {
        public static readonly BindableProperty QuestionProperty = BindableProperty.Create(nameof(Question), typeof(string), typeof(QuestionContentView), null, BindingMode.TwoWay);
        public static readonly BindableProperty AnswersProperty = BindableProperty.Create(nameof(Answers), typeof(IList<FilterSelectionModel>), typeof(QuestionContentView), null, BindingMode.TwoWay);

        /// <summary>
        /// Backing field for a plain CLR property, not a BindableProperty.
        /// </summary>
        bool _isMultiSelectEnabled;

        public bool IsMultiSelectEnabled
        {
            get => _isMultiSelectEnabled;
            set
            {
                if (_isMultiSelectEnabled == value)
                {
                    return;
                }

                _isMultiSelectEnabled = value;
                OnPropertyChanged(nameof(IsMultiSelectEnabled));
            }
        }

        public string Question
        {
            get => (string)GetValue(QuestionProperty);
            set
            {
                if (string.Equals(Question, value))
                {
                    return;
                }

                SetValue(QuestionProperty, value);
                OnPropertyChanged(nameof(Question));
            }
        }

        public IList<FilterSelectionModel> Answers
        {
            get => (IList<FilterSelectionModel>)GetValue(AnswersProperty);
            set
            {
                if (Equals(Answers, value))
                {
                    return;
                }

                SetValue(AnswersProperty, value);
                OnPropertyChanged(nameof(Answers));}
        }

        #region ICommand & CommandParameter properties.

        internal static readonly BindableProperty ItemSelectedCommandProperty
            = BindableProperty.Create(nameof(ItemSelectedCommand), typeof(System.Windows.Input.ICommand), typeof(QuestionContentView), null, BindingMode.TwoWay);

        public System.Windows.Input.ICommand ItemSelectedCommand

        {
            get => (System.Windows.Input.ICommand)GetValue(ItemSelectedCommandProperty);
            set
            {
                if (Equals(ItemSelectedCommand, value))
                {
                    return;
                }

                SetValue(ItemSelectedCommandProperty, value);
                OnPropertyChanged(nameof(ItemSelectedCommand));
            }
        }

        internal static readonly BindableProperty ItemSelectedCommandParameterProperty
            = BindableProperty.Create(nameof(ItemSelectedCommandParameter), typeof(object), typeof(QuestionContentView),
                null, BindingMode.TwoWay);

        public object ItemSelectedCommandParameter
        {
            get => GetValue(ItemSelectedCommandParameterProperty);
            set
            {
                if (Equals(ItemSelectedCommandParameter, value))
                {
                    return;
                }

                SetValue(ItemSelectedCommandParameterProperty, value);
                OnPropertyChanged(nameof(ItemSelectedCommandParameter));
            }
        }

        #endregion

        public QuestionContentView()
        {
	        InitializeComponent();
            // The inner content binds to this view, not to the view's BindingContext, so the
            // view's own bindings still resolve against the parent's model.
            Content.BindingContext = this;
        }

        /// <summary>
        /// Ignores senders that are not a PgSvgButton carrying a FilterSelectionModel as its
        /// CommandParameter.
        /// </summary>
        void Checkbox_Pressed(object sender, System.EventArgs e)
        {
            if (sender is Common.Controls.PgSvgButton pgSvgButton &&
                pgSvgButton.CommandParameter is FilterSelectionModel selectionModel)
            {
                // A null command does not block the press. CanExecute is asked with
                // ItemSelectedCommandParameter, not with the pressed answer, and a false result
                // leaves the selection unchanged.
                if (ItemSelectedCommand?.CanExecute(ItemSelectedCommandParameter) == false)
                {
                    return;
                }
                
                // In multi-select mode, each press flips only the pressed answer, so pressing it
                // twice returns it to its old state.
                if (IsMultiSelectEnabled)
                {
                    selectionModel.IsSelected = !selectionModel.IsSelected;
                }
                else
                {
                    // In single-select mode, every answer is cleared before the pressed one is
                    // set. For example, with A selected, pressing B leaves only B selected, and
                    // pressing B again keeps it selected. If Answers is null, only the pressed
                    // answer is set.
                    Answers?.ForEach(s => s.IsSelected = false);
                    selectionModel.IsSelected = true;
                }

                // Runs after the selection change, with the same parameter that was passed to
                // CanExecute.
                ItemSelectedCommand?.Execute(ItemSelectedCommandParameter);
	        }
        }
    }
}
