using FENTATIA.Model.Shell;

/// <summary>
/// Hidden shell command that parses an object id, a property name and a value.
/// </summary>
public class SetProperty : BaseShellCommand
{
    #region Constructors

    /// <summary>
    /// Default constructor.
    /// <example>
    /// setproperty(100,"member_prop_name","obj to set as value").
    /// </example>
    /// 
    /// </summary>
    /// <param name="cmdParams">
    /// Tha parameter that form the commandStr.
    /// </param>
    public SetProperty(string cmdParams = null)
        : base(cmdParams)
    {
        HiddenFromHelp = true; // abilitato a non mostrare questo comando nell'help
    }

    #endregion Constructors

    #region Properties

    private string PropertyName { get; set; }
    private string PropertyValueToSet { get; set; }
    /// <summary>
    /// Is the uid of the object whose properties will be changed.The uid which belong to an object in the current Installation context 
    /// </summary>
    private int OwnerId { get; set; }

    #endregion Properties

    #region Public Methods and Operators

    public override bool OnParseCmdParams(string[] cmdArgs)
    {
        // All three arguments are required; returning true routes to the error path.
        if (cmdArgs == null || cmdArgs.Length < 3)
        {
            NotifyProgress("This command requires one PropertyName, one PropertyValueToSet and one OwnerId");

            return true; //equals to run the OnError event.
        }

        if (cmdArgs != null && cmdArgs.Length != 0)
        {
            int tryObjectId;
            // Unlike InvokeMethod, a non-numeric id is rejected rather than treated as the
            // installation itself.
            if (int.TryParse(cmdArgs[0], out tryObjectId))
                OwnerId = tryObjectId;
            else
            {
                NotifyProgress("Invalid OwnerId");
                return true;
            }
        }

        // Since at least three arguments passed the first check, this branch and the next one
        // always hold.
        if (cmdArgs != null && cmdArgs.Length > 1)
        {
            PropertyName = cmdArgs[1];
        }
        else
        {
            NotifyProgress("Invalid PropertyName");
            return true;
        }

        if (cmdArgs != null && cmdArgs.Length > 2)
        {
            // The value is kept as the raw string with no conversion to the property's type.
            PropertyValueToSet = cmdArgs[2];
        }
        else
        {
            NotifyProgress("Invalid PropertyValueToSet");
            return true;
        }

        return false;
    }

    /// <summary>
    /// if you want to automatically integrate this command in the help system, 
    /// must implement this method and return a comprehensive description about inline command form, parameters, options   
    /// </summary>
    public override string HelpString()
    {
        return "setproperty(id,propname,proval) imposta il valore propval per la propname dell'oggetto con id specificato";
    }
    #endregion
    #region Methods

    /// <summary>
    /// The body is empty, so running the command changes nothing.
    /// </summary>
    protected override void OnExecute()
    {
    }
    #endregion
}
