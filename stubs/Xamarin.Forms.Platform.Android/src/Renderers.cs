// Stand-in for the renderer bases of Xamarin.Forms.Platform.Android: a renderer pairs a Forms
// element with the native view that shows it. The platform (Platform.cs) creates the app's
// exported renderers for the views it shows; SetElement attaches one to its element, and the
// native view then takes the element's size, in pixels. Nothing draws.
using System;
using Android.Content;
using Android.Widget;
using AView = Android.Views.View;
using AButton = Android.Widget.Button;

namespace Xamarin.Forms.Platform.Android
{
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }

        public TElement NewElement { get; }
    }

    public interface IVisualElementRenderer : IRegisterable
    {
        void SetElement(VisualElement element);
    }

    public abstract class VisualElementRenderer<TElement> : global::Android.Views.ViewGroup, IVisualElementRenderer where TElement : VisualElement
    {
        protected VisualElementRenderer(Context context) : base(context)
        {
        }

        public TElement Element { get; private set; }

        public void SetElement(VisualElement element)
        {
            var oldElement = Element;
            Element = (TElement)element;
            element.SizeChanged += (sender, e) => UpdateLayout();
            UpdateLayout();
            OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, Element));
        }

        /// <summary>As the platform's tracker does: the native view takes the element's size.</summary>
        private void UpdateLayout()
        {
            var density = Device.Info.ScalingFactor;
            Layout(0, 0, (int)(Math.Max(0, Element.Width) * density), (int)(Math.Max(0, Element.Height) * density));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
        }
    }

    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView>
        where TView : View
        where TNativeView : AView
    {
        protected ViewRenderer(Context context) : base(context)
        {
        }

        public TNativeView Control { get; private set; }

        protected void SetNativeControl(TNativeView control)
        {
            Control = control;
            AddView(control);
        }
    }

    public abstract class EntryRendererBase<TControl> : ViewRenderer<Entry, TControl> where TControl : EditText
    {
        protected EntryRendererBase(Context context) : base(context)
        {
        }

        protected abstract TControl CreateNativeControl();

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
            {
                if (Control == null)
                {
                    SetNativeControl(CreateNativeControl());
                }
                // Text is copied only when an element is set; later changes to Entry.Text never
                // reach the native view in this stub, whereas Xamarin.Forms' EntryRenderer updates
                // it on each property change.
                Control.Text = e.NewElement.Text;
            }
        }
    }

    public class EntryRenderer : EntryRendererBase<FormsEditText>
    {
        public EntryRenderer(Context context) : base(context)
        {
        }

        protected override FormsEditText CreateNativeControl() => new FormsEditText(Context);
    }

    public class ButtonRenderer : ViewRenderer<Button, AButton>
    {
        public ButtonRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
            {
                if (Control == null)
                {
                    SetNativeControl(new AButton(Context));
                }
                Control.Text = e.NewElement.Text;
            }
        }
    }

    public class SearchBarRenderer : ViewRenderer<SearchBar, SearchView>
    {
        public SearchBarRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<SearchBar> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null && Control == null)
            {
                // This stub passes no text, placeholder or query to the SearchView and handles no
                // searches, unlike Xamarin.Forms' SearchBarRenderer.
                SetNativeControl(new SearchView(Context));
            }
        }
    }

    public class FormsEditTextBase : EditText
    {
        public FormsEditTextBase(Context context) : base(context)
        {
        }
    }

    public class FormsEditText : FormsEditTextBase
    {
        public FormsEditText(Context context) : base(context)
        {
        }
    }
}
