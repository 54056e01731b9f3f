using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Helpers;
using ElementFamilies = FENTATIA.Model.Common.ElementFamilies;

namespace FENTATIA.UI.Wizards.AddLocation
{
	/// <summary>
	/// Interaction logic for Step1_Name.xaml
	/// </summary>
	public partial class Step1_Name
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="Step1_Name"/> class.
		/// </summary>
		public Step1_Name()
		{
			InitializeComponent();
			IPageViewModel = new BaseWizardPageViewModel();
			UIStepName = new BaseStringKey("Location");
			IsCollapsable = false;
			LocalizeComponent();
		}
		#endregion

		#region Properties

		private BaseWizardPageViewModel PageViewModel
		{
			get { return IPageViewModel; }
		}

		/// <summary>
		/// Gets the view model of the wizard layer.
		/// </summary>
		/// <value>The view model.</value>
		public AddLocationViewModel ViewModel
		{
			get { return IWizardViewModel as AddLocationViewModel; }
		}
		#endregion

		/// <summary>
		/// Method invoked before showing step 1.
		/// </summary>
		protected override void OnBeforeShow()
		{
			// Sets the grid data context.
			grdMain.DataContext = ViewModel;

			// Disables the location family selection for the RootLocation
			if (ViewModel.CurrentLocation.PartNumber == "LC__LOCR00")
				cmbLocFamilies.IsEnabled = false;
		}

		/// <summary>
		/// Method invoked before hiding step 1.
		/// </summary>
		protected override void OnBeforeHide()
		{
			// Clearing the context stops bindings writing into the view model while the page is
			// hidden.
			grdMain.DataContext = null;
		}

		private void LocalizeComponent()
		{
			// Replaces the key set in the constructor with the localized common entry.
			UIStepName = Localization.Keys.Application.CommonEntries.Location;

			lblLocationName.Content = UILabels.LocationName.Localize();
			tbiCustomName.TextBoxInfo = UILabels.InsertACustomName.Localize();

			lblLocationFamily.Content = Localization.Keys.Wizards.Location.AddLocation.Family;
			lblDescription.Content = Localization.Keys.Wizards.Location.AddLocation.Description;
		}

		private void cmbLocFamilies_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Update the image file for the icon
			ImageLoaderHelper.GetImageFileInfo(ViewModel.CurrentLocation);
			// RelativeOrAbsolute accepts either a file path or a pack-style relative path from the
			// helper.
			var bitmapImage = new BitmapImage(new Uri(ImageLoaderHelper.GetImageFileInfo(ViewModel.CurrentLocation), UriKind.RelativeOrAbsolute));
            imgCurLoc.Source = bitmapImage;
        }
	}

	/// <summary>
	/// TextConverter convert class
	/// </summary>
	public class TextConverter : IValueConverter
	{
		/// <summary>
		/// Convert method used for familyToImageConverter
		/// </summary>
		/// <param name="value"></param>
		/// <param name="targetType"></param>
		/// <param name="parameter"></param>
		/// <param name="culture"></param>
		/// <returns></returns>
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Update the image file for the icon
			if (value != null) 
				return ImageLoaderHelper.GetImageFileInfo(FENTATIA.DataAccess.PlantDbManager.Common.Utils.ConvertToEnum<ElementFamilies>(value.ToString()));
			// A null key passes through unchanged, leaving the image empty.
			return value;
		}

		/// <summary>
		/// ConvertBack methodused for familyToImageConverter
		/// </summary>
		/// <param name="value"></param>
		/// <param name="targetType"></param>
		/// <param name="parameter"></param>
		/// <param name="culture"></param>
		/// <returns></returns>
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// The converter is one-way; the image binding never writes back.
			throw new NotSupportedException();
		}
	}
}
