/*
 * Replaces the tick labels of a Syncfusion numerical chart axis according to a bindable summary
 * type. After the base class builds the visible labels, each label's text is rewritten. For
 * workout time it uses the bindable hour format string, and for every other type it uses the plain
 * position number. Labels are rewritten only inside OnCreateLabels, so a change to either property
 * shows up when the chart next creates its labels.
 */
using System.Diagnostics.CodeAnalysis;
using QuaveRa.App.Member.Shared.Enums;
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Activity.Summary.ContentViews
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class PgSessionNumericalAxis : NumericalAxis
    {
        public SessionSummaryType Type
        {
            get => (SessionSummaryType)GetValue(TypeProperty);
            set
            {
                // Equal values return early, so no change notification is raised for them.
                if (Type == value) return;
                SetValue(TypeProperty, value);
                OnPropertyChanged(nameof(Type));
            }
        }
        
        public string HourFormat
        {
            get => (string)GetValue(HourFormatProperty);
            set
            {
                if (HourFormat == value) return;
                SetValue(HourFormatProperty, value);
                OnPropertyChanged(nameof(HourFormat));
            }
        }
        
        protected override void OnCreateLabels()
        {
            // The base call must come first because it fills VisibleLabels, which the loop below
            // then relabels.
            base.OnCreateLabels();
            foreach (ChartAxisLabel axisLabel in VisibleLabels)
            {
                // Example: with HourFormat "{0}h" and a position of 2, the label reads "2h",
                // because the position is the format's first argument. Other types use the
                // number's default ToString, which follows the current culture.
                axisLabel.LabelContent = Type == SessionSummaryType.WorkoutTime
                                             ? string.Format(HourFormat, axisLabel.Position)
                                             : axisLabel.Position.ToString();
            }
        }

        public static readonly BindableProperty TypeProperty =
            BindableProperty.Create(nameof(Type),
                                    typeof(SessionSummaryType),
                                    typeof(PgSessionNumericalAxis));
        
        public static readonly BindableProperty HourFormatProperty =
            BindableProperty.Create(nameof(HourFormat),
                                    typeof(string),
                                    typeof(PgSessionNumericalAxis));
    }
}
