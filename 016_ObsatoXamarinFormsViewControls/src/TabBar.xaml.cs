/*
 * Implements a tab bar that shows at most four entries in a floating bar and moves any overflow
 * into a popup. When Source has more than four items, the fourth slot becomes a generated entry
 * whose command opens a MoreOptionsTabBarPopUp holding the items after the third.
 * ShowOrHideMoreOptions pushes or removes the single cached popup. It also attaches one-shot
 * Pushed and Popping handlers, which hide the floating bar while the popup is up and show it again
 * as it leaves.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Obsato.DotNetStandard.DataTypes;
using Rg.Plugins.Popup.Events;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls
{
    /// <summary>
    /// Adapts a bool-taking action to ICommand. CanExecute is always true, and Execute runs the
    /// action only when the parameter is a bool, ignoring anything else.
    /// </summary>
    public class CommandMoreOptionTab : ICommand
    {
        private readonly System.Action<bool> _doAction;

        public CommandMoreOptionTab(System.Action<bool> doAction) => _doAction = doAction;

        public event System.EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter)
        {
            if (parameter is bool b)
            {
                _doAction?.Invoke(b);
            }
        }
    }

    public partial class TabBar : ContentView
    {
        private CommandMoreOptionTab _moreOptionTabCommand;
        private MoreOptionsTabBarPopUp _popupPage;

        public TabBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The command is created lazily once, so every generated entry shares one command bound to
        /// ShowOrHideMoreOptions.
        /// </summary>
        private CommandMoreOptionTab MoreOptionTabCommand
        {
            get
            {
                if (_moreOptionTabCommand == null)
                {
                    _moreOptionTabCommand = new CommandMoreOptionTab(ShowOrHideMoreOptions);
                }
                return _moreOptionTabCommand;
            }
        }

        /// <summary>
        /// Handles the tapped.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        void Handle_Tapped(object sender, System.EventArgs e)
        {
            HideMoreOptions();
        }

        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(List<TabBarItem>), typeof(TabBar), null, BindingMode.Default, null, OnSourcePropertyChanged);
        private static void OnSourcePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is TabBar control)
            {
                if (newValue is List<TabBarItem> source)
                {
                    // Lists of four or fewer are shown unchanged. For six items the bar shows
                    // items 1 to 3 plus the generated entry, and the popup later gets items 4 to
                    // 6. A value that is not a List<TabBarItem>, null included, leaves the bar as
                    // it was.
                    if (source.Count > 4)
                    {
                        //Get the first 3 items
                        var list = source.Take(3).ToList();
                        //Create a new item for show the more items tabbarItem
                        var tabBarItem = new TabBarItem
                        {
                            Title = "Transact",
                            TypeKey = "BB_MORE",
                            Icon = "more",
                            Shortcut = true,
                            Theme = "#fa551e",
                            Command = control.MoreOptionTabCommand,
                            CommandParameter = true
                        };
                        //Add last one as more options
                        list.Add(tabBarItem);
                        // The generated entry's CommandParameter of true makes tapping it call
                        // ShowOrHideMoreOptions(true).
                        control.FloatingTabBar.Items = list;
                    }
                    else
                    {
                        control.FloatingTabBar.Items = source;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the source.
        /// </summary>
        /// <value>The source.</value>
        public List<TabBarItem> Source
        {
            get { return (List<TabBarItem>)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        /// <summary>
        /// Hides the more options.
        /// </summary>
        public void HideMoreOptions()
        {
            ShowOrHideMoreOptions(false);
        }

        /// <summary>
        /// Shows the or hide more options.
        /// </summary>
        /// <param name="showMoreOptions">If set to <c>true</c> show more options.</param>
        void ShowOrHideMoreOptions(bool showMoreOptions)
        {
            if (showMoreOptions)
            {
                // The popup is built once, from Source as it stands at the first show, and is
                // reused afterwards; later Source changes do not rebuild it.
                if (_popupPage == null)
                {
                    var newList = Source.Skip(3).ToList();
                    _popupPage = new MoreOptionsTabBarPopUp(newList, this);
                }
                // Matching by page Id means a show while the popup is already on the stack pushes
                // nothing.
                if (!PopupNavigation.Instance.PopupStack.Where(s => s.Id == _popupPage.Id).Any())
                {
                    // Removing before adding leaves exactly one subscription from this instance,
                    // however many times show runs.
                    PopupNavigation.Instance.Pushed -= PopupNavigation_Pushed;
                    PopupNavigation.Instance.Pushed += PopupNavigation_Pushed;
                    // The push is not awaited, so this method returns before the popup appears.
                    PopupNavigation.Instance.PushAsync(_popupPage);
                }
            }
            else
            {
                // The same remove-then-add step keeps a single Popping handler for this removal.
                PopupNavigation.Instance.Popping -= PopupNavigation_Popping;
                PopupNavigation.Instance.Popping += PopupNavigation_Popping;
                PopupNavigation.Instance.RemovePageAsync(_popupPage);
            }
        }

        void PopupNavigation_Pushed(object sender, PopupNavigationEventArgs e)
        {
            if (e.Page is MoreOptionsTabBarPopUp)
            {
                // Runs only when the pushed page is a MoreOptionsTabBarPopUp. It hides the floating
                // bar, then unsubscribes so each show toggles it once.
                FloatingTabBar.IsVisible = false;
                PopupNavigation.Instance.Pushed -= PopupNavigation_Pushed;
            }
        }

        /// <summary>
        /// Restores the floating bar as the popup leaves and then unsubscribes, mirroring the
        /// Pushed handler.
        /// </summary>
        void PopupNavigation_Popping(object sender, PopupNavigationEventArgs e)
        {
            if (e.Page is MoreOptionsTabBarPopUp)
            {
                FloatingTabBar.IsVisible = true;
                PopupNavigation.Instance.Popping -= PopupNavigation_Popping;
            }
        }
    }
}
