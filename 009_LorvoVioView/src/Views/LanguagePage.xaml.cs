/*
 * Code-behind for the language page: it builds the XAML-defined content and forwards each picker
 * selection to the view model's LanguageChangeCommand.
 */
using System;
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Resources;
using LorvoVio.ViewModel.ViewModels.Language;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class LanguagePage : MvxContentPage<LanguageViewModel>
    {
        public LanguagePage()
        {
            InitializeComponent();
        }

        void OnSelectedIndexChanged(object sender, EventArgs args)
        {
            // A SelectedIndex of -1 means the picker has no selection, so no command runs in that
            // case.
            if (LanguagePicker.SelectedIndex != -1)
            {
                var selectedItem = LanguagePicker.SelectedItem;
                ViewModel.LanguageChangeCommand.Execute(selectedItem);
            }
        }
    }
}
