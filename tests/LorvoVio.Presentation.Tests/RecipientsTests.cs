/*
 * Tests the recipients list filter on its own and through RecipientsView's search bar. The filter
 * test sets a filter text and asks whether one fixed recipient passes. The view test installs the
 * test platform, builds a view over two groups, types into its search bar, and reads the grouped
 * ItemsSource the list ends up with.
 */
using System.Collections.Generic;
using System.Linq;
using LorvoVio.Presentation.Recipients;
using Xamarin.Forms;
using LorvoVio.Tests.Shared;
using Xunit;

namespace LorvoVio.Presentation.Tests
{
    public class RecipientsTests
    {
        [Theory]
        [InlineData(null, true)]
        [InlineData("  ", true)]
        [InlineData(" MARY ", true)]
        [InlineData("0712", true)]
        [InlineData("john", false)]
        public void DefaultFilter_MatchesTitleOrSubtitle_IgnoringCase(string filter, bool included)
        {
            var filterer = new DefaultRecipientsListFilter();
            // SetFilter must come before IncludeItemInList. The cases show that null or blank
            // matches everything, " MARY " is trimmed and compared without case against the title,
            // "0712" matches the subtitle, and "john" matches neither.
            filterer.SetFilter(filter);

            Assert.Equal(included, filterer.IncludeItemInList(new ListItemRecipient("Mary Wanjiru", "0712 345 678", null)));
        }

        [Fact]
        public void RecipientsView_SearchLeavesOutGroupsWithNoMatch_AndClearingShowsAllAgain()
        {
            // Must run before the view is created, since building a Xamarin.Forms view needs the
            // platform in place.
            TestPlatform.Install();
            var recipients = new List<ListItemRecipientGroup>
            {
                new ListItemRecipientGroup("Banks", new List<ListItemRecipient> { new ListItemRecipient("Mary", "KCB 123", "m"), new ListItemRecipient("Peter", "KCB 456", "p") }),
                new ListItemRecipientGroup("Wallets", new List<ListItemRecipient> { new ListItemRecipient("Paul", "0712", "w") })
            };
            var view = new RecipientsView { Icon = "card", Recipients = recipients, IsSearchingEnabled = true };
            var list = view.FindByName<ListView>("RecipientsListView");
            var search = view.FindByName<SearchBar>("SearchBar");

            // Setting Text applies the filter at once. "pe" matches only Peter, ignoring case, so
            // the Wallets group is left out entirely and Banks keeps one of its two recipients.
            search.Text = "pe";

            var group = Assert.Single((IEnumerable<ListItemRecipientGroup>)list.ItemsSource);
            Assert.Equal("Banks", group.Label);
            Assert.Equal("Peter", Assert.Single(group).Title);
            // Every recipient's ImageName, first set to "m", "p" and "w", now holds the view's
            // Icon "card". This includes recipients the search hid, since all items in the source
            // list are checked.
            Assert.Equal(new[] { "card", "card", "card" }, recipients.SelectMany(g => g).Select(r => r.ImageName));

            view.IsSearchingEnabled = false;

            // Turning search off gives back the very list instance that was assigned, not a
            // filtered copy.
            Assert.Same(recipients, list.ItemsSource);
        }
    }
}
