using Xamarin.Forms.Xaml;

// The library's XAML is compiled at build time, so a XAML fault fails the build.
[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
