using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Compile.Modules;

/// <summary>
/// Identifiers of a module's inputs, as the signals carry them (ObjIdentity).
/// </summary>
public static class SignalNames
{
    public const string IN_1 = ObjIdentity.IDENTITY_IN1;
    public const string IN_2 = ObjIdentity.IDENTITY_IN2;
    public const string IN_3 = ObjIdentity.IDENTITY_IN3;
    public const string IN_4 = ObjIdentity.IDENTITY_IN4;
}
