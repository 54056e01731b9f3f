/*
 * Names main-window labels as enum members numbered from zero in declaration order.
 */
namespace SxTOOL
{
    public enum MainWindowsLables
    {
        /// <summary>
        /// Later members count up from here, so SubmasterDiagnostic is 8, and inserting a member
        /// shifts all values after it.
        /// </summary>
        AssociateLocation = 0,
        BtnParameterAccessPolicies,        
        GenerateParameters,
        ControllerLocked,
        ControllerLockedByPassword,        
        ControllerUncked,
        ControllerUnckedByPassword,
        ControllerBusy,        
        SubmasterDiagnostic,
    }
}
