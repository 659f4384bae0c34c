// Stand-in for AndroidX.AppCompat.App (Xamarin.AndroidX.AppCompat): the activity base with the
// support toolbar, the base of Forms' app-compat activity.
namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : Android.App.Activity
    {
    }
}
