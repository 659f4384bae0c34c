using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls.Internal.FormInput
{
    /// <summary>
    /// The slot of one named view of a form input: the view, its last measured size and the states
    /// it shows in.
    /// </summary>
    internal sealed class FormInputView
    {
        private readonly LayoutTemplate _template;
        private global::Xamarin.Forms.View _view;

        internal FormInputView(string name, LayoutTemplate template)
        {
            Name = name;
            _template = template;
        }

        internal string Name { get; }

        internal global::Xamarin.Forms.View View
        {
            get => _view;
            set
            {
                if (_view != null)
                {
                    _view.MeasureInvalidated -= OnViewMeasureInvalidated;
                }

                _view = value;
                MustMeasure = true;
                if (_view != null)
                {
                    _view.MeasureInvalidated += OnViewMeasureInvalidated;
                }
            }
        }

        /// <summary>
        /// Set when the view's size may have changed, so the next measure pass measures it again
        /// even at the same width. A view that invalidates its own measure sets it too.
        /// </summary>
        internal bool MustMeasure { get; set; } = true;

        internal RowItemColumnVariableHorizontalAlignment HorizontalAlignment => _template.AlignmentOf(Name);

        /// <summary>
        /// Empty: the view shows in every state, and its own IsVisible is left alone.
        /// </summary>
        internal string[] VisibleInStates { get; set; } = new string[0];

        internal double MeasuredWidthConstraint { get; set; } = double.NaN;

        internal Size Size { get; set; }

        /// <summary>
        /// What the view takes up in its row: nothing while it is missing or hidden.
        /// </summary>
        internal Size VisibleSize => _view != null && _view.IsVisible ? Size : Size.Zero;

        private void OnViewMeasureInvalidated(object sender, EventArgs e)
        {
            MustMeasure = true;
        }
    }

    /// <summary>
    /// The views of a form input, each under the name its layout template uses. Views set here
    /// become children of the input.
    /// </summary>
    internal sealed class FormInputViewCollection
    {
        private readonly FormInputBase _owner;
        private readonly Dictionary<string, FormInputView> _views = new Dictionary<string, FormInputView>();

        internal FormInputViewCollection(FormInputBase owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// The slot is made on first use, so it can be asked about before its view exists.
        /// </summary>
        internal FormInputView GetView(string name)
        {
            if (!_views.TryGetValue(name, out var view))
            {
                view = new FormInputView(name, _owner.LayoutTemplate);
                _views[name] = view;
            }

            return view;
        }

        /// <summary>
        /// Puts the view in the slot, replacing any view there. With states given, the view shows
        /// only in those states.
        /// </summary>
        internal void SetView(string name, global::Xamarin.Forms.View view, params string[] visibleInStates)
        {
            var slot = GetView(name);
            if (slot.View != null)
            {
                _owner.Children.Remove(slot.View);
            }

            slot.View = view;
            slot.VisibleInStates = visibleInStates;
            _owner.Children.Add(view);
            _owner.PerformMeasure();
        }

        internal void ResetView(string name)
        {
            if (_views.TryGetValue(name, out var slot) && slot.View != null)
            {
                _owner.Children.Remove(slot.View);
                slot.View = null;
                _owner.PerformMeasure();
            }
        }

        /// <summary>
        /// Measures the named views at the width given. A view already measured at that width is
        /// measured again only when it is marked MustMeasure.
        /// </summary>
        internal void MeasureChildren(double widthConstraint, double heightConstraint, IEnumerable<string> names)
        {
            foreach (var name in names)
            {
                var slot = GetView(name);
                if (slot.View == null || (!slot.MustMeasure && slot.MeasuredWidthConstraint == widthConstraint))
                {
                    continue;
                }

                slot.Size = slot.View.Measure(widthConstraint, heightConstraint, MeasureFlags.IncludeMargins).Request;
                slot.MeasuredWidthConstraint = widthConstraint;
                slot.MustMeasure = false;
            }
        }

        internal Size SizeOf(string name)
        {
            return GetView(name).VisibleSize;
        }

        /// <summary>
        /// Lays the view out in the region; a missing or hidden view is left where it is.
        /// </summary>
        internal void LayoutView(string name, Rectangle region)
        {
            var view = GetView(name).View;
            if (view != null && view.IsVisible)
            {
                Layout.LayoutChildIntoBoundingRegion(view, region);
            }
        }

        /// <summary>
        /// Shows each view tied to states only in those states.
        /// </summary>
        internal void DisplayChildrenForState(string stateName)
        {
            foreach (var slot in _views.Values.Where(slot => slot.View != null && slot.VisibleInStates.Length > 0))
            {
                slot.View.IsVisible = slot.VisibleInStates.Contains(stateName);
            }
        }

        internal void Clear()
        {
            foreach (var name in _views.Keys.ToList())
            {
                ResetView(name);
            }

            _views.Clear();
        }
    }
}
