/*
 * Builds a page for customizing a shirt entirely in code, with no XAML. Six season stacks each
 * hold a name entry, a name label, a number label and a number entry. Every control gets its font
 * from an application resource key and the same red text color. An ad view and three action
 * buttons sit under the season stacks, and everything is wrapped in a ScrollView. Each time the
 * page appears on Android, it checks storage access and requests it if the check fails.
 */
using MarcTron.Plugin.Controls;
using Xamarin.Forms;

namespace GarsaNex
{
    public partial class Camisa : ContentPage
    {
        /// <summary>
        /// Shared by every name and number control, so changing it recolors all seasons at once.
        /// </summary>
        private static readonly Color ShirtTextColor = Color.FromRgb(218, 2, 14);

        /// <summary>
        /// Each season stack owns the four controls listed after it. They are kept as fields so
        /// other members of this partial class can reach them after construction.
        /// </summary>
        private StackLayout Stack2024;
        private Entry Entry_name5;
        private Label Label_name5;
        private Label Label_nro5;
        private Entry Entry_nro5;
        private StackLayout Stack2023;
        private Entry Entry_name;
        private Label Label_name;
        private Label Label_nro;
        private Entry Entry_nro;
        private StackLayout Stack2023b;
        private Entry Entry_name1;
        private Label Label_name1;
        private Label Label_nro1;
        private Entry Entry_nro1;
        private StackLayout Stack2022;
        private Label Label_nro2;
        private Entry Entry_nro2;
        private Entry Entry_name2;
        private Label Label_name2;
        private StackLayout Stack2021;
        private Label Label_nro4;
        private Entry Entry_nro4;
        private Entry Entry_name4;
        private Label Label_name4;
        private StackLayout Stack2020;
        private Label Label_nro3;
        private Entry Entry_nro3;
        private Entry Entry_name3;
        private Label Label_name3;
        private MTAdView admob;
        private Button Btn_Share;
        private Button Btn_Save;
        private Button Btn_Voltar;

