/*
 * A scroll view built from its XAML markup that exposes one bindable Style property, TagStyle,
 * which callers can set or bind.
 */
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.Models.Training;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.IndividualWorkouts.ContentViews
{
    public partial class IndividualWorkoutTagsContentView : PgScrollView
    {
        /// <summary>
        /// One-way binding by default, so changes flow only from the binding source into this view.
        /// </summary>
        public static readonly BindableProperty TagStyleProperty = BindableProperty
            .Create(nameof(TagStyle), typeof(Style), typeof(IndividualWorkoutTagsContentView), defaultBindingMode: BindingMode.OneWay);

        public Style TagStyle
        {
            get => (Style) GetValue(TagStyleProperty);
            set
            {
                // An equal style returns early, skipping SetValue and OnPropertyChanged.
                if(Equals(TagStyle, value))
                    return;
                
                SetValue(TagStyleProperty, value);
                OnPropertyChanged(nameof(TagStyle));
            }
        }

        public IndividualWorkoutTagsContentView()
        {
            InitializeComponent();
        }
    }
}
