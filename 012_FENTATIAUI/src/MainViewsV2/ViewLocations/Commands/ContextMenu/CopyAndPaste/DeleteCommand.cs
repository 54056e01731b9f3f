using System;
using FENTATIA.UI.Extensions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu.CopyAndPaste
{
    /// <summary>
    /// Deletes every row in SelectedItems, while CanExecute inspects only SelectedItem. The trash
    /// is therefore filtered again, element by element, in Execute.
    /// </summary>
    public class DeleteCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;
        private readonly UcLocationViewModel _ucLocationViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        /// <summary>
        /// Retorna a instancia atual da instalação
        /// </summary>
        private Installation CurrInstallation
        {
            get { return Installation.GetInstance(); }
        }

        /// <summary>
        /// Indica que o commando pode ser executado
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            if (_ucLocationViewModel == null)
            {
                return false;
            }

            if (CurrInstallation.IsTaskInProgress)
            {
                return false;
            }

            if (_ucLocationViewModel.SelectedItem == null)
            {
                return false;
            }

            if (_ucLocationViewModel.IsLiveDataEnabled)
            {
                return false;
            }

            // Não deixa excluir o trash
            if (_ucLocationViewModel.SelectedItem.Family.Equals(ElementFamilies.TRASH.Localize()))
            {
                return false;
            }

            // Não deixa excluir modulos de outro tipo da função.
            if (_ucLocationViewModel.SelectedItem.IsFunction
             && _ucLocationViewModel.SelectedItem.BoundFunction.Family.Equals(ElementFamilies.OUTPOST))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ucLocationViewModel">Modelo de visualização do componente</param>
        public DeleteCommand(UcLocationViewModel ucLocationViewModel)
        {
            _dispatcher = Application.Current != null
                          ? Application.Current.Dispatcher
                          : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucLocationViewModel = ucLocationViewModel;
            _ucLocationViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
            _ucLocationViewModel.Context.PropertyChanged += Context_PropertyChanged;
        }

        /// <summary>
        /// Desliga os eventos associados ao comando
        /// </summary>
        public void DeregisterEvents()
        {
            _ucLocationViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
            _ucLocationViewModel.Context.PropertyChanged -= Context_PropertyChanged;
        }

        /// <summary>
        /// Evento que indica se houve uma mudança no ucLocationViewModel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _ucModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedItem") || e.PropertyName.Equals("IsLiveDataEnabled"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                }, DispatcherPriority.Normal);
            }
        }

        /// <summary>
        /// Evento que indica se houve uma mudança no contexto
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Context_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("LastSelectedElement"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                }, DispatcherPriority.Normal);
            }
        }

        /// <summary>
        /// Executa o commando
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            if (_ucLocationViewModel.SelectedItem == null)
            {
                return;
            }
            
            // Fetched once and used below to drop a pending copy of any element that gets deleted.
            CopyPasteHelper manager = CopyPasteHelper.GetInstance();

            // Faz a copia para não dar erro de enumeraçao de lista
            List<object> copySelectedItems = new List<object>();
            // Every entry of SelectedItems must be a RowLocationViewModel, because the foreach
            // cast throws otherwise.
            foreach (RowLocationViewModel item in _ucLocationViewModel.SelectedItems)
            {
                copySelectedItems.Add(item);
            }

            foreach (object selectedItem in copySelectedItems)
            {
                RowLocationViewModel rowSelected = selectedItem as RowLocationViewModel;

                //Se estiver copiado o elemento excluido resetar copia
                if (manager.NextElementToPaste != null 
                    && rowSelected != null
                    && manager.NextElementToPaste.UId == rowSelected.Id)
                {
                    manager.Reset();
                }

                if (rowSelected != null)
                {
                    IElement element = CurrInstallation[rowSelected.Id];
                    // An Id that no longer resolves in the installation is skipped.
                    if (element != null && element.Family != ElementFamilies.TRASH)// Não exclui o trash
                    {
                        // Trata exclusão das localizações
                        if (element is ILocation)
                        {
                            ILocation location = element as ILocation;

                            // Se o elemento que esta como selecionado no menu estiver dentro de uma
                            // folha com mais de 1 elemento, exclui somente o item selecionado, caso
                            // seja o unico elemento da folha, exclui a folha.
                            if (location.Family == ElementFamilies.LEAF
                                && location.Parent != null
                                && location.Parent.Leafs.Count == 1)
                            {
                                // The second argument is false here, whereas the keep-objects
                                // command passes true to the same method.
                                CopyPasteHelper.DeleteLocation(location.Parent, false);
                            }
                            else
                                {
                                CopyPasteHelper.DeleteLocation(location, false);
                            }
                            // Each element goes through one branch only. An element that is
                            // neither a location, a module nor a function is left as is.
                            continue;
                        }

                        // Trata exclusão dos modulos
                        if (element is IModule)
                        {
                            // Modules and functions leave the context before they are deleted.
                            // Locations reach DeleteLocation without this step.
                            if (element.IsInContext)
                            {
                                ContextHelper.GetInstance().RemoveFromContext(element);
                            }

                            CopyPasteHelper.DeleteModule(element as IModule);
                            continue;
                        }

                        // Trata exclusão das funções
                        if (element is IFunction)
                        {
                            // Não deixa excluir modulos de outro tipo da função.
                            if (element.Family.Equals(ElementFamilies.OUTPOST))
                            {
                                continue;
                            }

                            if (element.IsInContext)
                            {
                                ContextHelper.GetInstance().RemoveFromContext(element);
                            }

                            CopyPasteHelper.DeleteFunction(element as IFunction);
                            continue;
                        }
                    }
                }

            }// Fim for
           
        }
    }
}
