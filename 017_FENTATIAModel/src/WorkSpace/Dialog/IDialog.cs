using System;

namespace FENTATIA.Model.WorkSpace.Dialog
{
    /// <summary>
    /// Interfaccia di stabilisce i comportamenti delle finestre di dialog coinvolte nel progetto
    /// </summary>
    public interface IDialog
    {
        /// <summary>
        /// Identificativo che caratterizza l'invocante della finestra di dialog
        /// </summary>
	    IDialogInvoker DialogInvoker { get; set; }

        /// <summary>
        /// Metodo per mostrare una finestra di dialogo informativa
        /// </summary>
        /// <param name="body">Corpo del testo descrittivo della finestra di dialogo</param>
        /// <param name="dc">Configurazione delle opzioni possibili all'utente</param>
        bool? ShowDialogInfo(string body, DialogChoices dc = DialogChoices.Yes);

        /// <summary>
        /// Metodo per mostrare una finestra di dialogo di avviso
        /// </summary>
        /// <param name="body">Corpo del testo descrittivo della finestra di dialogo</param>
        /// <param name="dc">Configurazione delle opzioni possibili all'utente</param>
        bool? ShowDialogWarning(string body, DialogChoices dc = DialogChoices.Yes);

        /// <summary>
        /// Metodo per mostrare una finestra di dialogo di errore
        /// </summary>
        /// <param name="body">Corpo del testo descrittivo della finestra di dialogo</param>
        /// <param name="dc">Configurazione delle opzioni possibili all'utente</param>
        bool? ShowDialogError(string body, DialogChoices dc = DialogChoices.Yes);

        /// <summary>
        /// Metodo per mostrare una finestra di dialogo per la scelta del path di un file
        /// </summary>
        /// <param name="filter">Filtro sulle estensioni da mostrare</param>
        /// <param name="defaultExt">Estensione di default da aggiungere se non esplicitata</param>
        /// <param name="startUpPath">Directory di avvio della finestra di dialogo</param>
        string GetFileDialog(string filter, string defaultExt, string startUpPath = "");

        /// <summary>
        /// Metodo per mostrare una finestra di dialogo di salvataggio
        /// </summary>
        /// <param name="defaultExt">Estensione di default da aggiungere se non esplicitata</param>
        /// <param name="filter">Filtro sulle estensioni da mostrare</param>
        /// <param name="filename">Nome che viene suggerito per salvare il file</param>
        System.IO.FileInfo GetSaveFileDialog(string defaultExt, string filter, string filename = "");

        /// <summary>
        /// Metodo per ottenere una istanza di una finestra per l'output di log
        /// </summary>
        /// <param name="startAsHidden">Opportunamente nascosta all'avvio del mdoello</param>
        IWindow GetDeserializationLogWindow(bool startAsHidden = true);
    }

    /// <summary>
    /// Interfaccia che stabilisce le proprietà e i comportamenti di chi invoca una finestra di dialogo
    /// (the same invoker as the installation's dialog takes)
    /// </summary>
    public interface IDialogInvoker : FENTATIA.Model.Interfaces.IDialogInvoker
    {
        /// <summary>
        /// An invoker raises these events so that a dialog can follow the activation and closing of
        /// the window that opened it.
        /// </summary>
        event EventHandler Activated;
        event EventHandler Closed;
        event EventHandler Deactivated;

        /// <summary>
        /// IsActive reports the current state, while Activated and Deactivated report changes to
        /// it.
        /// </summary>
        bool IsActive { get; }
    }


    /// <summary>
    /// Interfaccia che stabilisce le proprietà e i comportamenti di una finestra di dialogo
    /// </summary>
    public interface IWindow
    {
        /// <summary>
        /// DoShowDialog is part of the window returned by GetDeserializationLogWindow, which by
        /// default starts hidden.
        /// </summary>
        void DoShowDialog();

		/// <summary>
		/// DoHide is separate from DoClose, so the window can be hidden and shown again.
		/// </summary>
		void DoHide();

        /// <summary>
        /// DoClose ends the window, as opposed to DoHide.
        /// </summary>
        void DoClose();
    }

}
