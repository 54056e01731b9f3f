/*
 * Code-behind for a location tree view. The constructor connects the view model's expand callback
 * to the tree list and keeps a dispatcher. Each time the location context menu's visibility
 * changes, its third item is refilled with one entry per customized location defined in the
 * current sub-project settings. Clicking an entry finds that settings entry again by its key
 * index. It then builds a location of the entry's element family under the selected tree item and
 * inserts it into the installation.
 */
using System;
using Utils = FENTATIA.DataAccess.PlantDbManager.Common.Utils;
using FENTATIA.Model.Factories;
using FENTATIA.UI.Extensions;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid.TreeList;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Templates;
using FENTATIA.ObjectModel.ConfigurationSettings;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.LiveDataControls;

namespace FENTATIA.UI.MainViewsV2.ViewLocations
{
    /// <summary>
    /// Lógica de interacción para UcLocation.xaml
    /// </summary>
    public partial class UcLocation : LiveDataViewBase
    {
        public UcLocation()
        {
            InitializeComponent();
            // ViewModel reads GridLocationPanels.DataContext, so this line must run after
            // InitializeComponent. If that DataContext is not a UcLocationViewModel, ViewModel is
            // null and this assignment throws.
            ViewModel.AllNodesInTreeExpand = ExpandToLevel0;
            // When no WPF Application exists, the dispatcher of the constructing thread is used
            // instead.
            Dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
        }

        private void ExpandToLevel0()
        {
            // Runs whenever the view model invokes AllNodesInTreeExpand.
            this.treeListView.ExpandToLevel(0);
        }

        public UcLocationViewModel ViewModel =>  this.GridLocationPanels.DataContext  as UcLocationViewModel;

        private static Model.Installation.Installation CurrInstallation => Model.Installation.Installation.GetInstance();

        private static SubProjectSettingsModel SubProjectSettingsModel =>
            ConfigurationSettingsModel.Instance.CurrentSubProjectSettings;
        private System.Windows.Threading.Dispatcher Dispatcher { get; }

        private void AddLocationCustomContextualMenu_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // the dispatcher.Invoke needed as the locationContextMenu is created does not belong to the this control( but the parent)
            this.Dispatcher.InvokeIfRequired(() => 
            {
                // The submenu is found only by position. It must stay the third item, and any
                // other item type ends the handler without changes.
                HeaderedItemsControl items = locationContextMenu.Items[2] as HeaderedItemsControl;
                if (items == null)
                {
                    return;
                }
                // Clearing first keeps repeated visibility changes from stacking duplicate
                // entries.
                items.Items.Clear();

                foreach (SubProjectSettingsModel.CustomizedLocationInfo cli in SubProjectSettingsModel.CustomizedLocations.DefinedLocationInfos)
                {
                    var mi = new MenuItem();
                    mi.VerticalContentAlignment = VerticalAlignment.Center;
                    mi.VerticalAlignment = VerticalAlignment.Center;
                    // The icon path is passed to Uri with UriKind.Absolute, so a relative path
                    // here would make the Uri constructor throw.
                    string filename = ImageLoaderHelper.GetImageFileInfo(Utils.ConvertToEnum<ElementFamilies>(cli.ElementFam), false);
                    mi.Icon = new Image { Width = 20, Height = 20, Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(filename, UriKind.Absolute)) };
                    mi.Header = cli.CustomName;
                    mi.Click += Mi_Click;
                    // Only the key index is stored. Mi_Click uses it to look the settings entry up
                    // again, so an entry removed in the meantime is skipped.
                    mi.CommandParameter = cli.KeyIndex;
                    items.Items.Add(mi);
                }
            }, System.Windows.Threading.DispatcherPriority.Normal);
        }

        private void Mi_Click(object sender, RoutedEventArgs e)
        {
            var currItem = this.ViewModel.SelectedItem;
            if (currItem == null)
            {
                return;
            }
            var parentLocation = CurrInstallation[currItem.Id] as ILocation;
            if (parentLocation == null)
            {
                return;
            }
            var mi = sender as MenuItem;
            if (mi == null || mi.CommandParameter == null)
            {
                return;
            }
            // For example, an entry with KeyIndex 3 carries CommandParameter 3, which converts to
            // 3 and matches that entry.
            int index = Convert.ToInt32(mi.CommandParameter);
            var cli = SubProjectSettingsModel.CustomizedLocations.DefinedLocationInfos.FirstOrDefault(s => s.KeyIndex == index);
            if (cli == null)
            {
                return;
            }
            ElementFamilies cliElemFamily;
            // Unlike the icon lookup, the family name is parsed with TryParse here. A name that
            // does not parse stops the creation quietly.
            if (!Enum.TryParse(cli.ElementFam, out cliElemFamily))
            {
                return;
            }
            // The factory result must be an ILocation, or nothing is created. The name is then set
            // again from the settings entry.
            var newCustomLocation = FactoryMain.GetElement(new LocationInstanceParameter("LC__LOC000", cli.CustomName, parentLocation) {Family = cliElemFamily}) as ILocation;
            if (newCustomLocation == null)
            {
                return;
            }
            newCustomLocation.Name = cli.CustomName;

            var currLocation = CurrInstallation[parentLocation.UId] as ILocation;
            if (currLocation == null)
            {
                return;
            }
            // The new location is attached as a leaf of the parent before it is inserted into the
            // installation.
            currLocation.AddLeafLocation(newCustomLocation);
            CurrInstallation.Insert(newCustomLocation, null);
        }

        /// <summary>
        /// Only Add changes that have a parent node act here. Expanding the parent keeps each newly
        /// added location visible in the tree.
        /// </summary>
        private void treeListView_NodeChanged(object sender, TreeListNodeChangedEventArgs e)
        {
            // NodeChanged is raised when the content of a particular node has been changed.
            // Is is raised when the node value has been set or modified using the TreeListNode.SetValue method,
            // or when expanding/collapsing the node using the TreeListNode.IsExpanded property.
            // Root node expansion is also monitored.
            if (e.Node != null && e.ChangeType == DevExpress.Data.TreeList.NodeChangeType.Add && e.Node.ParentNode != null)
            {
                // Whenever a child node is added at least the parent node is expanded.
                e.Node.ParentNode.IsExpanded = true;
            }
        }
    }
}
