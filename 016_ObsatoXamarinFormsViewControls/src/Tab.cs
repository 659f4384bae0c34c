using System.Windows.Input;
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls
{
    /// <summary>
    /// Tab is the item unit of the <see cref="Tabs"/>.
    /// It holds the Title and the Content.
    /// It's high priority is to contain the Content it self.
    /// It also allows the title to be set from outside.
    /// </summary>
    public class Tab : BindableObject
    {
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(Tab), default(string), BindingMode.OneWay);
        /// <summary>
        /// Title is one-way by default; it is only a label and does not hold the content.
        /// </summary>
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// Gets or sets the content.
        /// </summary>
        /// <value>The content.</value>
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(global::Xamarin.Forms.View), typeof(Tab), default(global::Xamarin.Forms.View), BindingMode.Default);
        /// <summary>
        /// The global:: qualifier is needed because inside this namespace "Xamarin.Forms.View"
        /// would resolve to Obsato.Xamarin.Forms.View.
        /// </summary>
        public global::Xamarin.Forms.View Content
        {
            get => (global::Xamarin.Forms.View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public static readonly BindableProperty OnFirstTimeVisibleCommandProperty = BindableProperty.Create(nameof(OnFirstTimeVisibleCommand), typeof(ICommand), typeof(Tab), default(ICommand), BindingMode.OneWay);
        /// <summary>
        /// Gets or sets the on appear command.
        /// </summary>
        /// <value>The on appear command.</value>
        public ICommand OnFirstTimeVisibleCommand
        {
            // Nothing in this class runs the command; whoever shows the tab decides when it runs.
            get => (ICommand)GetValue(OnFirstTimeVisibleCommandProperty);
            set => SetValue(OnFirstTimeVisibleCommandProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="T:OnFirstTimeVisibleExecuted"/> is first time visible.
        /// </summary>
        /// <value><c>true</c> if first time visible; otherwise, <c>false</c>.</value>
        public bool OnFirstTimeVisibleExecuted { get; set; }
    }
}
