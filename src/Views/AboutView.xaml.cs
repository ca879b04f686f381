using PrilaDex.JPK.ViewLayer.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.JPK.ViewLayer.Views
{
    public partial class AboutView : UserControl
    {
        public AboutView()
        {
            InitializeComponent();
            // InitializeComponent must run first, because it creates the labels assigned here.
            lblApplicationName.Content = "Wysyłka JPK " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            lblRights.Content = "Copyright © Nordwind sp. z o.o. Wszystkie prawa zastrzeżone." + Environment.NewLine + Environment.NewLine + 
                                "Microsoft" + Environment.NewLine +
                                "Portions of this program Copyright © Microsoft Corporation. All rights reserved.";
        }
    }
}
