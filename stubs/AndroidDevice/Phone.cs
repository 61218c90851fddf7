// Stand-in for the Android device itself: its settings, read from the environment, and its
// screen as text, one line for each visible element, with taps and typing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Xamarin.Forms;

namespace AndroidDevice
{
    public static class Phone
    {
        /// <summary>GARSANEX_ANDROID_VERSION, the Android release (13 when unset).</summary>
        public static string AndroidVersion => Setting("GARSANEX_ANDROID_VERSION", "13");

        /// <summary>GARSANEX_GRANT_STORAGE: "no" makes the user refuse storage access.</summary>
        public static bool UserGrantsStorage => Setting("GARSANEX_GRANT_STORAGE", "yes") != "no";

        /// <summary>GARSANEX_PICTURES, the gallery folder (a GarsaNex/Pictures folder in the temporary folder when unset).</summary>
        public static string PicturesFolder => Setting("GARSANEX_PICTURES", Path.Combine(Path.GetTempPath(), "GarsaNex", "Pictures"));

        internal static bool StorageGranted;

        static string Setting(string name, string unset) => Environment.GetEnvironmentVariable(name) ?? unset;

        /// <summary>
        /// Starts the app as Android does: creates the activity marked MainLauncher and calls
        /// its OnCreate. Every start is a fresh install, with no permission granted yet.
        /// </summary>
        public static Activity Launch(Assembly app)
        {
            if (Setting("GARSANEX_PICTURES", null) == null)
            {
                Directory.CreateDirectory(PicturesFolder);
            }
            StorageGranted = false;
            var type = app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var activity = (Activity)Activator.CreateInstance(type);
            activity.PerformCreate(null);
            return activity;
        }

        public static string Screen()
        {
            var screen = new StringBuilder();
            var entries = 0;
            foreach (var element in Visible(Application.Current.MainPage))
            {
                switch (element)
                {
                    case Page page:
                        var image = (page.BackgroundImageSource as FileImageSource)?.File;
                        screen.AppendLine($"page {page.GetType().Name} background {(image ?? page.BackgroundColor.ToHex())}");
                        break;
                    case Label label:
                        screen.AppendLine($"  label \"{label.Text}\" {label.TextColor.ToHex()}");
                        break;
                    case Entry entry:
                        screen.AppendLine($"  entry {++entries} \"{entry.Text}\" {entry.TextColor.ToHex()}");
                        break;
                    case Button button:
                        screen.AppendLine($"  button \"{button.Text}\" {button.TextColor.ToHex()} on {button.BackgroundColor.ToHex()}, border {button.BorderColor.ToHex()}");
                        break;
                    case Image picture:
                        screen.AppendLine($"  image {(picture.Source as FileImageSource)?.File}");
                        break;
                    case Layout _:
                        break;
                    default:
                        screen.AppendLine($"  {element.GetType().Name}");
                        break;
                }
            }
            return screen.ToString();
        }

        /// <summary>Clicks the visible button with this text; false when there is none.</summary>
        public static bool Tap(string text)
        {
            var button = Visible(Application.Current.MainPage).OfType<Button>().FirstOrDefault(b => b.Text == text);
            button?.SendClicked();
            return button != null;
        }

        /// <summary>Sets the text of the n-th visible entry, counted from 1; false when there is none.</summary>
        public static bool Type(int n, string text)
        {
            var entry = Visible(Application.Current.MainPage).OfType<Entry>().ElementAtOrDefault(n - 1);
            if (entry != null)
            {
                entry.Text = text;
            }
            return entry != null;
        }

        static IEnumerable<Element> Visible(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
            {
                yield break;
            }
            yield return element;
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                foreach (var descendant in Visible(child))
                {
                    yield return descendant;
                }
            }
        }
    }
}
