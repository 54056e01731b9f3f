namespace FENTATIA.Model.WorkSpace.Dialog
{
    /// <summary>
    /// Enumerativo delle opzioni scelte su una finestra di dialog
    /// </summary>
	public enum DialogChoices
    {
        /// <summary>
        /// Each member names the set of buttons offered to the user. Yes is the default for every
        /// show method in IDialog.
        /// </summary>
        Yes,
        YesNo,
        YesNoCancel,
        // A single OK button, and OK with Cancel (the main view's save question).
        Ok,
        CancelOk,
        // The name the controller panels give OK with Cancel.
        OkCancel = CancelOk,
        // The name the module status panels give Yes with No.
        YN = YesNo
    }
}
