/*
 * Describes a toast's action button with its label, optional text color and callback. Each fluent
 * setter returns the same instance so calls can be chained.
 */
using System;
using System.Drawing;

namespace QuaveRa.App.Member.Shared.Services.Dialog
{
    public class ToastAction
    {
        public string Text { get; set; }
        public Color? TextColor { get; set; }
        public Action Action { get; set; }

        public ToastAction SetText(string text)
        {
            Text = text;
            return this;
        }

        public ToastAction SetTextColor(Color color)
        {
            TextColor = color;
            return this;
        }

        public ToastAction SetAction(Action action)
        {
            Action = action;
            return this;
        }
    }
}
