/*
 * A XAML-backed resource dictionary that takes its entries from its paired markup when
 * constructed.
 */
using System.Reactive;
using QuaveRa.App.Member.Shared.Models.Sessions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Activity.Summary.ContentViews
{
    public partial class SessionSummaryDataTemplates : ResourceDictionary
    {
        public SessionSummaryDataTemplates()
        {
            // Loads the paired XAML entries; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
