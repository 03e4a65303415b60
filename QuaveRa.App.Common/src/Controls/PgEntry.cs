using System.ComponentModel;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    /// <summary>
    /// Entry that tells whether its value is valid. IsValid and ErrorText describe the current value;
    /// a PgErrorMessagePresenter beside it shows the error texts. Content holds a view shown in place
    /// of the typed text (for example a button that opens a picker); it shares the entry's binding context.
    /// </summary>
    [DesignTimeVisible(true)]
    public class PgEntry : Entry
    {
        public static readonly BindableProperty IsValidProperty = BindableProperty.Create(
            nameof(IsValid), typeof(bool), typeof(PgEntry), true, BindingMode.TwoWay);

        public static readonly BindableProperty ErrorTextProperty = BindableProperty.Create(
            nameof(ErrorText), typeof(string), typeof(PgEntry));

        public static readonly BindableProperty ValidationViewColorProperty = BindableProperty.Create(
            nameof(ValidationViewColor), typeof(Color), typeof(PgEntry), Color.Default);

        public static readonly BindableProperty HideBorderAndUnderlineProperty = BindableProperty.Create(
            nameof(HideBorderAndUnderline), typeof(bool), typeof(PgEntry), false);

        public static readonly BindableProperty ContentProperty = BindableProperty.Create(
            nameof(Content), typeof(View), typeof(PgEntry), null,
            propertyChanged: (bindable, oldvalue, newvalue) =>
            {
                if (newvalue is View view)
                    view.Parent = (PgEntry)bindable;
            });

        public bool IsValid
        {
            get => (bool)GetValue(IsValidProperty);
            set => SetValue(IsValidProperty, value);
        }

        public string ErrorText
        {
            get => (string)GetValue(ErrorTextProperty);
            set => SetValue(ErrorTextProperty, value);
        }

        public Color ValidationViewColor
        {
            get => (Color)GetValue(ValidationViewColorProperty);
            set => SetValue(ValidationViewColorProperty, value);
        }

        public bool HideBorderAndUnderline
        {
            get => (bool)GetValue(HideBorderAndUnderlineProperty);
            set => SetValue(HideBorderAndUnderlineProperty, value);
        }

        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (Content != null)
                SetInheritedBindingContext(Content, BindingContext);
        }
    }
}
