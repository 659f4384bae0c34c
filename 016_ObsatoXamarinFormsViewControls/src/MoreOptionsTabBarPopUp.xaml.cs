/*
 * Implements the popup page that lists the overflow items handed over by a TabBar and lets the
 * user pick one or close it. It reaches its parent only through a weak reference. Both tap
 * handlers ask that parent to hide the popup, so dismissal goes through TabBar rather than the
 * popup removing itself. Row hiding and the staggered reveal work the same way as in
 * MoreOptionsTabBar.
 */
using System;
using System.Collections.Generic;
using Obsato.DotNetStandard.DataTypes;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls
{
    public partial class MoreOptionsTabBarPopUp : PopupPage
    {
        /// <summary>
        /// The reference is weak, so a popup still held by the popup stack does not by itself keep
        /// the parent TabBar alive. If the parent is gone, the tap handlers skip the hide step.
        /// </summary>
        WeakReference<TabBar> _parentTabBar;

        /// <summary>
        /// Gets or sets the select item action.
        /// </summary>
        /// <value>The select item action.</value>
        public Action SelectItemAction { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MoreOptionsTabBarPopUp"/> class.
        /// </summary>
        /// <param name="items">Items.</param>
        public MoreOptionsTabBarPopUp(List<TabBarItem> items, TabBar parent)
        {
            InitializeComponent();
            Items = items;
            _parentTabBar = new WeakReference<TabBar>(parent);
        }

        public static readonly BindableProperty ItemsProperty =
          BindableProperty.Create(nameof(Items), typeof(List<TabBarItem>), typeof(MoreOptionsTabBarPopUp), null, BindingMode.Default, null);

        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        /// <value>The items.</value>
        public List<TabBarItem> Items
        {
            get { return (List<TabBarItem>)GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }

        /// <summary>
        /// Disables the children.
        /// </summary>
        public void DisableChildren()
        {
            foreach (var view in TemplateContainer.Children)
            {
                if (view is StackLayout childView)
                {
                    childView.Opacity = 0;
                }
            }
        }

        /// <summary>
        /// Handles the menu item tapped.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        void Handle_Menu_Item_Tapped(object sender, System.EventArgs e)
        {
            // The parent hides the popup before the selection action runs; if the parent has been
            // collected, only the action runs.
            if (_parentTabBar.TryGetTarget(out var parent))
            {
                parent.HideMoreOptions();
            }
            SelectItemAction?.Invoke();
        }

        /// <summary>
        /// Handles the close tapped.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        void Handle_Close_Tapped(object sender, System.EventArgs e)
        {
            // Closing only hides the popup; SelectItemAction is not invoked.
            if (_parentTabBar.TryGetTarget(out var parent))
            {
                parent.HideMoreOptions();
            }
        }

        /// <summary>
        /// Animates the children.
        /// </summary>
        public void AnimateChildren()
        {
            Animation animation = new Animation();
            var count = 1;
            foreach (var view in TemplateContainer.Children)
            {
                if (view is StackLayout childView)
                {
                    // Each row rises from a quarter of its height below its current offset, e.g.
                    // from 10 to 0 for a row 40 high.
                    double delta = childView.TranslationY + childView.Height / 4;
                    var renga = childView.TranslationY;

                    Animation opacity = new Animation((v) =>
                    {
                        childView.Opacity = v;
                    }, 0, 1);
                    Animation translate = new Animation((v) =>
                    {
                        childView.TranslationY = v;
                    }, delta, renga);

                    // With 3 children, rows start at 1/4.5, 2/4.5 and 3/4.5 of the 600 ms run,
                    // about 133, 267 and 400 ms.
                    var opacityCount = count / Convert.ToDouble(TemplateContainer.Children.Count * 1.5);
                    animation.Add(opacityCount, 1, translate);
                    animation.Add(opacityCount, 1, opacity);
                }
                count++;
            }

            animation.Commit(this, "MoreOption", 16, 600, Easing.CubicInOut);
        }
    }
}
