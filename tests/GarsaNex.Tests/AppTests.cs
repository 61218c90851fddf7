using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using AndroidDevice;
using GarsaNex.Droid;
using Xunit;

namespace GarsaNex.Tests
{
    /// <summary>
    /// Starts the app from MainActivity as the launcher does, on a stand-in device with a gallery
    /// folder of its own, and drives it by taps and typing.
    /// </summary>
    public class AppTests : IDisposable
    {
        /// <summary>
        /// Launch output stays here until the first Tap clears it; the start-up test reads it
        /// directly.
        /// </summary>
        readonly StringWriter printed = new StringWriter();
        /// <summary>
        /// Saved so Dispose can restore the real console.
        /// </summary>
        readonly TextWriter console = Console.Out;
        /// <summary>
        /// A folder per test instance; because GARSANEX_PICTURES is set, Launch creates no default
        /// folder and only this test's images are counted.
        /// </summary>
        readonly string pictures = Directory.CreateTempSubdirectory("garsanex").FullName;

        public AppTests()
        {
            // All three settings are set in every constructor because environment variables are
            // process-wide; otherwise a test that chose Android 9 or refused storage would change
            // the next one.
            Environment.SetEnvironmentVariable("GARSANEX_ANDROID_VERSION", "13");
            Environment.SetEnvironmentVariable("GARSANEX_GRANT_STORAGE", "yes");
            Environment.SetEnvironmentVariable("GARSANEX_PICTURES", pictures);
            Console.SetOut(printed);
            // Launch also resets the storage grant, so each test starts without permission.
            Phone.Launch(typeof(MainActivity).Assembly);
        }

        public void Dispose()
        {
            Console.SetOut(console);
            Directory.Delete(pictures, true);
        }

        /// <summary>Taps each button in turn and returns what was printed on the way.</summary>
        string Tap(params string[] buttons)
        {
            // Emptying the builder empties the writer, so the returned text covers only these
            // taps.
            printed.GetStringBuilder().Clear();
            foreach (var button in buttons)
            {
                Assert.True(Phone.Tap(button), $"no button {button} on\n{Phone.Screen()}");
            }
            return printed.ToString();
        }

        void TypeNameAndNumber()
        {
            // Entries are counted in screen order, so the name goes first only where the name
            // entry comes first; 2021's third kit shows the number first.
            Assert.True(Phone.Type(1, "EDMUNDO"));
            Assert.True(Phone.Type(2, "7"));
        }

        [Fact]
        public void StartShowsTheSeasonsAndTheInterstitial()
        {
            // Exact match: at this point printed holds only the launch, in which an interstitial
            // is loaded and then shown.
            Assert.Equal("ad: interstitial loaded (ca-app-pub-0000000000000000/0000000000)\nad: interstitial shown\n", printed.ToString());
            var screen = Phone.Screen();
            Assert.StartsWith("page MainPage background #FF000000", screen);
            Assert.Equal(new[] { "2024", "2023", "2022", "2021", "2020" }, Regex.Matches(screen, "button \"(\\d+)\"").Select(m => m.Groups[1].Value));
            Assert.Contains("MTAdView", screen);
        }

        [Fact]
        public void SeasonButtonOpensThatSeasonsMenu()
        {
            Assert.Contains("ad: interstitial shown", Tap("2021"));
            var screen = Phone.Screen();
            Assert.StartsWith("page Menu", screen);
            Assert.Contains("button \"Terceira Camisa\" #FFFFFFFF on #FF000000, border #FFFFFFFF", screen);
        }

        [Fact]
        public void ThirdKitOf2024IsOnlyAnnounced()
        {
            Assert.Contains("alert \"Em breve ...\"", Tap("2024", "Terceira Camisa"));
            Assert.StartsWith("page Menu", Phone.Screen());
        }

        [Fact]
        public void EachKitButtonOpensItsShirt()
        {
            Tap("2023", "Preta");
            // Editor backgrounds here are image files named for the kit, which Screen prints
            // instead of a colour.
            Assert.StartsWith("page Camisa background preta", Phone.Screen());
            Tap("Voltar", "Branca");
            Assert.StartsWith("page Camisa background branca", Phone.Screen());
            Tap("Voltar", "Terceira Camisa");
            Assert.Contains("entry 1 \"DIGITE SEU NOME AQUI\" #FFBF9856", Phone.Screen());
        }

        [Fact]
        public void EditorShowsTheSeasonsStackInTheKitsColours()
        {
            Tap("2024", "Branca");
            // Pins the full screen: entry order, the ad view, both buttons and every colour.
            Assert.Equal(
                "page Camisa background #FFFFFFFF\n" +
                "  entry 1 \"DIGITE SEU NOME AQUI\" #FFF21400\n" +
                "  entry 2 \"10\" #FF000000\n" +
                "  MTAdView\n" +
                "  button \"Salvar\" #FF000000 on #FF90EE90, border #FF000000\n" +
                "  button \"Voltar\" #FFFFFFFF on #FFC8102E, border #FF000000\n",
                Phone.Screen());
        }

        [Fact]
        public void ThirdKitOf2021HasWhiteLetteringWithTheNumberAboveTheName()
        {
            Tap("2021", "Terceira Camisa");
            Assert.Contains("entry 1 \"10\" #FFFFFFFF\n  entry 2 \"DIGITE SEU NOME AQUI\" #FFFFFFFF", Phone.Screen());
        }

