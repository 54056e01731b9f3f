/*
 * Registers the system function with the shared Project instance for JSON output. An FnSystem
 * hands over eight property values: the common four plus the Modbus RTU and TCP timeouts and the
 * internet connection server.
 */
using Newtonsoft.Json;
using System;
using FENTATIA.DataAccess;
using static FENTATIA.DataAccess.Extensions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;

namespace FENTATIA.Model.Project.Serialization.Functions
{
    public class FjSystem : BaseJson
    {
        public FjSystem(IFunction iFun) : base(iFun)
        {
            // Null or another predefined type returns here with nothing registered.
            if (!(iFun.GetAsPredefinedFunction() is FnSystem fun)) return;
            // properties
            Project.GetInstance().AddToProperties(this, fun.Printf);
            Project.GetInstance().AddToProperties(this, fun.Status);
            Project.GetInstance().AddToProperties(this, fun.Action);
            Project.GetInstance().AddToProperties(this, fun.Icon);
            Project.GetInstance().AddToProperties(this, fun.TimeoutModbusRtu1);
            Project.GetInstance().AddToProperties(this, fun.TimeoutModbusRtu2);
            Project.GetInstance().AddToProperties(this, fun.TimeoutModbusTcp);
            // The constructor ends after this property, so no link list is registered for this
            // function, unlike every other function type in this set.
            Project.GetInstance().AddToProperties(this, fun.InternetConnectionServer);
        }
    }
}
