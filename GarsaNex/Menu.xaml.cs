/*
 * Menu page for one season year whose buttons lead to a Camisa page for that year. The constructor
 * stores the year, then restyles the third-shirt button by year. Each handler swaps the
 * application's whole MainPage, passing the year on with a variant number.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarsaNex
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Menu : ContentPage
    {
        /// <summary>
        /// Season year from the constructor, read by MontaTela and every navigation handler.
        /// </summary>
        int ano;
        public Menu(int temporada)
        {
            InitializeComponent();
            ano = temporada;
            // Must follow InitializeComponent, since MontaTela sets properties on
            // BotaoTerceiraCamisa, which the XAML load creates.
            MontaTela();
                       
        }


        private void MontaTela()
        {
            // Years outside 2020–2023 match no case and keep the XAML styling; 2022 and 2023 get a
            // gold border and text, 2020 and 2021 white, all on black.
            switch (ano)
            {
                case 2023:

                    BotaoTerceiraCamisa.BackgroundColor = Color.FromHex("#000");
                    BotaoTerceiraCamisa.BorderColor = Color.FromHex("#bf9856");
                    BotaoTerceiraCamisa.TextColor = Color.FromHex("#bf9856");
                    break;

                case 2022:
                    BotaoTerceiraCamisa.BackgroundColor = Color.FromHex("#000");
                    BotaoTerceiraCamisa.BorderColor = Color.FromHex("#bf9856");
                    BotaoTerceiraCamisa.TextColor = Color.FromHex("#bf9856");
                    break;
                case 2021:
                    BotaoTerceiraCamisa.BackgroundColor = Color.FromHex("#000");
                    BotaoTerceiraCamisa.BorderColor = Color.FromHex("#fff");
                    BotaoTerceiraCamisa.TextColor = Color.FromHex("#fff");
                    break;
                case 2020:
                    BotaoTerceiraCamisa.BackgroundColor = Color.FromHex("#000");
                    BotaoTerceiraCamisa.BorderColor = Color.FromHex("#fff");
                    BotaoTerceiraCamisa.TextColor = Color.FromHex("#fff");
                    break;
            }

        }

        private void BotaoHome_Clicked(object sender, EventArgs e)
        {
            // Replacing MainPage leaves no back history; the second argument picks the variant: 2
            // here, 1 for visitor, 3 for third.
            Application.Current.MainPage = new Camisa(ano, 2);
        }

        private void BotaoVisitante_Clicked(object sender, EventArgs e)
        {
            Application.Current.MainPage = new Camisa(ano, 1);
        }

        private void BotaoTerceiraCamisa_Clicked(object sender, EventArgs e)
        {
            // Any year up to 2023 opens variant 3, even unstyled ones such as 2019; only later
            // years like 2024 get the alert.
            if (ano <= 2023)
            {
                
                Application.Current.MainPage = new Camisa(ano, 3);
            }
            else
            {
                DisplayAlert("Em breve ...", "A camisa nº3 ainda não foi lançada pelo Gigante da Colina", "ok");
            }
        }

        private void BotaoVoltar_Clicked(object sender, EventArgs e)
        {
            Application.Current.MainPage = new MainPage();
        }
    }
}
