using Xamarin.Forms.Xaml;

// The brand dictionaries are compiled by XamlC, so a bad key, type or value fails the build.
[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
