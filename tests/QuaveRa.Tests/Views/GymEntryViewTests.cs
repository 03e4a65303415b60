/*
 * Signs in to the stub server, reads the member's gym access pin from server state, opens the pin
 * page modally and waits for that pin among the texts on top. It then closes the page through the
 * view model and waits until it is no longer on top.
 */
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Views.Member.GymEntry;
using QuaveRa.Host.Platform;
using QuaveRa.Tests.Start;
using Xunit;

namespace QuaveRa.Tests.Views
{
    [Collection(AppOnHostCollection.Name)]
    public class GymEntryViewTests
    {
        [Fact]
        public async Task The_pin_page_shows_the_gym_access_pin_the_server_holds_for_the_member_and_closes()
        {
            await using var steps = await AppSteps.StartSignedInAsync();
            // Expected pin is taken from the stub server's state, not from the app.
            var expectedPin = steps.State.Members.First(m => m.Email == "alex.morgan@example.com").GymAccessPin;

            var page = await ViewTestHelpers.OpenModalAsync<MemberPinPage>("MemberPinPage");
            var shown = await HostPlatform.Screen.WaitForAsync(pages => pages.Last().Texts.Contains(expectedPin), ViewTestHelpers.Wait);
            await ViewTestHelpers.OnMainThreadAsync(() => ((MemberPinPageViewModel)page.BindingContext).ClosePinPageCommand.Execute(null));
            // LastOrDefault keeps the wait from throwing if the stack is briefly empty.
            await HostPlatform.Screen.WaitForAsync(pages => !(pages.LastOrDefault()?.Page is MemberPinPage), ViewTestHelpers.Wait);

            Assert.Equal(expectedPin, ((MemberPinPageViewModel)page.BindingContext).MemberPin);
            Assert.Contains(expectedPin, shown.Last().Texts);
            Assert.Empty(steps.App.UnhandledExceptions);
        }
    }
}
