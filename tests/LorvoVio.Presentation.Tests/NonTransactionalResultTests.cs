/*
 * Builds the result view with two counting commands, clicks each named button through
 * IButtonController, and checks after each click that only that button's command ran.
 */
using LorvoVio.Presentation.NonTransactionalResult;
using LorvoVio.Tests.Shared;
using Xamarin.Forms;
using Xunit;

namespace LorvoVio.Presentation.Tests
{
    public class NonTransactionalResultTests
    {
        [Fact]
        public void ResultView_EachButtonRunsItsOwnCommandOnce()
        {
            TestPlatform.Install();
            int done = 0, tryNewLogin = 0;
            var view = new NonTransactionalResultContentView
            {
                DoneCommand = new Command(() => done++),
                TryNewLoginText = "Log out and try the new login",
                TryNewLoginCommand = new Command(() => tryNewLogin++)
            };

            ((IButtonController)view.FindByName<Button>("done")).SendClicked();
            Assert.Equal((1, 0), (done, tryNewLogin));

            ((IButtonController)view.FindByName<Button>("tryNewLogin")).SendClicked();
            // The counts add up across clicks, so done staying at 1 shows the second click ran
            // only its own command.
            Assert.Equal((1, 1), (done, tryNewLogin));
        }
    }
}
