/*
 * Keeps a one-row grid with a star-sized column per step. Both properties share one callback, and
 * it rebuilds every bar from the current values whichever property changed.
 */
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls
{
    /// <summary>
    /// The progress through a flow of TotalSteps steps: one bar per step, the bars up to and
    /// including CurrentStep (counted from 1) filled.
    /// </summary>
    public class StepCounter : ContentView
    {
        private static readonly Color DoneColor = Color.FromHex("#212121");
        private static readonly Color ToDoColor = Color.FromHex("#E0E0E0");

        public static readonly BindableProperty CurrentStepProperty =
            BindableProperty.Create(nameof(CurrentStep), typeof(int), typeof(StepCounter), 0, propertyChanged: OnStepsChanged);

        public static readonly BindableProperty TotalStepsProperty =
            BindableProperty.Create(nameof(TotalSteps), typeof(int), typeof(StepCounter), 0, propertyChanged: OnStepsChanged);

        /// <summary>
        /// The height request sets how thick the bars are, and the column spacing sets the gap
        /// between them.
        /// </summary>
        private readonly Grid _bars = new Grid { ColumnSpacing = 4, HeightRequest = 4 };

        public StepCounter()
        {
            Content = _bars;
        }

        public int CurrentStep
        {
            get => (int)GetValue(CurrentStepProperty);
            set => SetValue(CurrentStepProperty, value);
        }

        public int TotalSteps
        {
            get => (int)GetValue(TotalStepsProperty);
            set => SetValue(TotalStepsProperty, value);
        }

        private static void OnStepsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var counter = (StepCounter)bindable;
            // Children and columns are both cleared, so a smaller TotalSteps leaves no extra bars
            // or empty columns behind.
            counter._bars.Children.Clear();
            counter._bars.ColumnDefinitions.Clear();
            // With TotalSteps 4 and CurrentStep 2, there are four equal columns: bars 1 and 2 are
            // done and bars 3 and 4 are still to do. A TotalSteps of zero or less leaves the grid
            // empty.
            for (var step = 1; step <= counter.TotalSteps; step++)
            {
                counter._bars.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                // Step numbers start at 1, so each bar goes into column step - 1 of row 0.
                counter._bars.Children.Add(new BoxView { Color = step <= counter.CurrentStep ? DoneColor : ToDoColor }, step - 1, 0);
            }
        }
    }
}
