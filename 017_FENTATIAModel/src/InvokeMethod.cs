/*
 * Shell command that calls a public method by reflection, on the current installation or on the
 * element found by a numeric id. OnParseCmdParams fills OwnerId, MethodName and Params; OnExecute
 * resolves the target, picks the overload by the runtime types of Params and invokes it. Failures
 * are reported through NotifyProgress, not thrown.
 */
using System;
using System.Linq;
using System.Reflection;
using FENTATIA.Model.Shell;

public class InvokeMethod : BaseShellCommand
{
    #region Constructors

    /// <summary>
    /// Default constructor.
    /// <example>
    /// invokemethod(100,"method_name",params object[]).
    /// </example>
    /// 
    /// </summary>
    /// <param name="cmdParams">
    /// Tha parameter that form the commandStr.
    /// </param>
    public InvokeMethod(string cmdParams = null)
        : base(cmdParams)
    {
        HiddenFromHelp = true;
    }

    #endregion Constructors

    #region Properties

    private string MethodName { get; set; }
    private object[] Params { get; set; }
    /// <summary>
    /// Is the uid of the object on which the method will be called. 
    /// </summary>
    private int? OwnerId { get; set; }

    #endregion Properties

    #region Public Methods and Operators

    public override bool OnParseCmdParams(string[] cmdArgs)
    {
        if (cmdArgs == null || cmdArgs.Length < 2)
        {
            NotifyProgress("This command requires one ObjectId, one MethodName, and optional MethodParams");

            return true; //equals to run the OnError event.
        }

        if (cmdArgs != null && cmdArgs.Length != 0)
        {
            int tryObjectId;
            // A first argument that is not an integer leaves OwnerId null, so the method runs on
            // the installation itself.
            if (int.TryParse(cmdArgs[0], out tryObjectId))
                OwnerId = tryObjectId;    
            else
                OwnerId = null;
        }
        if (cmdArgs != null && cmdArgs.Length > 1)
        {
            MethodName = cmdArgs[1];
        }
        if (cmdArgs != null && cmdArgs.Length > 2)
        {
            // Extra arguments stay strings, so only overloads taking all strings match:
            // "100,Foo,5" looks for Foo(string).
            var aParams = cmdArgs.Skip(2).ToArray();
            Params = aParams;
        }
        else
        {
            // An empty array selects the parameterless overload and keeps the type loop in
            // OnExecute from failing on null.
            Params = new object[0];
        }

        return false;
    }

    #endregion Methods

    #region Methods

    protected override void OnExecute()
    {
        try
        {
            object toWorkWithObjec = CurrentInstallation;
            if (OwnerId != null)
                toWorkWithObjec = CurrentInstallation[OwnerId.Value];

            var paramsTypes = new Type[Params.Length];
            for(int i=0;i<Params.Length; i++)
                paramsTypes[i] = (Params[i]).GetType();

            // GetMethod returns null when no public overload matches; that exception and any
            // thrown by the invoked method end in the catch.
            toWorkWithObjec.GetType().GetMethod(MethodName, paramsTypes).Invoke(toWorkWithObjec, Params);
        }
        catch
        {
            NotifyProgress("Unable to execute method...");
        }
    }
    #endregion
}
