/*
 * Checks that a TabControl runs each tab's first-time-visible command once, when the tab is first
 * shown, whether it is shown by the binding context arriving or by a header tap. The view model
 * counts the runs, and TapHeader reaches into the control's layout to fire a header's tap gesture.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Obsato.Xamarin.Forms.View.Controls;
using Xamarin.Forms;
using LorvoVio.Tests.Shared;
using Xunit;
using Tab = Obsato.Xamarin.Forms.View.Controls.Tab;

namespace LorvoVio.Controls.Tests
{
    public class TabControlTests
    {
        private class TabsViewModel
        {
            public int DetailsLoads { get; private set; }

            public int CardsLoads { get; private set; }

            /// <summary>
            /// A new Command on each read; the count lives on the view model, so which instance
            /// runs makes no difference.
            /// </summary>
            public ICommand LoadDetailsCommand => new Command(() => DetailsLoads++);

            public ICommand LoadCardsCommand => new Command(() => CardsLoads++);
        }

        public TabControlTests()
        {
            TestPlatform.Install();
        }

        private static Tab NewTab(string title, string commandPath)
        {
            var tab = new Tab { Title = title, Content = new Label { Text = title } };
            // Bound by path with no source, so the command resolves only once a binding context
            // reaches the tab.
            tab.SetBinding(Tab.OnFirstTimeVisibleCommandProperty, commandPath);
            return tab;
        }

        private static void TapHeader(TabControl tabControl, string title)
        {
            // Relies on the layout: Content is a StackLayout whose first child is the Grid of
            // header Labels and whose second is the ContentView showing the selected tab.
            var headers = (Grid)((StackLayout)tabControl.Content).Children[0];
            var header = headers.Children.Cast<Label>().Single(label => label.Text == title);
            ((TapGestureRecognizer)header.GestureRecognizers.Single()).SendTapped(header);
        }

        /// <summary>
        /// Built as the pages build it: tabs added to the default list, the control put on the page,
        /// and the view model bound afterwards.
        /// </summary>
        [Fact]
        public void TabControl_RunsEachTabsFirstTimeCommandOnceWhenTheTabFirstShows()
        {
            var tabControl = new TabControl();
            ((List<Tab>)tabControl.GetValue(TabControl.ItemsSourceProperty)).Add(NewTab("Details", nameof(TabsViewModel.LoadDetailsCommand)));
            ((List<Tab>)tabControl.GetValue(TabControl.ItemsSourceProperty)).Add(NewTab("Cards", nameof(TabsViewModel.LoadCardsCommand)));
            var page = new ContentPage { Content = new StackLayout { Children = { tabControl } } };
            var viewModel = new TabsViewModel();

            page.BindingContext = viewModel;

            // Once the context arrives, the first tab, already shown, runs its command; Cards is
            // not yet shown.
            Assert.Equal((1, 0), (viewModel.DetailsLoads, viewModel.CardsLoads));

            TapHeader(tabControl, "Cards");
            TapHeader(tabControl, "Details");
            // Each tab is shown again by these taps, yet neither command runs a second time.
            TapHeader(tabControl, "Cards");

            Assert.Equal((1, 1), (viewModel.DetailsLoads, viewModel.CardsLoads));
            // The last tap leaves Cards in the content area.
            Assert.Equal("Cards", ((Label)((ContentView)((StackLayout)tabControl.Content).Children[1]).Content).Text);
        }
    }
}
