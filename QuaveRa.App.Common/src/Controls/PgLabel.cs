/*
 * Label that can upper-case its text and can build styled spans from a small markup string. Text
 * and ForceUpper both feed UpdateText, which writes the result into the base Label text, so
 * changing either re-renders from the stored original text. StyleText is parsed as XML into spans,
 * and each tagged run gets the Style found under the tag name in the label's own Resources; any
 * failure while building the spans shows an error text instead.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace QuaveRa.App.Common.Controls
{
    [DesignTimeVisible(true)]
    public class PgLabel : Label
    {
        /// <summary>
        /// Default false; the changed callback, not the CLR setter, does the re-rendering, so
        /// values set through bindings or styles, which bypass the setter, still take effect.
        /// </summary>
        public static readonly BindableProperty ForceUpperProperty = BindableProperty.Create(
           nameof(ForceUpper),
           typeof(bool),
           typeof(PgLabel), false, BindingMode.OneWay, null, ForceUpperPropertyChanged);

        public bool ForceUpper
        {
            get => (bool)GetValue(ForceUpperProperty);
            set
            {
                if (ForceUpper == value)
                {
                    return;
                }

                SetValue(ForceUpperProperty, value);
                OnPropertyChanged();
            }
        }

        private static void ForceUpperPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // Re-renders from PgLabel.Text, which keeps the text as given, so turning ForceUpper
            // off restores the original casing.
            if (newvalue is bool forceUpper)
            {
                var control = (PgLabel)bindable;
                UpdateText(control, control.Text, forceUpper);
            }
        }

        private static void AutoScalePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (newvalue is bool autoScale && autoScale)
            {
                var control = (PgLabel)bindable;
                var displayInfo = DeviceDisplay.MainDisplayInfo;
                var scalingFactor = Device.Info.ScalingFactor;
                control.FontSize = control.FontSize / scalingFactor;
            }
        }

        /// <summary>
        /// Hides Label.Text: this property keeps the caller's text, while the base property holds
        /// what is displayed, possibly upper-cased.
        /// </summary>
        public string Text
        {
            get => (string)GetValue(TextProperty);
            set
            {
                if (string.Equals(Text, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(TextProperty, value);
                OnPropertyChanged();
            }
        }

        private static void TextPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (newvalue is string text)
            {
                var control = (PgLabel)bindable;
                UpdateText(control, text, control.ForceUpper);
            }
        }

        /// <summary>
        /// Writes through the Label cast so the value lands in the base text property; assigning
        /// view.Text here would set this class's own Text and re-enter TextPropertyChanged. With
        /// forceUpper, "Ok" becomes "OK" under invariant casing.
        /// </summary>
        private static void UpdateText(PgLabel view, string text, bool forceUpper)
        {
            ((Label)view).Text = forceUpper
                ? text?.ToUpperInvariant()
                : text;
        }

        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text),
            typeof(string),
            typeof(PgLabel),
            default(string),
            BindingMode.OneWay, null, TextPropertyChanged);

        public string StyleText
        {
            get => (string)GetValue(StyleTextProperty);
            set
            {
                if (string.Equals(StyleText, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(StyleTextProperty, value);
                OnPropertyChanged();
            }
        }

        private static void StyleTextPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // Null also passes, so clearing StyleText runs GetFormattedText, which returns null
            // and clears the formatted text.
            if (newvalue == null || newvalue is string)
            {
                UpdateFormattedText(bindable as PgLabel);
            }
        }

        public static readonly BindableProperty StyleTextProperty = BindableProperty.Create(
            nameof(StyleText),
            typeof(string),
            typeof(PgLabel),
            default(string),
            BindingMode.OneWay, null, StyleTextPropertyChanged);

        private static void UpdateFormattedText(PgLabel view)
        {
            if (view != null)
            {
                try
                {
                    view.FormattedText = GetFormattedText(view);
                }
                catch (Exception)
                {
                    // Goes through PgLabel.Text, so the marker is upper-cased when ForceUpper is
                    // set.
                    view.Text = "!! ERROR !!";
                }
            }
        }

        private static FormattedString GetFormattedText(PgLabel view)
        {
            if (string.IsNullOrEmpty(view.StyleText) || view.Resources == null)
            {
                return null;
            }

            var fullString = new FormattedString();
            // The markup needs one root element: "<r>Hi <bold>you</bold></r>" yields an unstyled
            // "Hi " span and a "you" span styled by the resource keyed bold; anything else makes
            // Parse throw.
            var styledString = XElement.Parse(view.StyleText);

            foreach (var node in styledString.Nodes())
            {
                if (node is XElement tagObject)
                {
                    var detectedStyle = tagObject.Name.LocalName;
                    var style = GetStyle(detectedStyle, view);
                    // Value joins all descendant text, so tags nested inside a tagged element
                    // collapse into one span with the outer tag's style.
                    AddSpan(fullString.Spans, tagObject.Value, style);
                    continue;
                }

                if (node is XText text)
                {
                    AddSpan(fullString.Spans, text.Value, null);
                }
            }

            return fullString;
        }

        private static Style GetStyle(string detectedStyle, PgLabel view)
        {
            // Keys match ignoring case; with no match FirstOrDefault yields a default pair whose
            // Value is null, and a non-Style resource also becomes null, so the span is unstyled.
            return view.Resources
                .FirstOrDefault(x => string.Equals(x.Key, detectedStyle, StringComparison.InvariantCultureIgnoreCase))
                .Value as Style;
        }

        internal static void AddSpan(IList<Span> spanList, string text, Style style = null)
        {
            // Empty runs, such as an empty tagged element, add no span.
            if (!string.IsNullOrEmpty(text))
            {
                spanList.Add(new Span
                {
                    Style = style,
                    Text = text
                });
            }
        }
    }
}