        /// <summary>
        /// Every control field stays null until InitializeComponent runs here.
        /// </summary>
        public Camisa()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Controls are created before their stack, because CreateSeasonStack adds children in
        /// argument order. The 2024 and 2023 stacks therefore put the name above the number, while
        /// the 2022, 2021 and 2020 stacks put the number first. All six stacks and the share button
        /// start hidden, so the page shows only buttons and the ad until something sets one
        /// visible.
        /// </summary>
        private void InitializeComponent()
        {
            Entry_name5 = CreateNameEntry("Vasco2024", 25);
            Label_name5 = CreateNameLabel("Vasco2024", 30);
            Label_nro5 = CreateNumberLabel("Vasco2024", 300);
            Entry_nro5 = CreateNumberEntry("Vasco2024", 300);
            Stack2024 = CreateSeasonStack(Entry_name5, Label_name5, Label_nro5, Entry_nro5);

            Entry_name = CreateNameEntry("Vasco2023", 30);
            Label_name = CreateNameLabel("Vasco2023", 40);
            Label_nro = CreateNumberLabel("Vasco2023", 350);
            Entry_nro = CreateNumberEntry("Vasco2023", 350);
            Stack2023 = CreateSeasonStack(Entry_name, Label_name, Label_nro, Entry_nro);

            Entry_name1 = CreateNameEntry("Vasco2023T", 30);
            Label_name1 = CreateNameLabel("Vasco2023T", 40);
            Label_nro1 = CreateNumberLabel("Vasco2023T", 350);
            Entry_nro1 = CreateNumberEntry("Vasco2023T", 350);
            Stack2023b = CreateSeasonStack(Entry_name1, Label_name1, Label_nro1, Entry_nro1);

            Label_nro2 = CreateNumberLabel("Vasco2022", 350);
            Entry_nro2 = CreateNumberEntry("Vasco2022", 350);
            Entry_name2 = CreateNameEntry("Vasco2022", 40);
            Label_name2 = CreateNameLabel("Vasco2022", 50);
            Stack2022 = CreateSeasonStack(Label_nro2, Entry_nro2, Entry_name2, Label_name2);

            Label_nro4 = CreateNumberLabel("Vasco2022", 350);
            Entry_nro4 = CreateNumberEntry("Vasco2022", 350);
            Entry_name4 = CreateNameEntry("Vasco2022", 40);
            Label_name4 = CreateNameLabel("Vasco2022", 50);
            Stack2021 = CreateSeasonStack(Label_nro4, Entry_nro4, Entry_name4, Label_name4);

            Label_nro3 = CreateNumberLabel("Vasco2020", 350);
            Entry_nro3 = CreateNumberEntry("Vasco2020", 350);
            Entry_name3 = CreateNameEntry("Vasco2020", 30);
            Label_name3 = CreateNameLabel("Vasco2020", 40);
            Stack2020 = CreateSeasonStack(Label_nro3, Entry_nro3, Entry_name3, Label_name3);

            admob = new MTAdView
            {
                AdsId = "YOUR_ADMOB_AD_UNIT_ID"
            };

            Btn_Share = CreateActionButton("Compartilhar", Color.LightBlue, Color.Black, 20);
            Btn_Share.IsVisible = false;
            Btn_Share.Clicked += Btn_Share_Clicked;

            Btn_Save = CreateActionButton("Salvar", Color.LightGreen, Color.Black, 20);
            Btn_Save.Clicked += Btn_Save_Clicked;

            Btn_Voltar = CreateActionButton("Voltar", Color.FromRgb(200, 16, 46), Color.White, 18);
            Btn_Voltar.Clicked += Btn_Voltar_Clicked;

            var buttonStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                Children = { admob, Btn_Share, Btn_Save, Btn_Voltar }
            };

            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Children = { Stack2024, Stack2023, Stack2023b, Stack2022, Stack2021, Stack2020, buttonStack }
                }
            };
        }

        /// <summary>
        /// The indexer throws if the key is absent, and the cast throws if the value is not a
        /// string. Application.Current must exist with its resources loaded before the page is
        /// built.
        /// </summary>
        private static string GetFontFamily(string resourceKey)
        {
            return (string)Application.Current.Resources[resourceKey];
        }

        /// <summary>
        /// Takes any number of views, and the stack is created with IsVisible set to false.
        /// </summary>
        private static StackLayout CreateSeasonStack(params View[] children)
        {
            var stack = new StackLayout
            {
                IsVisible = false,
                VerticalOptions = LayoutOptions.EndAndExpand
            };
            foreach (var child in children)
            {
                stack.Children.Add(child);
            }
            return stack;
        }

        /// <summary>
        /// The prompt is real Text rather than a Placeholder, so the user must erase it before
        /// typing.
        /// </summary>
        private static Entry CreateNameEntry(string fontKey, double fontSize)
        {
            return new Entry
            {
                Text = "DIGITE SEU NOME AQUI",
                FontFamily = GetFontFamily(fontKey),
                FontSize = fontSize,
                Margin = new Thickness(20),
                TextColor = ShirtTextColor,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
        }

        /// <summary>
        /// Starts hidden and centered, carrying sample text.
        /// </summary>
        private static Label CreateNameLabel(string fontKey, double fontSize)
        {
            return new Label
            {
                Text = "Eusébio",
                FontFamily = GetFontFamily(fontKey),
                FontSize = fontSize,
                Margin = new Thickness(20),
                TextColor = ShirtTextColor,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                IsVisible = false,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
        }

        /// <summary>
        /// Starts hidden with the sample number 23.
        /// </summary>
        private static Label CreateNumberLabel(string fontKey, double fontSize)
        {
            return new Label
            {
                Text = "23",
                FontFamily = GetFontFamily(fontKey),
                FontSize = fontSize,
                IsVisible = false,
                TextColor = ShirtTextColor,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
        }

        /// <summary>
        /// Visible from the start, with numeric keyboard input and a default of 10.
        /// </summary>
        private static Entry CreateNumberEntry(string fontKey, double fontSize)
        {
            return new Entry
            {
                Text = "10",
                Keyboard = Keyboard.Numeric,
                FontFamily = GetFontFamily(fontKey),
                FontSize = fontSize,
                TextColor = ShirtTextColor,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
        }

        /// <summary>
        /// Every action button shares a 2-unit black border and a 1-unit margin.
        /// </summary>
        private static Button CreateActionButton(string text, Color backgroundColor, Color textColor, double fontSize)
        {
            return new Button
            {
                Text = text,
                BackgroundColor = backgroundColor,
                TextColor = textColor,
                BorderColor = Color.Black,
                BorderWidth = 2,
                FontSize = fontSize,
                Margin = new Thickness(1)
            };
        }

        /// <summary>
        /// Runs on every appearance, so the check repeats each time the page returns. Other
        /// platforms skip it.
        /// </summary>
        protected override void OnAppearing()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                if (DependencyService.Get<IPermissionService>().CheckStorageAccess())
                {

                }
                else
                {
                    // Reached only when CheckStorageAccess returns false.
                    DependencyService.Get<IPermissionService>().RequestStorageAccess();
                }
            }
        }
    }
}
