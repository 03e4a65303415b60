/*
 * Navigation targets: an app page, an external browser, or an embedded browser.
 */
namespace QuaveRa.App.Member.Shared.Actions.Activity
{
    public enum NavigationType
    {
        Page,
        ExternalBrowser,
        EmbeddedBrowser
    }
}
