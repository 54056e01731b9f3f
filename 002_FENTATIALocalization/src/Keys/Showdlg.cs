/*
 * Declares the Key values for dialog messages. There is one static readonly field per message, and
 * each is built by an explicit cast from a literal spelled exactly like its field name. By prefix
 * the fields form three groups: nine Info keys, then seven Err keys, then nineteen Warn keys.
 * InfoVirtualChangesWill comes after the Warn keys instead of with the other Info keys. Each Key
 * is created once, when the class is first initialized, and every caller then reads that same
 * field.
 */
using ResourceLoader.Keys;

namespace FENTATIA.Localization.Keys;

/// <summary>
/// A static class that holds only fields. It cannot be instantiated and exists to give these keys
/// the Showdlg qualifier.
/// </summary>
public static class Showdlg
{
    /// <summary>
    /// The value comes from the literal, not from the field name. Renaming a field leaves its key
    /// unchanged, while editing the literal changes the string the key is built from.
    /// </summary>
    public static readonly Key InfoChangesWill = (Key)"InfoChangesWill";

    public static readonly Key InfoConnectionProfile = (Key)"InfoConnectionProfile";

    public static readonly Key InfoDoYouWantDelete = (Key)"InfoDoYouWantDelete";

    public static readonly Key InfoDoYouWanteReset = (Key)"InfoDoYouWanteReset";

    public static readonly Key InfoDriverExported = (Key)"InfoDriverExported";

    public static readonly Key InfoSettingsChanges = (Key)"InfoSettingsChanges";

    public static readonly Key InfoDoYouWantResetDiagnostic = (Key)"InfoDoYouWantResetDiagnostic";

    public static readonly Key InfoDoYouWantSkip = (Key)"InfoDoYouWantSkip";

    public static readonly Key InfoDoYouWantStop = (Key)"InfoDoYouWantStop";

    public static readonly Key ErrOpeningFile = (Key)"ErrOpeningFile";

    public static readonly Key ErrSavingFile = (Key)"ErrSavingFile";

    public static readonly Key ErrBuildFailed = (Key)"ErrBuildFailed";

    public static readonly Key ErrConfiguration = (Key)"ErrConfiguration";

    public static readonly Key ErrInvalidBackup = (Key)"ErrInvalidBackup";

    public static readonly Key ErrPasswordChang = (Key)"ErrPasswordChang";

    public static readonly Key ErrWrongPassword = (Key)"ErrWrongPassword";

    public static readonly Key WarnAnErrorHasOccour = (Key)"WarnAnErrorHasOccour";

    public static readonly Key WarnCompileProjectBefore = (Key)"WarnCompileProjectBefore";

    public static readonly Key WarnControllerIsNotConnectd = (Key)"WarnControllerIsNotConnectd";

    public static readonly Key WarnDriverCannotEdit = (Key)"WarnDriverCannotEdit";

    public static readonly Key WarnDriverInUse = (Key)"WarnDriverInUse";

    public static readonly Key WarnDriverIsNotBuilded = (Key)"WarnDriverIsNotBuilded";

    public static readonly Key WarnErrorDeletingData = (Key)"WarnErrorDeletingData";

    public static readonly Key WarnErrorSavingData = (Key)"WarnErrorSavingData";

    public static readonly Key WarnImportError = (Key)"WarnImportError";

    public static readonly Key WarnMaxExported = (Key)"WarnMaxExported";

    public static readonly Key WarnNoAnyAvailableSlot = (Key)"WarnNoAnyAvailableSlot";

    public static readonly Key WarnNoSpace = (Key)"WarnNoSpace";

    public static readonly Key WarnNoExtendedSlot = (Key)"WarnNoExtendedSlot";

    /// <summary>
    /// The 25 is just part of the key's literal text. Nothing in this file reads or checks it as a
    /// number.
    /// </summary>
    public static readonly Key WarnOutOf25 = (Key)"WarnOutOf25";

    public static readonly Key WarnPleaseConfirmDevEui = (Key)"WarnPleaseConfirmDevEui";

    public static readonly Key WarnPleaseRestart = (Key)"WarnPleaseRestart";

    public static readonly Key WarnSelectSubmaster = (Key)"WarnSelectSubmaster";

    public static readonly Key WarnSelectDevEui = (Key)"WarnSelectDevEui";

    public static readonly Key WarnDoYouWantStopTask = (Key)"WarnDoYouWantStopTask";

    /// <summary>
    /// This Info key sits after the Warn group. The fields do not depend on each other, so their
    /// order has no effect on any value.
    /// </summary>
    public static readonly Key InfoVirtualChangesWill = (Key)"InfoVirtualChangesWill";
}
