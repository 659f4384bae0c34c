/*
 * Shows one view built from ContentDataTemplate, with Content as that view's binding context. The
 * control sizes itself around the view plus Padding and the view's Margin. A change to either
 * property rebuilds the child from scratch, and nothing is shown until both properties are set.
 * The measured size is cached after the first measure and reused until the child is rebuilt.
 */
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls
{
    public class DataTemplateContentView : Layout<global::Xamarin.Forms.View>
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(object), typeof(DataTemplateContentView), null, BindingMode.Default, propertyChanged: OnContentChanged);

        public object Content
        {
            get => GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        private static void OnContentChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is DataTemplateContentView control)
            {
                control.ProcessContentChanged();
            }
        }

        public static readonly BindableProperty ContentDataTemplateProperty = BindableProperty.Create(nameof(ContentDataTemplate), typeof(DataTemplate), typeof(DataTemplateContentView), null, BindingMode.Default, propertyChanged: OnContentDataTemplateChanged);

        public DataTemplate ContentDataTemplate
        {
            get => (DataTemplate)GetValue(ContentDataTemplateProperty);
            set => SetValue(ContentDataTemplateProperty, value);
        }

        private static void OnContentDataTemplateChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is DataTemplateContentView control)
            {
                control.ProcessContentDataTemplateChanged();
            }
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            if (_currentChild == null)
            {
                // With no child, the view asks for no space.
                return new SizeRequest(new Size(0, 0));
            }

            // Once this cache is set, the same size comes back for any width and height
            // constraints until ShowContent clears it.
            if (!_contentSizeRequest.HasValue)
            {
                // Example: Padding 10 and child Margin 5 on each side give paddingX 30. A 300-wide
                // constraint then measures the child at 270, and a 200-wide answer becomes 230.
                var paddingX = Padding.HorizontalThickness + _currentChild.Margin.HorizontalThickness;
                var paddingY = Padding.VerticalThickness + _currentChild.Margin.VerticalThickness;
                var measurement = _currentChild.Measure(widthConstraint - paddingX, heightConstraint - paddingY);
                _contentSizeRequest = new SizeRequest(new Size(measurement.Request.Width + paddingX, measurement.Request.Height + paddingY));
            }
        
            return _contentSizeRequest.Value;
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            if (_currentChild != null)
            {
                // Only Padding is subtracted here. The bounding region is the padded area, and
                // Margin is not taken off as it is in OnMeasure.
                LayoutChildIntoBoundingRegion(_currentChild, new Rectangle(x + Padding.Left, y + Padding.Top, width - Padding.HorizontalThickness, height - Padding.VerticalThickness));
            }
        }

        private SizeRequest? _contentSizeRequest;

        private global::Xamarin.Forms.View _currentChild;

        private void ProcessContentChanged()
        {
            ShowContent();
        }
        
        private void ProcessContentDataTemplateChanged()
        {
            ShowContent();
        }

        private void ShowContent()
        {
            // The old child is dropped first, so setting either property to null leaves the view
            // empty.
            if (_currentChild != null)
            {
                Children.Clear();
                _currentChild = null;
            }

            if (Content != null && ContentDataTemplate != null)
            {
                // A fresh view is created on every change, even when only the Content object
                // changed.
                _currentChild = ContentDataTemplate.CreateContent() as global::Xamarin.Forms.View;
                _currentChild.BindingContext = Content;
                // Clearing the cache makes the next OnMeasure measure the new child.
                _contentSizeRequest = null;
                Children.Add(_currentChild);
            }
        }
    }
}
