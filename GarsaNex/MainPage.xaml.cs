/*
 * Works as a year picker: building the page asks the AdMob plugin to load an interstitial ad and
 * then show one, and each year button shows an interstitial before replacing the app's root page
 * with a Menu built for that year.
 */
using MarcTron.Plugin;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace GarsaNex
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            // Builds the XAML-defined controls and wires the year buttons to the handlers below.
            InitializeComponent();

            CrossMTAdmob.Current.LoadInterstitial("ca-app-pub-0000000000000000/0000000000");
            CrossMTAdmob.Current.ShowInterstitial();

        }

        private void s2024_Clicked(object sender, EventArgs e)
        {
            CrossMTAdmob.Current.ShowInterstitial();
            // Setting MainPage replaces the root page instead of pushing onto a navigation stack,
            // so there is no back navigation to this page.
            Application.Current.MainPage = new Menu(2024);
        }

        private void s2023_Clicked(object sender, EventArgs e)
        {
            CrossMTAdmob.Current.ShowInterstitial();
            Application.Current.MainPage = new Menu(2023);
        }

        private void s2022_Clicked(object sender, EventArgs e)
        {
            CrossMTAdmob.Current.ShowInterstitial();
            Application.Current.MainPage = new Menu(2022);
        }

        private void s2021_Clicked(object sender, EventArgs e)
        {
            CrossMTAdmob.Current.ShowInterstitial();
            Application.Current.MainPage = new Menu(2021);
        }

        private void s2020_Clicked(object sender, EventArgs e)
        {
            CrossMTAdmob.Current.ShowInterstitial();
            Application.Current.MainPage = new Menu(2020);
        }
    }
}
