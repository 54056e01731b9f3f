/*
 * Adds a new sub-project to the shared configuration model, and is available only while the view
 * model's ExecuteAddNewConfigurationCommand flag is true.
 */
using System;
using System.Windows;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Helpers;

namespace SxTOOL.Commands
{
    internal class AddNewConfigurationCommand : MainViewCommand
    {
        public AddNewConfigurationCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get { return this.MainViewViewModel.ExecuteAddNewConfigurationCommand; }
        }

        protected override string MainViewPropertyName
        {
            get { return nameof(this.MainViewViewModel.ExecuteAddNewConfigurationCommand); }
        }

        public override void Execute(Object parameter)
        {
            CommandBase.CfgModel.AddNewSubProject();
            // This runs after AddNewSubProject, so anything the view model triggers here already
            // sees the new sub-project.
            this.MainViewViewModel.RaiseExecuteConfigurationCommand();
        }
    }
}