        [Fact]
        public void EditorAsksForStorageOnlyWhileAccessIsMissing()
        {
            // The first editor asks because Launch left storage ungranted; the grant is then kept,
            // so the second editor does not ask.
            Assert.Contains("permission request: android.permission.WRITE_EXTERNAL_STORAGE: granted", Tap("2022", "Preta"));
            Assert.DoesNotContain("permission request", Tap("Voltar", "Preta"));
        }

        [Fact]
        public void VoltarGoesBackToTheSeasonsMenuAndThenToTheStart()
        {
            Tap("2020", "Branca", "Voltar");
            Assert.Contains("button \"Terceira Camisa\" #FFFFFFFF on #FF000000, border #FFFFFFFF", Phone.Screen());
            Tap("Voltar");
            Assert.StartsWith("page MainPage", Phone.Screen());
        }

        [Fact]
        public void SaveBelowAndroid10StoresEachImageUnderANameOfItsOwn()
        {
            // Set before the first tap, so the app takes the save path for versions below 10.
            Environment.SetEnvironmentVariable("GARSANEX_ANDROID_VERSION", "9");
            Tap("2023", "Branca");
            Tap("Salvar", "Voltar", "Preta");
            TypeNameAndNumber();
            var happened = Tap("Salvar");

            // images[1] is taken to be the second save, the one with the typed name, so file names
            // must sort in save order.
            var images = Directory.GetFiles(pictures).OrderBy(name => name).ToArray();
            Assert.Equal(2, images.Length);
            Assert.All(images, name => Assert.Matches("vascao_wpp\\d{17}\\.jpg$", name));
            var image = images[1];
            var saved = File.ReadAllText(image);
            Assert.Contains("label \"EDMUNDO\"", saved);
            Assert.Contains("label \"7\"", saved);
            // Screen lists only visible elements, so the absence of any button line means the
            // buttons were hidden during the capture.
            Assert.DoesNotContain("button", saved);
            Assert.Contains($"media scanner: {image}", happened);
            Assert.Contains("alert \"CR Vasco da Gama Wallpaper\"", happened);
            // The interstitial comes after the save alert, as the last output.
            Assert.EndsWith("ad: interstitial shown", happened.TrimEnd());
            Assert.Contains("button \"Compartilhar\"", Phone.Screen());
        }

        [Fact]
        public void SaveOnAndroid10AndUpGoesThroughTheScreenshotPlugin()
        {
            // Android 13 is left from the constructor, so this save goes through the screenshot
            // plugin and must leave exactly one file.
            Tap("2022", "Branca");
            TypeNameAndNumber();
            var happened = Tap("Salvar");

            var image = Assert.Single(Directory.GetFiles(pictures));
            Assert.Contains("label \"EDMUNDO\"", File.ReadAllText(image));
            Assert.DoesNotContain("button", File.ReadAllText(image));
            Assert.Contains($"media scanner: {image}", happened);
            Assert.Contains("alert \"CR Vasco da Gama Wallpaper\"", happened);
        }

        [Fact]
        public void ShareSendsTheImageAndPutsTheEditorBack()
        {
            Tap("2024", "Preta");
            TypeNameAndNumber();
            Tap("Salvar");
            var happened = Tap("Compartilhar");

            var shared = Regex.Match(happened, "share sheet: (.+) \\(image/jpeg\\)");
            Assert.True(shared.Success, happened);
            Assert.Contains("label \"EDMUNDO\"", happened);
            // The shared file must be gone once the share is done.
            Assert.False(File.Exists(shared.Groups[1].Value));
            Assert.Contains("ad: interstitial shown", happened);
            var screen = Phone.Screen();
            Assert.Contains("entry 1 \"DIGITE SEU NOME AQUI\"", screen);
            Assert.Contains("button \"Salvar\"", screen);
            Assert.DoesNotContain("Compartilhar", screen);
        }

        [Fact]
        public void SaveWithStorageRefusedDoesNothing()
        {
            Environment.SetEnvironmentVariable("GARSANEX_GRANT_STORAGE", "no");
            Tap("2023", "Branca");
            var happened = Tap("Salvar");

            Assert.Contains("permission request: android.permission.WRITE_EXTERNAL_STORAGE: denied", happened);
            Assert.DoesNotContain("alert", happened);
            Assert.Empty(Directory.GetFiles(pictures));
            Assert.Contains("button \"Salvar\"", Phone.Screen());
        }

        [Fact]
        public void SaveThatFailsShowsTheErrorAndReturnsToMenu()
        {
            Environment.SetEnvironmentVariable("GARSANEX_ANDROID_VERSION", "9");
            // This folder is never created, so the write below Android 10 fails.
            Environment.SetEnvironmentVariable("GARSANEX_PICTURES", Path.Combine(pictures, "missing"));
            Tap("2021", "Preta");
            var happened = Tap("Salvar");

            // The failure shows an alert titled Erro and ends on the season menu.
            Assert.Contains("alert \"Erro\"", happened);
            Assert.StartsWith("page Menu", Phone.Screen());
        }
    }
}
