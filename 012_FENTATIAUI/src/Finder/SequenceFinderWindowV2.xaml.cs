/*
 * Hosts a sequence editor control for adding signals. The constructor fills the editor's view
 * model with candidate items, locations and the grid's already configured signals. The OK handler
 * saves the editor, resets the grid view model and re-adds every sequence item at its ordinal.
 * GetItems returns a new list built from the current sequence list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using static FENTATIA.Localization.Keys.Application;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Controls.SequenceEditor;
using FENTATIA.UI.Controls.SequenceEditor.Commands;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Finder
{
    /// <summary>
    /// Interaction logic for SequenceFinderWindowV2.xaml
    /// </summary>
    public partial class SequenceFinderWindowV2
    {
        public SequenceFinderWindowV2(List<SequenceEditorItemViewModel> lstSequenceEditorItem, List<LocationViewModel> lstLocation, UWPSignalGridViewModel gridViewModel)
            : base()
        {
            this.InitializeComponent();
            this.LocalizeComponent();

            // In the designer the constructor stops here, so GridViewModel stays null and the
            // editor is never filled.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                return;
            }

            this.GridViewModel = gridViewModel;

            FillViewModel(this.ucSequenceEditor.ViewModel, lstSequenceEditorItem, lstLocation, gridViewModel);
        }

        private void LocalizeComponent()
        {
            this.Title = UILabels.AddSignal.Localize();
            this.btnOk.Content = CommonEntries.Button.Ok;
        }

        public UWPSignalGridViewModel GridViewModel { get; private set; }

        /// <summary>
        /// Fills candidates, then locations, then the items already configured in the grid.
        /// </summary>
        private static void FillViewModel(SequenceEditorViewModel vm, List<SequenceEditorItemViewModel> lstSequenceEditorItem, List<LocationViewModel> lstLocation, UWPSignalGridViewModel gridViewModel)
        {
            vm.FillCandidatesItem(lstSequenceEditorItem);
            vm.FillLocations(lstLocation);
            vm.FillAlreadyConfiguredItems(gridViewModel);
        }

        internal List<SequenceEditorItemViewModel> GetItems()
        {
            return this.ucSequenceEditor.ViewModel.SequenceList.ToList();
        }

        void OnBtnOkClicked(object sender, RoutedEventArgs e)
        {
            Installation installation = Installation.GetInstance();

            // Save runs before the grid is reset, and every item is then looked up by Uid in the
            // installation and re-added.
            this.ucSequenceEditor.ViewModel.Save.Execute(null);
            this.GridViewModel.Reset();

            foreach (SequenceEditorItemViewModel item in this.ucSequenceEditor.ViewModel.SequenceList)
            {
                // The delay is flattened to seconds: 1 h 2 min 3 s gives 3600 + 120 + 3 = 3723.
                this.GridViewModel.AddToConsumedSignalsInPredefinitedPositionV2(installation[item.Uid] as ISignal, item.Ordinal, item.Action, item.DelayHours * 3600 + item.DelayMinutes * 60 + item.DelaySeconds);
            }
            // Closes without setting DialogResult.
            this.Close();
        }
    }
}
