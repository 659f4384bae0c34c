/*
 * Code-behind for a popup page built on Rg.Plugins.Popup and marked with the primary navigation
 * bar presentation style; its constructor only loads the XAML layout.
 */
using System.Security.Principal;
using LorvoVio.Presentation.Attributes;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Rg.Plugins.Popup;
using Rg.Plugins.Popup.Exceptions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MvvmCross;

namespace LorvoVio.Presentation.ProcessingActivity
{
    [PresentationStyle(PresentationStyleAttribute.PrimaryNavigationBar)]
    public partial class ProcessingPage : Rg.Plugins.Popup.Pages.PopupPage
	{
		public ProcessingPage()
		{
			InitializeComponent();
		}
	}
}
