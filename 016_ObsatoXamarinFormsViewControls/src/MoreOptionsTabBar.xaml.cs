/*
 * Implements a content view with a header and stacked rows. The rows start invisible and are
 * brought in by a staggered slide-and-fade animation. The constructor wires stack size changes to
 * recompute YConstraint and then hides the rows, so AnimateChildren is meant to run afterwards.
 * Header changes reach the header element through a property-changed callback. Handle_Tapped only
 * forwards taps to SelectItemAction.
 */
using System;
using System.Collections.Generic;
using Obsato.DotNetStandard.DataTypes;
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls
{
    public partial class MoreOptionsTabBar : ContentView
    {
        /// <summary>
        /// Gets or sets the select item action.
        /// </summary>
        /// <value>The select item action.</value>
        public Action SelectItemAction { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MoreOptionsTabBar"/> class.
        /// </summary>
        public MoreOptionsTabBar()
        {
            this.InitializeComponent();
            // Until the stack first reports a size, YConstraint stays null.
            stack.SizeChanged += Stack_LayoutChanged;
            // Rows are set to opacity 0 here so they stay hidden until AnimateChildren fades them
            // in.
            DisableChildren();
        }

        void Stack_LayoutChanged(object sender, EventArgs e)
        {
            if (sender is StackLayout parentstack)
            {
                // The constraint captures the stack, so each evaluation reads its current height
                // and leaves its bottom 10 units above the parent's bottom: a parent 800 high with
                // a stack 300 high gives 800 - 300 - 10 = 490.
                YConstraint = Constraint.RelativeToParent((parent) =>
                {
                    var parentHeight = parent.Height;
                    return parentHeight - parentstack.Height - 10;
                });
            }
        }

        public static readonly BindableProperty ItemsProperty =
          BindableProperty.Create(nameof(Items), typeof(List<TabBarItem>), typeof(MoreOptionsTabBar), null, BindingMode.Default, null);

        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        /// <value>The items.</value>
        public List<TabBarItem> Items
        {
            get { return (List<TabBarItem>)GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }

        public static readonly BindableProperty HeaderProperty =
          BindableProperty.Create(nameof(Header), typeof(string), typeof(MoreOptionsTabBar), null, BindingMode.Default, null, OnHeaderChanged, null, null, null);
        /// <summary>
        /// Gets or sets the header.
        /// </summary>
        /// <value>The header.</value>
        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public static readonly BindableProperty YConstraintProperty =
          BindableProperty.Create(nameof(YConstraint), typeof(Constraint), typeof(MoreOptionsTabBar), null, BindingMode.OneWay, null, null, null, null, null);
        /// <summary>
        /// Gets or sets the y constraint.
        /// </summary>
        /// <value>The y constraint.</value>
        public Constraint YConstraint
        {
            set { SetValue(YConstraintProperty, value); }
            get { return (Constraint)GetValue(YConstraintProperty); }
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
        /// Handles the tapped.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        void Handle_Tapped(object sender, System.EventArgs e)
        {
            SelectItemAction?.Invoke();
        }

        /// <summary>
        /// Animates the children.
        /// </summary>
        public void AnimateChildren()
        {
            Animation animation = new Animation();
            // count rises for every child, StackLayout or not, so a row's start time depends on
            // its position among all children.
            var count = 1;
            foreach (var view in TemplateContainer.Children)
            {
                if (view is StackLayout childView)
                {
                    // Each row slides up from a quarter of its height below its current offset
                    // back to that offset: a row 40 high at TranslationY 0 moves from 10 to 0.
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

                    // Start times are fractions of the whole run. With 4 children the first row
                    // starts at 1/6 and the fourth at 4/6 of 600 ms, about 100 ms and 400 ms, and
                    // each runs to the end.
                    var opacityCount = count / Convert.ToDouble(TemplateContainer.Children.Count * 1.5);
                    animation.Add(opacityCount, 1, translate);
                    animation.Add(opacityCount, 1, opacity);
                }
                count++;
            }

            // The combined animation updates every 16 ms over 600 ms under the name "MoreOption"
            // on this view.
            animation.Commit(this, "MoreOption", 16, 600, Easing.CubicInOut);
        }

        /// <summary>
        /// Raises the header property changed event.
        /// </summary>
        /// <param name="bindable">Bindable.</param>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        static void OnHeaderChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // The callback is static, so it checks the type before touching header; a null Header
            // sets the text to null.
            if (bindable is MoreOptionsTabBar control)
            {
                control.header.Text = newValue?.ToString();
            }
        }
    }
}
