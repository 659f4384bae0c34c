// Stand-in for Lottie.Forms' AnimationView: plays a Lottie animation file. The frames are drawn by
// the host; here the view keeps the animation's timing (read from the file when the app ships it)
// and raises OnFinishedAnimation when a play, with its repeats, has run to its end.
using System;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Lottie.Forms
{
    public enum RepeatMode
    {
        Restart,
        Reverse,
        Infinite
    }

    public class AnimationView : View
    {
        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(object), typeof(AnimationView), null, propertyChanged: OnAnimationChanged);

        public static readonly BindableProperty AutoPlayProperty =
            BindableProperty.Create(nameof(AutoPlay), typeof(bool), typeof(AnimationView), false, propertyChanged: OnAutoPlayChanged);

        /// <summary>
        /// A file name (an app asset) or a stream.
        /// </summary>
        public object Animation
        {
            get => GetValue(AnimationProperty);
            set => SetValue(AnimationProperty, value);
        }

        public bool AutoPlay
        {
            get => (bool)GetValue(AutoPlayProperty);
            set => SetValue(AutoPlayProperty, value);
        }

        public RepeatMode RepeatMode { get; set; }

        /// <summary>
        /// How many times a play repeats after its first run; -1 repeats for ever.
        /// </summary>
        public int RepeatCount { get; set; }

        /// <summary>
        /// One run of the animation in milliseconds; 0 when the file is not found.
        /// </summary>
        public long Duration { get; private set; }

        public event EventHandler OnFinishedAnimation;

        private int _play;

        private static void OnAnimationChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (AnimationView)bindable;
            view.Duration = ReadDuration(newValue as string);
            if (view.AutoPlay)
            {
                view.Play();
            }
        }

        private static void OnAutoPlayChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (AnimationView)bindable;
            if ((bool)newValue && view.Animation != null)
            {
                view.Play();
            }
        }

        /// <summary>
        /// A new play replaces the one running. The play starts after the code that started it has
        /// run on, and its end is reported on the main thread.
        /// </summary>
        private async void Play()
        {
            var play = ++_play;
            var runs = 0;
            await Task.Yield();
            do
            {
                await Task.Delay(TimeSpan.FromMilliseconds(Duration));
                runs++;
            }
            while (play == _play && Duration > 0 && (RepeatCount < 0 || runs <= RepeatCount));

            if (play == _play)
            {
                Device.BeginInvokeOnMainThread(() => OnFinishedAnimation?.Invoke(this, EventArgs.Empty));
            }
        }

        /// <summary>
        /// A Lottie file gives its frame rate (fr) and its first (ip) and last (op) frames.
        /// </summary>
        private static long ReadDuration(string fileName)
        {
            var path = fileName == null ? null : Path.Combine(AppContext.BaseDirectory, fileName);
            if (path == null || !File.Exists(path))
            {
                return 0;
            }

            using (var json = JsonDocument.Parse(File.ReadAllText(path)))
            {
                var root = json.RootElement;
                var frames = root.GetProperty("op").GetDouble() - root.GetProperty("ip").GetDouble();
                return (long)(frames / root.GetProperty("fr").GetDouble() * 1000);
            }
        }
    }
}
