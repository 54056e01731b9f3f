namespace FENTATIA.Model.Interfaces {
    /// <summary>
    /// Selects which buttons a dialog offers. The IDialog show methods default to Yes.
    /// </summary>
    public enum DialogChoices {
        Yes,
        YesNo,
        Yes_No = YesNo,
        YesNoCancel,
        Ok,
        OK = Ok,
        Cancel,
        // OK with Cancel (the workspace dialog's CancelOk).
        OkCancel
    }
}
