/*
 * Saves the database manager's state after the user confirms any analogue nodes that are in event.
 * It raises IsWorking, which disables the manager commands through their CanExecute. It then
 * merges the user-defined relationships from RelationshipsDataHolder into the RelationshipManager
 * by name, updating existing entries and adding new ones. Next it builds aggregators from provider
 * items and passes them to ProcessSave, and maps each node's UId to its selected relationship
 * name. Last it deletes removed user relationships, applies the signal map and sets IsDone.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;
using FENTATIA.Localization;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Management.Database.ExternalItems;
using FENTATIA.Model.Management.Relationships;
using FENTATIA.UI.Controls.DatabaseManager.RelationshipEditor;
using Res = FENTATIA.Localization.Keys.Windows.DatabaseWindow.Questions;

namespace FENTATIA.UI.Controls.DatabaseManager.Commands
{
    public class SaveCommand : ICommand
    {
        private readonly UcDatabaseManagerViewModel _databaseManagerViewModel;

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Dispatcher captured at construction, used to raise CanExecuteChanged for IsWorking
        /// changes that may come from another thread.
        /// </summary>
        protected System.Windows.Threading.Dispatcher Dispatcher { get; }

        public bool CanExecute(object parameter)
        {
            if (_databaseManagerViewModel == null)
            {
                return false;
            }

            return _databaseManagerViewModel.ItemDbList.Any() && !_databaseManagerViewModel.IsWorking;
        }

        public SaveCommand(UcDatabaseManagerViewModel databaseManagerViewModel)
        {
            Dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _databaseManagerViewModel = databaseManagerViewModel;
            _databaseManagerViewModel.DatabaseManagerViewSource.CollectionChanged += OnItemDbListChanged;
            _databaseManagerViewModel.PropertyChanged += _databaseManagerViewModel_PropertyChanged;
        }

        private void _databaseManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(UcDatabaseManagerViewModel.IsWorking)))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                });
            }
        }

        private void OnItemDbListChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            CanExecuteChanged?.Invoke(this, new EventArgs());
        }

        public void Execute(object parameter)
        {
            // Analogue nodes that are in event need confirmation before saving.
            var aggiorna = _databaseManagerViewModel.ItemDbList.Where(i => i.IsNode && i.IsAnalogueAndIsInEvent).ToList();
            foreach (var i in aggiorna)
            {
                // Every item in the list passes the filter, so this marks each of them as in
                // warning.
                i.IsInWarning = i.IsAnalogueAndIsInEvent;
            }

            var save = false;
            if (aggiorna.Any())
            {
                var dialogRes = ConfigurationModel.DialogHelper.ShowDialogWarning(Res.AnalogueItemInHistory, Model.Interfaces.DialogChoices.YesNo);
                save = dialogRes == true;
            }

            // With no flagged nodes the save goes ahead without a dialog; with flagged nodes it
            // needs a Yes. Example: two flagged nodes and a No answer returns here and leaves both
            // marked in warning.
            if (!save && aggiorna.Any())
                return;

            // From here on CanExecute of the manager commands returns false.
            _databaseManagerViewModel.IsWorking = true;

            var databaseManager = FENTATIA.Model.Management.Database.DatabaseManager.Instance;
            var rm = RelationshipManager.Instance;

            var aggregatoreAppoggio = new List<UserAggregatorItemDb>();
            var updatedSignals = new Dictionary<int, string>();
            var relationshipsToUpdate = rm.GetRelationships().RelationshipList.ToList();
            var relationshipsFromDataHolder = RelationshipsDataHolder.Relationships.ToList();

            var relationshipsToAdd = new List<Relationship>();

            // Only user-defined rows are merged; system rows in the data holder are skipped.
            foreach (var rls in relationshipsFromDataHolder)
            {
                if (rls.IsUserDefine)
                {
                    // Matching is by RelationshipName; SingleOrDefault throws if the manager holds
                    // more than one relationship with the same name.
                    var relationship = relationshipsToUpdate.SingleOrDefault(r => r.RelationshipName == rls.RelationshipName);
                    if (relationship != null)
                    {
                        relationship.Label = rls.Label;
                        relationship.MeasureUnit = rls.MeasureUnit;                        
                        relationship.NullOverride = rls.NullOverride;
                        relationship.NullCustomCheck = rls.NullCustomCheck;
                        relationship.NullCustomValue = rls.NullCustomValue;
                        relationship.NullReplaceWith = rls.NullReplaceWith;
                        relationship.ScalingOffset = rls.ScalingOffset;
                        relationship.ScalingM1 = rls.ScalingM1;
                        relationship.ScalingM2 = rls.ScalingM2;                        
                        relationship.ScalingD1 = rls.ScalingD1;
                        relationship.ScalingD2 = rls.ScalingD2;
                        relationship.ScalingExp = rls.ScalingExp;
                        relationship.ScalingOffset2 = rls.ScalingOffset2;            
                        relationship.Decimals = rls.Decimals;
                        relationship.IsUserDefine = rls.IsUserDefine;
                    }
                    else
                    {
                        //2022.01.17:Poiché l'edit impedisce di fare uno save accidentale, dobbiamo gestire anche un aggiunta nel caso in cui siano state aggiunrte nuove relazioni
                        relationshipsToAdd.Add(new Relationship(rls.RelationshipName)
                        {
                            Label = rls.Label,
                            MeasureUnit = rls.MeasureUnit,                            
                            NullOverride = rls.NullOverride,
                            NullCustomCheck = rls.NullCustomCheck,
                            NullCustomValue = rls.NullCustomValue,
                            NullReplaceWith = rls.NullReplaceWith,
                            ScalingOffset = rls.ScalingOffset,
                            ScalingM1 = rls.ScalingM1,
                            ScalingM2 = rls.ScalingM2,
                            ScalingD1 = rls.ScalingD1,
                            ScalingD2 = rls.ScalingD2,
                            ScalingExp = rls.ScalingExp,
                            ScalingOffset2 = rls.ScalingOffset2,
                            Decimals = rls.Decimals,
                            IsUserDefine = rls.IsUserDefine,
                        });
                    }
                }
            }            
            // New relationships are added in one call after the loop, even when the list is empty.
            rm.Add(relationshipsToAdd);

            var progress = 0;
            // The bar's maximum is the count of all items, while progress only counts created
            // aggregators and then nodes with a relationship.
            _databaseManagerViewModel.UpdateProgressBarValues(progress, _databaseManagerViewModel.ItemDbList.Count);
            foreach (var itemDb in _databaseManagerViewModel.ItemDbList.Where(i => i.IsProvider).ToList())
            {
                var aggregator = UcDatabaseManagerViewModel.CreateAggregatorItemDb(itemDb);
                // A provider with no aggregator is skipped and does not advance progress.
                if (aggregator != null)
                {
                    aggregatoreAppoggio.Add(aggregator);
                    progress++;
                }
            }

            // Called once with all aggregators collected above.
            databaseManager.ProcessSave(aggregatoreAppoggio);

            foreach (var itemDb in _databaseManagerViewModel.ItemDbList.Where(i => i.IsNode).ToList())
            {
                _databaseManagerViewModel.UpdateProgressBarValues(progress, _databaseManagerViewModel.ItemDbList.Count);
                // Valorizzo lista da aggiornare con nuova relazione;
                if (itemDb.SelectedRelationshipRow  != null)
                {
                    // Dictionary.Add throws if two nodes share a UId, so node UIds must be unique
                    // here.
                    updatedSignals.Add(itemDb.UId, itemDb.SelectedRelationshipRow.RelationshipName);
                    progress++;
                }
            }            

            // Runs after the save and before the signals update, so user relationships removed in
            // the editor leave the manager before the new signal map is applied.
            var relationshipsToDelete = RelationshipsDataHolder.GetUserReleationshipsNameToDelete();
            rm.Delete(relationshipsToDelete);

            rm.UpdateSignals(updatedSignals);

            // IsDone is set only when the whole sequence has finished; an early return or an
            // exception above leaves it unset.
            _databaseManagerViewModel.IsDone = true;           
        }
    }
}
