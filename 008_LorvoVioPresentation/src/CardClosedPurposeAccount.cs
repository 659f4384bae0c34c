/*
 * Builds a goal card entirely in code: a frame holding a row of category icon and a details
 * column, with a progress bar beneath. Each bindable property's change callback pushes the new
 * value straight onto its private child control, so setting a property is the only way content
 * reaches the card. Subclasses extend it through the protected Details column and ProgressBar
 * rather than replacing the layout, and rely on the order in which the constructor fills Details.
 */
using Xamarin.Forms;

namespace LorvoVio.Presentation
{
    /// <summary>
    /// The card of a savings goal in the goals list: its category icon and name, its status icon
    /// and text, and a bar in the status colour. A closed goal shows only this; an open one adds
    /// its figures (CardPurposeAccount).
    /// </summary>
    public class CardClosedPurposeAccount : ContentView
    {
        /// <summary>
        /// The callback casts the bindable back to this card and copies the value onto the frame.
        /// It fires only when the value changes, so the frame keeps its own defaults until a style
        /// is set.
        /// </summary>
        public static readonly BindableProperty FrameStyleProperty = BindableProperty.Create(nameof(FrameStyle), typeof(Style), typeof(CardClosedPurposeAccount),
            propertyChanged: (b, o, n) => ((CardClosedPurposeAccount)b)._frame.Style = (Style)n);
        public static readonly BindableProperty PurposeTitleProperty = BindableProperty.Create(nameof(PurposeTitle), typeof(string), typeof(CardClosedPurposeAccount),
            propertyChanged: (b, o, n) => ((CardClosedPurposeAccount)b)._purposeTitle.Text = (string)n);
        public static readonly BindableProperty PurposeTitleStyleProperty = BindableProperty.Create(nameof(PurposeTitleStyle), typeof(Style), typeof(CardClosedPurposeAccount),
            propertyChanged: (b, o, n) => ((CardClosedPurposeAccount)b)._purposeTitle.Style = (Style)n);
        public static readonly BindableProperty IconPurposeImageProperty = BindableProperty.Create(nameof(IconPurposeImage), typeof(ImageSource), typeof(CardClosedPurposeAccount),
            propertyChanged: (b, o, n) => ((CardClosedPurposeAccount)b)._iconPurpose.Source = (ImageSource)n);
        public static readonly BindableProperty IconPurposeStatusImageProperty = BindableProperty.Create(nameof(IconPurposeStatusImage), typeof(ImageSource), typeof(CardClosedPurposeAccount),
            propertyChanged: (b, o, n) => ((CardClosedPurposeAccount)b)._iconStatus.Source = (ImageSource)n);
        public static readonly BindableProperty StatusTextProperty = BindableProperty.Create(nameof(StatusText), typeof(string), typeof(CardClosedPurposeAccount),
            propertyChanged: (b, o, n) => ((CardClosedPurposeAccount)b)._statusText.Text = (string)n);
        /// <summary>
        /// The default is Color.Default, and the callback only runs on a change, so the bar keeps
        /// its platform colour until some other colour is bound.
        /// </summary>
        public static readonly BindableProperty ProgressBarFillColorProperty = BindableProperty.Create(nameof(ProgressBarFillColor), typeof(Color), typeof(CardClosedPurposeAccount), Color.Default,
            propertyChanged: (b, o, n) => ((CardClosedPurposeAccount)b).ProgressBar.ProgressColor = (Color)n);

        /// <summary>
        /// Assigned in the constructor rather than inline because its content refers to Details and
        /// ProgressBar. FrameStyle's callback uses it, and that callback only runs once a value is
        /// set on a constructed card.
        /// </summary>
        private readonly Frame _frame;
        /// <summary>
        /// Fixed at 40 by 40 and pinned to the top of the row, so the icon stays level with the
        /// title when the details column grows taller, as it does in the open card.
        /// </summary>
        private readonly Image _iconPurpose = new Image { WidthRequest = 40, HeightRequest = 40, VerticalOptions = LayoutOptions.Start };
        private readonly Label _purposeTitle = new Label();
        private readonly Image _iconStatus = new Image { WidthRequest = 16, HeightRequest = 16 };
        /// <summary>
        /// Centred vertically so the status text lines up with the 16-pixel status icon placed
        /// before it in the same horizontal row.
        /// </summary>
        private readonly Label _statusText = new Label { VerticalTextAlignment = TextAlignment.Center };

        public Style FrameStyle { get => (Style)GetValue(FrameStyleProperty); set => SetValue(FrameStyleProperty, value); }

        public string PurposeTitle { get => (string)GetValue(PurposeTitleProperty); set => SetValue(PurposeTitleProperty, value); }

        public Style PurposeTitleStyle { get => (Style)GetValue(PurposeTitleStyleProperty); set => SetValue(PurposeTitleStyleProperty, value); }

        public ImageSource IconPurposeImage { get => (ImageSource)GetValue(IconPurposeImageProperty); set => SetValue(IconPurposeImageProperty, value); }

        public ImageSource IconPurposeStatusImage { get => (ImageSource)GetValue(IconPurposeStatusImageProperty); set => SetValue(IconPurposeStatusImageProperty, value); }

        public string StatusText { get => (string)GetValue(StatusTextProperty); set => SetValue(StatusTextProperty, value); }

        public Color ProgressBarFillColor { get => (Color)GetValue(ProgressBarFillColorProperty); set => SetValue(ProgressBarFillColorProperty, value); }

        /// <summary>
        /// The goal's text, beside the category icon; a subclass adds its lines here.
        /// </summary>
        protected StackLayout Details { get; } = new StackLayout { Spacing = 4, HorizontalOptions = LayoutOptions.FillAndExpand };

        /// <summary>
        /// Full for a closed goal; an open goal shows how far it has come.
        /// </summary>
        protected ProgressBar ProgressBar { get; } = new ProgressBar { Progress = 1 };

        /// <summary>
        /// Details ends up holding exactly two children: the title at index 0 and the status row at
        /// index 1. CardPurposeAccount inserts its lines at indices 1 to 4, which puts them between
        /// the title and the status row.
        /// </summary>
        public CardClosedPurposeAccount()
        {
            Details.Children.Add(_purposeTitle);
            Details.Children.Add(new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 4, Children = { _iconStatus, _statusText } });

            // The frame's content is a vertical stack with 12 units of spacing: the icon and
            // details row on top, and the progress bar under it, spanning the card's width.
            _frame = new Frame
            {
                HasShadow = false,
                Content = new StackLayout
                {
                    Spacing = 12,
                    Children =
                    {
                        new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 12, Children = { _iconPurpose, Details } },
                        ProgressBar
                    }
                }
            };
            // The frame is the card's only child, so FrameStyle styles the outermost element of
            // the card.
            Content = _frame;
        }
    }
}
