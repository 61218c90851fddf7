/*
 * Builds a page where the user types a name and a number over a shirt layout chosen by season and
 * model, then saves or shares a screenshot of it. The constructor stores the two choices, and
 * MontaTela shows one layout stack and colours its controls. Before any capture, PreparaPrint
 * copies the active Entry texts into matching Labels and hides the entries, buttons and ad view so
 * only the shirt shows. ResetaTela later restores the entries and buttons with default text.
 * Saving leaves the page in its captured state with Share and Voltar shown, sharing ends with
 * ResetaTela, and both handlers fall back to the menu for the same season when they catch an
 * error.
 */
using System;
using System.IO;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Plugin.Screenshot;
using MarcTron.Plugin;

namespace GarsaNex
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Camisa : ContentPage
    {
        /// <summary>
        /// Set once in the constructor and read by MontaTela, PreparaPrint, ResetaTela and when
        /// building Menu. Together they pick the stack and the suffixed Entry/Label set in use:
        /// 2024 uses suffix 5, 2023 models 1 and 2 no suffix, 2023 model 3 suffix 1, 2022 suffix 2,
        /// 2021 suffix 4, 2020 suffix 3.
        /// </summary>
        private int ano, tipo;

        /// <summary>
        /// InitializeComponent has to run first because it creates the named controls that
        /// MontaTela styles, and both fields must be set before MontaTela reads them. A
        /// season/model pair outside the handled cases makes no stack visible from here.
        /// </summary>
        public Camisa(int temporada, int modelo)
        {
            InitializeComponent();
            this.ano = temporada;
            this.tipo = modelo;
            this.MontaTela();

           
        }

        #region Janela

        /// <summary>
        /// Nested switch on season, then model. Each handled pair sets the page background, colours
        /// that season's name and number Entry/Label pair, and makes its stack visible. For example
        /// Camisa(2023, 3) takes the model 3 branch, colours the suffix-1 controls and shows
        /// Stack2023b instead of Stack2023. 2024 has only models 1 and 2, so (2024, 3) styles
        /// nothing.
        /// </summary>
        private void MontaTela()
        {
            
            switch(ano)
            {
                // Both 2024 models set a background colour rather than an image and share the
                // suffix-5 controls inside Stack2024.
                case 2024:
                    switch(tipo)
                    {
                        case 1:
                            {
                                this.BackgroundColor = Color.FromHex("#fff");
                                Entry_name5.TextColor = Color.FromHex("#f21400");
                                Label_name5.TextColor = Color.FromHex("#f21400");
                                Label_nro5.TextColor = Color.FromHex("#000");
                                Entry_nro5.TextColor = Color.FromHex("#000");
                                Stack2024.IsVisible = true;
                                break;
                            }
                            
                        case 2:
                            {
                                this.BackgroundColor = Color.FromHex("#000");
                                Entry_name5.TextColor = Color.FromHex("f21400");
                                Label_name5.TextColor = Color.FromHex("f21400");
                                Label_nro5.TextColor = Color.FromHex("fff");
                                Entry_nro5.TextColor = Color.FromHex("fff");
                                Stack2024.IsVisible = true;
                                break;
                            }

                            
                    }
                    break;
                case 2023:
                    switch(tipo)
                    {
                        case 1:
                            {
                                // The string converts implicitly to a file-based ImageSource, so
                                // it must match an image name the platform can load.
                                this.BackgroundImageSource = "branca";
                                Entry_name.TextColor = Color.FromHex("#f21400");
                                Label_name.TextColor = Color.FromHex("#f21400");
                                Label_nro.TextColor = Color.FromHex("#f21400");
                                Entry_nro.TextColor = Color.FromHex("#f21400");
                                Stack2023.IsVisible = true;
                                break;
                            }
                        case 2:
                            {
                                this.BackgroundImageSource = "preta";
                                Entry_name.TextColor = Color.FromHex("f21400");
                                Label_name.TextColor = Color.FromHex("f21400");
                                Label_nro.TextColor = Color.FromHex("f21400");
                                Entry_nro.TextColor = Color.FromHex("f21400");
                                Stack2023.IsVisible = true;
                                break;
                            }
                        // The only 2023 model with its own stack and controls; PreparaPrint and
                        // ResetaTela reach them by testing whether tipo is above 2.
                        case 3:
                            {
                                this.BackgroundColor = Color.FromHex("#000");
                                Entry_name1.TextColor = Color.FromHex("#bf9856");
                                Label_name1.TextColor = Color.FromHex("#bf9856");
                                Label_nro1.TextColor = Color.FromHex("#fff");
                                Entry_nro1.TextColor = Color.FromHex("#fff");
                                Stack2023b.IsVisible = true;
                                break;
                            }
                            
                    }
                    break;
                // From 2022 down to 2020, all three models share one control set and one stack per
                // season; model 3 only switches the background to a colour and recolours the same
                // controls.
                case 2022:
                    switch(tipo)
                    {
                        case 1:
                            {
                                this.BackgroundImageSource = "branca";
                                Entry_name2.TextColor = Color.FromHex("#f21400");
                                Label_name2.TextColor = Color.FromHex("#f21400");
                                Label_nro2.TextColor = Color.FromHex("#f21400");
                                Entry_nro2.TextColor = Color.FromHex("#f21400");
                                Stack2022.IsVisible = true;
                                break;
                            }
                        case 2:
                            {
                                this.BackgroundImageSource = "preta";
                                Entry_name2.TextColor = Color.FromHex("#f21400");
                                Label_name2.TextColor = Color.FromHex("#f21400");
                                Label_nro2.TextColor = Color.FromHex("#f21400");
                                Entry_nro2.TextColor = Color.FromHex("#f21400");
                                Stack2022.IsVisible = true;
                                break;
                            }
                        case 3:
                            {
                                this.BackgroundColor = Color.FromHex("#000");
                                Entry_name2.TextColor = Color.FromHex("#bf9856");
                                Label_name2.TextColor = Color.FromHex("#bf9856");
                                Label_nro2.TextColor = Color.FromHex("#fff");
                                Entry_nro2.TextColor = Color.FromHex("#fff");
                                Stack2022.IsVisible = true;
                                break;
                            }
                            
                    }
                    break;
                case 2021:
                    switch(tipo)
                    {
                        case 1:
                            {
                                this.BackgroundImageSource = "branca";
                                Entry_name4.TextColor = Color.FromHex("#f21400");
                                Label_name4.TextColor = Color.FromHex("#f21400");
                                Label_nro4.TextColor = Color.FromHex("#f21400");
                                Entry_nro4.TextColor = Color.FromHex("#f21400");
                                Stack2021.IsVisible = true;
                                break;
                            }
                        case 2:
                            {
                                this.BackgroundImageSource = "preta";
                                Entry_name4.TextColor = Color.FromHex("#f21400");
                                Label_name4.TextColor = Color.FromHex("#f21400");
                                Label_nro4.TextColor = Color.FromHex("#f21400");
                                Entry_nro4.TextColor = Color.FromHex("#f21400");
                                Stack2021.IsVisible = true;
                                break;
                            }
                        case 3:
                            {
                                this.BackgroundColor = Color.FromHex("#000");
                                Entry_name4.TextColor = Color.FromHex("#fff");
                                Label_name4.TextColor = Color.FromHex("#fff");
                                Label_nro4.TextColor = Color.FromHex("#fff");
                                Entry_nro4.TextColor = Color.FromHex("#fff");
                                Stack2021.IsVisible = true;
                                break;
                            }
                            
                    }
                    break;
                case 2020:
                    switch(tipo)
                    {
                        case 1:
                            {
                                this.BackgroundImageSource = "branca";
                                Entry_name3.TextColor = Color.FromHex("#f21400");
                                Label_name3.TextColor = Color.FromHex("#f21400");
                                Label_nro3.TextColor = Color.FromHex("#f21400");
                                Entry_nro3.TextColor = Color.FromHex("#f21400");
                                Stack2020.IsVisible = true;
                                break;
                            }
                        case 2:
                            {
                                this.BackgroundImageSource = "preta";
                                Entry_name3.TextColor = Color.FromHex("#f21400");
                                Label_name3.TextColor = Color.FromHex("#f21400");
                                Label_nro3.TextColor = Color.FromHex("#f21400");
                                Entry_nro3.TextColor = Color.FromHex("#f21400");
                                Stack2020.IsVisible = true;
                                break;
                            }
                        case 3:
                            {
                                this.BackgroundColor = Color.FromHex("#000");
                                Entry_name3.TextColor = Color.FromHex("#fff");
                                Label_name3.TextColor = Color.FromHex("#fff");
                                Label_nro3.TextColor = Color.FromHex("#fff");
                                Entry_nro3.TextColor = Color.FromHex("#fff");
                                Stack2020.IsVisible = true;
                                break;
                            }
                            
                    }
                    break;
            }

            // Runs whenever the page is built, even for unhandled pairs, so the ShowInterstitial
            // calls in the save and share handlers always follow a load.
            CrossMTAdmob.Current.LoadInterstitial("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
        }

        /// <summary>
        /// Puts the page into capture mode. For the active season the typed name and number go into
        /// Labels and the Entries are hidden, so the screenshot shows plain text. For 2024 and for
        /// 2020 to 2022 the model is ignored, because all models share one control set. An
        /// unhandled season still gets its buttons and ad hidden.
        /// </summary>
        private void PreparaPrint()
        {
            switch(this.ano)
            {
                case 2024:
                    {
                        Entry_nro5.IsVisible = false;
                        Entry_name5.IsVisible = false;
                        Label_name5.IsVisible = true;
                        Label_nro5.IsVisible = true;
                        // The labels are refilled on every call, and hidden entries keep their
                        // text, so sharing after a save copies the same values again.
                        Label_name5.Text = Entry_name5.Text;
                        Label_nro5.Text = Entry_nro5.Text;
                        break;
                    }
                case 2023:
                    // Models 1 and 2 use the unsuffixed controls in Stack2023; any other value,
                    // such as 3, uses the suffix-1 controls in Stack2023b.
                    if (this.tipo <= 2)
                    {
                        Entry_nro.IsVisible = false;
                        Entry_name.IsVisible = false;
                        Label_name.IsVisible = true;
                        Label_nro.IsVisible = true;
                        Label_name.Text = Entry_name.Text;
                        Label_nro.Text = Entry_nro.Text;
                    }
                    else
                    {
                        Entry_nro1.IsVisible = false;
                        Entry_name1.IsVisible = false;
                        Label_name1.IsVisible = true;
                        Label_nro1.IsVisible = true;
                        Label_name1.Text = Entry_name1.Text;
                        Label_nro1.Text = Entry_nro1.Text;
                    }
                    break;
                case 2022:
                    Entry_nro2.IsVisible = false;
                    Entry_name2.IsVisible = false;
                    Label_name2.IsVisible = true;
                    Label_nro2.IsVisible = true;
                    Label_name2.Text = Entry_name2.Text;
                    Label_nro2.Text = Entry_nro2.Text;
                    break;
                case 2021:
                    Entry_nro4.IsVisible = false;
                    Entry_name4.IsVisible = false;
                    Label_name4.IsVisible = true;
                    Label_nro4.IsVisible = true;
                    Label_name4.Text = Entry_name4.Text;
                    Label_nro4.Text = Entry_nro4.Text;
                    break;
                case 2020:
                    Entry_nro3.IsVisible = false;
                    Entry_name3.IsVisible = false;
                    Label_name3.IsVisible = true;
                    Label_nro3.IsVisible = true;
                    Label_name3.Text = Entry_name3.Text;
                    Label_nro3.Text = Entry_nro3.Text;
                    break;

            }

            // Hiding the ad view and all three buttons keeps them out of the captured image.
            this.admob.IsVisible = false;
            this.Btn_Save.IsVisible = false;
            this.Btn_Share.IsVisible = false;
            this.Btn_Voltar.IsVisible = false;
        }
        /// <summary>
        /// Undoes PreparaPrint for the active season: the entries are shown again, the labels
        /// hidden, and the entries refilled with the prompt text and the number 10, so what the
        /// user typed is discarded. Save, Voltar and the ad come back, but Share stays hidden, so
        /// within this page it only reappears after a successful save.
        /// </summary>
        private void ResetaTela()
        {
            switch (this.ano)
            {
                case 2024:
                    Entry_nro5.IsVisible = true;
                    Entry_name5.IsVisible = true;
                    Label_name5.IsVisible = false;
                    Label_nro5.IsVisible = false;
                    Entry_name5.Text = "DIGITE SEU NOME AQUI";
                    Entry_nro5.Text = "10";
                    break;
                case 2023:
                    if (this.tipo <= 2)
                    {
                        Entry_nro.IsVisible = true;
                        Entry_name.IsVisible = true;
                        Label_name.IsVisible = false;
                        Label_nro.IsVisible = false;
                        Entry_name.Text = "DIGITE SEU NOME AQUI";
                        Entry_nro.Text = "10";
                    }
                    else
                    {
                        Entry_nro1.IsVisible = true;
                        Entry_name1.IsVisible = true;
                        Label_name1.IsVisible = false;
                        Label_nro1.IsVisible = false;
                        Entry_name1.Text = "DIGITE SEU NOME AQUI";
                        Entry_nro1.Text = "10";
                    }
                    break;
                case 2022:
                    Entry_nro2.IsVisible = true;
                    Entry_name2.IsVisible = true;
                    Label_name2.IsVisible = false;
                    Label_nro2.IsVisible = false;

                    Entry_name2.Text = "DIGITE SEU NOME AQUI";
                    Entry_nro2.Text = "10";
                    break;
                case 2021:
                    Entry_nro4.IsVisible = true;
                    Entry_name4.IsVisible = true;
                    Label_name4.IsVisible = false;
                    Label_nro4.IsVisible = false;

                    Entry_name4.Text = "DIGITE SEU NOME AQUI";
                    Entry_nro4.Text = "10";
                    break;
                case 2020:
                    Entry_nro3.IsVisible = true;
                    Entry_name3.IsVisible = true;
                    Label_name3.IsVisible = false;
                    Label_nro3.IsVisible = false;
                    Entry_name3.Text = "DIGITE SEU NOME AQUI";
                    Entry_nro3.Text = "10";
                    break;

            }

            this.admob.IsVisible = true;
            this.Btn_Save.IsVisible = true;
            this.Btn_Share.IsVisible = false;
            this.Btn_Voltar.IsVisible = true;
        }

        /// <summary>
        /// Enters capture mode, takes the screenshot bytes from the image service, and writes them
        /// to a fixed file name in local app data. It then passes that path with the JPEG MIME type
        /// to ShareImage, shows the interstitial and deletes the file. Because the name is fixed,
        /// each share overwrites the previous temporary file. If no image service is registered,
        /// nothing is captured, but the screen is still reset.
        /// </summary>
        private async void Btn_Share_Clicked(object sender, EventArgs e)
        {
            PreparaPrint(); // Esconder os botões

            var imageService = DependencyService.Get<IImageService>();

            if (imageService != null)
            {
                try
                {
                    // Taken while PreparaPrint's changes are on screen, so the image holds the
                    // labels and none of the buttons.
                    var screenshotBytes = await imageService.CaptureScreenshotAsync(); // Capturar o screenshot

                    // Salvar a imagem em um arquivo temporário
                    var tempFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "temp_image.jpg");
                    File.WriteAllBytes(tempFilePath, screenshotBytes);

                    // Compartilhar a imagem salva
                    await imageService.ShareImage(tempFilePath, "image/jpeg");
                   

                    CrossMTAdmob.Current.ShowInterstitial();

                    File.Delete(tempFilePath); //deletar o arquivo temporario que gera nas pastas p não lotar o telefone usuario
                }
                catch
                {
                    // Any exception in capture, writing, sharing or deletion ends here. The user
                    // is sent to a new Menu for the same season, and ResetaTela below still runs
                    // on this page afterwards.
                    await DisplayAlert("Erro", "Ih Rapaz... alguma coisa deu errado aqui, reinicie seu dispositivo e tente novamenter", "OK");
                    Application.Current.MainPage = new Menu(this.ano);
                }
            }

            // Runs after both success and a caught failure, restoring the default text and hiding
            // Share until the next save.
            ResetaTela();
        }




        /// <summary>
        /// Asks for storage permission first; if it is refused or no image service is registered,
        /// the method returns without changing the screen. Otherwise it enters capture mode, saves
        /// a screenshot by one of two routes, calls AtualizaGaleria, and then shows Share, Voltar
        /// and the ad but not Save. The labels stay on screen, so the page is ready for
        /// Btn_Share_Clicked, whose own PreparaPrint and ResetaTela finish the cycle.
        /// </summary>
        private async void Btn_Save_Clicked(object sender, EventArgs e)
        {
            var imageService = DependencyService.Get<IImageService>();
            

            var permissionService = DependencyService.Get<IPermissionService>();
            var isPermissionGranted = await permissionService.RequestStoragePermissions();

            // Major number of the device OS version, read before the try; for example 9 takes the
            // byte-capture route below and 11 the plugin route.
            var androidVersion = DeviceInfo.Version.Major;


            if (isPermissionGranted && imageService != null)
            {
                try
                {
                    // Below 10 the code takes the bytes itself and passes them with a generated
                    // name to SaveImageToGallery. From 10 on, CrossScreenshot captures and saves
                    // in one call, so no name is chosen here.
                    if (androidVersion < 10)
                    {

                        // Must come before the capture in both branches, or the entries and
                        // buttons would appear in the saved image.
                        PreparaPrint(); //preparar para printar na tela

                        var screenshotBytes = await imageService.CaptureScreenshotAsync(); //Tirar o screenshot

                        // The UTC time down to the millisecond, so each save gets a name of its
                        // own, with no slashes or colons in any culture.
                        var imageName = $"vascao_wpp{DateTime.UtcNow.ToString("yyyyMMddHHmmssfff", System.Globalization.CultureInfo.InvariantCulture)}.jpg";

                        await imageService.SaveImageToGallery(screenshotBytes, imageName);
                    }
                    else
                    {
                        PreparaPrint();

                        await CrossScreenshot.Current.CaptureAndSaveAsync(); //Tirar e salvar o screenshot.
                    }


                    // Called after either route, once the image has been written.
                    await imageService.AtualizaGaleria();

                    // Btn_Save stays hidden from PreparaPrint and the labels still show the typed
                    // text. The captured layout therefore stays on screen until a share runs
                    // ResetaTela or Voltar leaves the page.
                    this.Btn_Share.IsVisible = true;
                    this.Btn_Voltar.IsVisible = true;
                    this.admob.IsVisible = true;
                    await DisplayAlert("CR Vasco da Gama Wallpaper", "Fundo de tela salvo na galeria com sucesso.", "OK");

                    // DisplayAlert is awaited, so the interstitial only appears after the success
                    // alert is dismissed.
                    CrossMTAdmob.Current.ShowInterstitial();

                }
                catch
                {
                    // Any exception from capture, saving, the gallery call or the alert lands
                    // here. Instead of staying in capture mode with Save hidden, the user is sent
                    // to a new Menu for the same season.
                    await DisplayAlert("Erro", "Ih Rapaz... alguma coisa deu errado aqui, reinicie seu dispositivo e tente novamente", "OK");
                    Application.Current.MainPage = new Menu(this.ano);
                }
            }
        }

        
        
        #endregion

        /// <summary>
        /// Replaces MainPage with a new Menu built for the current season, so this page and
        /// anything typed into it are discarded.
        /// </summary>
        private void Btn_Voltar_Clicked(object sender, EventArgs e)
        {
            Application.Current.MainPage = new Menu(this.ano);
        }
    }
}
