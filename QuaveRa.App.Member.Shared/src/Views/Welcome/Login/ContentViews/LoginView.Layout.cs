/*
 * Builds the login form in code: an email entry, PIN and password entries, a login button and two
 * forgotten-passcode buttons stacked in a PgStackLayout. Each named control is registered in the
 * view's name scope, stored in a field, styled from application resources and bound to
 * binding-context members such as PasscodeType, LoginCommand and ValidateAll. The PIN and password
 * labels, frames, entries and buttons each bind IsVisible to PasscodeType through
 * IsEqualConverter, so only the set matching the current type shows. The helpers read
 * Application.Current resources and throw if a key is missing, so resources must be loaded before
 * InitializeComponent runs.
 */
using System.Collections.Generic;
using Prism.Behaviors;
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.Behaviors;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.MarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Welcome.Login.ContentViews
{
    public partial class LoginView : ContentView
    {
        /// <summary>
        /// Category passed with every key that Translate resolves.
        /// </summary>
        private const string TextCategory = "LoginViewText";

        /// <summary>
        /// Assigned in InitializeComponent to the same instances registered in the name scope.
        /// </summary>
        private PgLoginEntry EmailAddress;
        private PgLoginEntry MemberPin;
        private PgLoginEntry MemberPassword;
        private PgBusyButton LoginButton;
        private PgButton Button;

        private void InitializeComponent()
        {
            var emailAddressEntry = new PgLoginEntry();
            var memberPinEntry = new PgLoginEntry();
            var memberPasswordEntry = new PgLoginEntry();
            var loginButton = new PgBusyButton();
            var forgottenPasswordButton = new PgButton();

            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            RegisterName(nameScope, "EmailAddress", emailAddressEntry);
            RegisterName(nameScope, "MemberPin", memberPinEntry);
            RegisterName(nameScope, "MemberPassword", memberPasswordEntry);
            RegisterName(nameScope, "LoginButton", loginButton);
            RegisterName(nameScope, "Button", forgottenPasswordButton);
            EmailAddress = emailAddressEntry;
            MemberPin = memberPinEntry;
            MemberPassword = memberPasswordEntry;
            LoginButton = loginButton;
            Button = forgottenPasswordButton;

            var layout = new PgStackLayout();

            var emailLabel = new PgLabel();
            emailLabel.Margin = new Thickness(0, 0, 0, 8);
            emailLabel.Style = (Style)FindResource("HeaderMWhite");
            emailLabel.Text = (string)Translate("EmailLabel");
            layout.Children.Add(emailLabel);

            var emailFrame = CreateEntryFrame(new Thickness(0, 0, 0, 24));
            emailAddressEntry.Keyboard = Keyboard.Email;
            emailAddressEntry.Placeholder = "";
            ConfigureEntry(emailAddressEntry, "EmailAddress.Value", "EmailAddress", "EmailName");
            emailAddressEntry.Behaviors.Add(CreateValidateBehavior());
            emailAddressEntry.Behaviors.Add(new NextElementToFocusBehavior { NextElementToFocus = memberPinEntry });
            emailAddressEntry.Behaviors.Add(new NextElementToFocusBehavior { NextElementToFocus = memberPasswordEntry });
            emailFrame.Content = emailAddressEntry;
            layout.Children.Add(emailFrame);

            var passwordLabel = new PgLabel();
            passwordLabel.Margin = new Thickness(0, 0, 0, 8);
            passwordLabel.SetBinding(VisualElement.IsVisibleProperty, PasscodeTypeIs(PasscodeType.Password));
            passwordLabel.Style = (Style)FindResource("HeaderMWhite");
            passwordLabel.Text = (string)Translate("PasswordLabel");
            layout.Children.Add(passwordLabel);

            var pinLabel = new PgLabel();
            pinLabel.Margin = new Thickness(0, 0, 0, 8);
            pinLabel.SetBinding(VisualElement.IsVisibleProperty, PasscodeTypeIs(PasscodeType.Pin));
            pinLabel.Style = (Style)FindResource("HeaderMWhite");
            pinLabel.Text = (string)Translate("PinLabel");
            layout.Children.Add(pinLabel);

            var pinFrame = CreateEntryFrame(new Thickness(0, 0, 0, 40));
            pinFrame.SetBinding(VisualElement.IsVisibleProperty, PasscodeTypeIs(PasscodeType.Pin));
            memberPinEntry.SetBinding(VisualElement.IsVisibleProperty, PasscodeTypeIs(PasscodeType.Pin));
            memberPinEntry.IsPassword = true;
            memberPinEntry.Keyboard = Keyboard.Numeric;
            memberPinEntry.SetBinding(Entry.ReturnCommandProperty, new Binding("LoginCommand", BindingMode.OneTime));
            memberPinEntry.Placeholder = "";
            ConfigureEntry(memberPinEntry, "Passcode.Value", "Password", "PinName");
            memberPinEntry.Behaviors.Add(CreateValidateBehavior());
            pinFrame.Content = memberPinEntry;
            layout.Children.Add(pinFrame);

            var passwordFrame = CreateEntryFrame(new Thickness(0, 0, 0, 40));
            passwordFrame.SetBinding(VisualElement.IsVisibleProperty, PasscodeTypeIs(PasscodeType.Password));
            memberPasswordEntry.SetBinding(VisualElement.IsVisibleProperty, PasscodeTypeIs(PasscodeType.Password));
            memberPasswordEntry.IsPassword = true;
            memberPasswordEntry.Keyboard = Keyboard.Default;
            memberPasswordEntry.SetBinding(Entry.ReturnCommandProperty, new Binding("LoginCommand", BindingMode.OneTime));
            memberPasswordEntry.Placeholder = "";
            ConfigureEntry(memberPasswordEntry, "Passcode.Value", "Password", "PasswordName");
            memberPasswordEntry.Behaviors.Add(CreateValidateBehavior());
            passwordFrame.Content = memberPasswordEntry;
            layout.Children.Add(passwordFrame);

            loginButton.SetBinding(PgBusyButton.IsBusyProperty, new Binding("IsLoggingIn"));
            loginButton.SetBinding(PgBusyButton.CommandProperty, new Binding("LoginCommand", BindingMode.OneTime));
            loginButton.Style = (Style)FindResource("PrimaryBusyButton1");
            loginButton.AutomationId = "Login";
            loginButton.Margin = new Thickness(0, 0, 0, 24);
            loginButton.Text = (string)Translate("LoginButtonText");
            layout.Children.Add(loginButton);

            var forgottenPinButton = new PgButton();
            forgottenPinButton.SetBinding(VisualElement.IsVisibleProperty, PasscodeTypeIs(PasscodeType.Pin));
            forgottenPinButton.Style = (Style)FindResource("SecondaryButton2");
            forgottenPinButton.Text = (string)Translate("ForgottenPinButtonText");
            forgottenPinButton.HorizontalOptions = LayoutOptions.CenterAndExpand;
            forgottenPinButton.Margin = new Thickness(0, 8, 0, 0);
            forgottenPinButton.SetBinding(PgButton.CommandProperty, new Binding("ForgottenPasscodeCommand", BindingMode.OneTime));
            layout.Children.Add(forgottenPinButton);

            forgottenPasswordButton.SetBinding(VisualElement.IsVisibleProperty, PasscodeTypeIs(PasscodeType.Password));
            forgottenPasswordButton.Style = (Style)FindResource("PrimaryButton2");
            forgottenPasswordButton.Text = (string)Translate("ForgottenPasswordButtonText");
            forgottenPasswordButton.HorizontalOptions = LayoutOptions.CenterAndExpand;
            forgottenPasswordButton.Margin = new Thickness(0, 8, 0, 0);
            forgottenPasswordButton.SetBinding(PgButton.CommandProperty, new Binding("ForgottenPasscodeCommand", BindingMode.OneTime));
            layout.Children.Add(forgottenPasswordButton);

            Content = layout;
        }

        /// <summary>
        /// Makes the element findable by name; an existing StyleId is kept, otherwise the name
        /// becomes the StyleId.
        /// </summary>
        private static void RegisterName(INameScope nameScope, string name, Element element)
        {
            nameScope.RegisterName(name, element);
            if (element.StyleId == null)
                element.StyleId = name;
        }

        /// <summary>
        /// The caller sets the margin and content; the frame is 48 high, fills the width and clips
        /// the entry to its bounds.
        /// </summary>
        private static PgFrame CreateEntryFrame(Thickness margin)
        {
            var frame = new PgFrame();
            frame.BorderColor = (Color)FindResource("MonoWhite");
            frame.BackgroundColor = (Color)FindResource("BrandPrimary1");
            frame.Padding = GetFramePadding();
            frame.Margin = margin;
            frame.HeightRequest = 48;
            frame.HorizontalOptions = LayoutOptions.FillAndExpand;
            frame.IsClippedToBounds = true;
            return frame;
        }

        private static void ConfigureEntry(PgLoginEntry entry, string textPath, string automationId, string nameKey)
        {
            entry.BackgroundColor = (Color)FindResource("BrandPrimary1");
            entry.UnderlineColor = (Color)FindResource("BrandPrimary1");
            entry.PlaceholderColor = (Color)FindResource("MonoGrey3");
            entry.TextColor = (Color)FindResource("MonoWhite");
            // The PIN and password entries both bind Passcode.Value, so whichever one is visible
            // edits the same value.
            entry.SetBinding(Entry.TextProperty, new Binding(textPath));
            entry.Style = (Style)FindResource("EntryItem");
            entry.AutomationId = automationId;
            AutomationProperties.SetIsInAccessibleTree(entry, true);
            // Screen readers announce the translated name looked up by nameKey.
            entry.SetValue(AutomationProperties.NameProperty, Translate(nameKey));
        }

        /// <summary>
        /// A new instance is made for each entry; each TextChanged runs the context's ValidateAll
        /// command.
        /// </summary>
        private static EventToCommandBehavior CreateValidateBehavior()
        {
            var behavior = new EventToCommandBehavior { EventName = "TextChanged" };
            behavior.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("ValidateAll", BindingMode.OneTime));
            return behavior;
        }

        /// <summary>
        /// Passes PasscodeType and the given enum value to IsEqualConverter, and the result drives
        /// IsVisible.
        /// </summary>
        private static Binding PasscodeTypeIs(PasscodeType passcodeType)
        {
            return new Binding(
                "PasscodeType",
                converter: (IValueConverter)FindResource("IsEqualConverter"),
                converterParameter: passcodeType);
        }

        private static Thickness GetFramePadding()
        {
            // Android gets 16,2,16,2 and iOS 16,0,16,0; any other platform gets zero padding.
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    return new Thickness(16, 2, 16, 2);
                case Device.iOS:
                    return new Thickness(16, 0, 16, 0);
                default:
                    return default(Thickness);
            }
        }

        private static object Translate(string key)
        {
            var extension = new TranslateExtension { Key = key, Category = TextCategory };
            // Called outside XAML, so the extension gets a null service provider.
            return ((IMarkupExtension)extension).ProvideValue(null);
        }

        private static object FindResource(string key)
        {
            // Throws when Application.Current is null or the key is absent.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value))
                return value;
            throw new KeyNotFoundException($"Resource '{key}' was not found.");
        }
    }
}
