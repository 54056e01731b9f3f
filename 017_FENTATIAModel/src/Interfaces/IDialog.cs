using System;
using System.IO;
using FENTATIA.Model.Tasks.DatabaseUpload;
using FENTATIA.Model.Tasks.ImportSccFile;
using FENTATIA.Model.Tasks.PasteSpecial;

namespace FENTATIA.Model.Interfaces {
    /// <summary>
    /// Interfccia per la gestione della finestra di dialogo
    /// </summary>
    public interface IDialog {
        /// <summary>
        /// Imposta o legge l'elemento di startup del dialogo
        /// </summary>
        IDialogInvoker DialogInvoker { get; set; }
        /// <summary>
        /// Mostra le informazioni all'utente sotto forma di dialogo
        /// </summary>
        /// <param name="body">Testo da visualizzare come informazione</param>
        /// <param name="dc">Stile grafico del dialogo.</param>
        /// <returns>True Meta' delle risposte "Yes", False in caso contrario</returns>
        Boolean? ShowDialogInfo(String body, DialogChoices dc = DialogChoices.Yes);
        /// <summary>
        /// Mostra le informazioni all'utente sotto forma di dialogo
        /// </summary>
        /// <param name="body">Testo da visualizzare come informazione</param>
        /// <param name="dc">Stile grafico del dialogo.</param>
        /// <returns>True Meta' delle risposte "Yes", False in caso contrario</returns>
        Boolean? ShowDialogWarning(String body, DialogChoices dc = DialogChoices.Yes);
        /// <summary>
        /// Mostra le informazioni all'utente sotto forma di dialogo
        /// </summary>
        /// <param name="body">Testo da visualizzare come informazione</param>
        /// <param name="dc">Stile grafico del dialogo.</param>
        /// <returns>True Meta' delle risposte "Yes", False in caso contrario</returns>
        Boolean? ShowDialogError(String body, DialogChoices dc = DialogChoices.Yes);
        /// <summary>
        /// Mostra all'utente un dialogo per la selezione di un file.
        /// </summary>
        /// <param name="filter">Filtro sotto forma di stringa.</param>
        /// <param name="defaultExt">Estensione di default. Di solito ha lo stesso valore del filtro.</param>
        /// <param name="startUpPath"> Percorso iniziale (se specificato)</param>
        /// <returns>Stringa contenente il percorso. Stringa vuota se nessun file selezionato.</returns>
        String GetFileDialog(String filter, String defaultExt, String startUpPath = "");
        /// <summary>
        /// Mostra all'utente un dialogo per la selezione di un filename da utilizzare al momento del salvataggio.
        /// </summary>
        /// <param name="defaultExt">Estensione di default. Di solito ha lo stesso valore del filtro.</param>
        /// <param name="filter"> Filtro sotto forma di stringa.</param>
        /// <param name="filename">Percorso o filename iniziale (se specificato)</param>
        /// <returns>File selezionato. Nel caso in cui il file non sia stato selezionato, il file restituito avra' come path conte stringa vuota</returns>
        FileInfo GetSaveFileDialog(String defaultExt, String filter, string filename = "");
        /// <summary>
        /// Mostra all'utente un dialogo per la richiesta di una password.
        /// </summary>
        /// <returns>Stringa contenente la risposta</returns>
        String GetUserPasswordDialog();
        /// <summary>
        /// Ottiene i parametri di aggiornamento dal database
        /// </summary>
        /// <returns></returns>
        PasteSpecialParameters GetUserPasteSpecialParamsDialog();
        /// <summary>
        /// Ottiene l'intervallo temporale da cercare nel database
        /// </summary>
        /// <returns></returns>
        ReportTimeInterval GetReportTimeInterval();
        /// <summary>
        /// Permette all'utente di scegliere gli elementi da importare
        /// </summary>
        /// <param name="sccTimporTask"></param>
        /// <returns></returns>
        Boolean GetSccElementToImport(FENTATIA.Model.Tasks.ImportSccFile.Task sccTimporTask);
        /// <summary>
        /// Ottiene la finestra di log
        /// </summary>
        /// <returns></returns>
        IWindow GetDeserializationLogWindow(Boolean startAsHidden = true);
        /// <summary>
        /// Ottiene la finestra di update
        /// </summary>
        /// <param name="fullVersionString"></param>
        /// <param name="buildDateString"></param>
        /// <param name="releaseNotesMarkdown"></param>
        /// <returns></returns>
        IWindow GetCheckUpdateWindow(string fullVersionString, string buildDateString, string releaseNotesMarkdown);
        /// <summary>
        /// Ottiene la finestra USER_NOTIFY_WINDOW_TITLE
        /// </summary>
        /// <returns></returns>
        IWindow GetUserNotifyLogWindow(string windowsTitle, Boolean startAsHidden = true);
        /// <summary>
        /// Apre la finestra di login per la cambio protezione
        /// </summary>
        void OpenChangeProtectionController();
        /// <summary>
        /// Returns nothing, so the outcome of the unlock window has to be observed some other way.
        /// </summary>
        void OpenUnLockControllerWindow();

    }
}
