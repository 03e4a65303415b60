/*
 * Describes an action sheet for IDialogService.ActionSheet. It holds a title, the ordinary
 * options, and separate Cancel and Destructive entries of the same ActionSheetOption type, each
 * with text, an optional Action and an optional icon.
 */
using System;
using System.Collections.Generic;

namespace QuaveRa.App.Common.Contracts.Dialog
{
    /// <summary>
    /// A list of options with an optional Cancel and Destructive button.
    /// </summary>
    public class ActionSheetConfig
    {
        public string Title { get; set; }
        /// <summary>
        /// Starts as an empty list, so options can be added without assigning a list first.
        /// </summary>
        public IList<ActionSheetOption> Options { get; set; } = new List<ActionSheetOption>();
        public ActionSheetOption Cancel { get; set; }
        public ActionSheetOption Destructive { get; set; }
        public string ItemIcon { get; set; }
        public int? AndroidStyleId { get; set; }
    }

    public class ActionSheetOption
    {
        public ActionSheetOption(string text, Action action = null, string icon = null)
        {
            Text = text;
            Action = action;
            ItemIcon = icon;
        }

        public string Text { get; set; }
        public Action Action { get; set; }
        public string ItemIcon { get; set; }
        public bool IsVisible { get; set; } = true;
    }
}
