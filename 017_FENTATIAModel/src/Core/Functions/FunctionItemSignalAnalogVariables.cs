/*
 * Signal function item that adds no fields or options of its own. Construction and Reset pass
 * straight through to FunctionItemSignal.
 */
using System;
using System.Xml.Serialization;


using FENTATIA.Common;
using FENTATIA.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    [Serializable]
    public class FunctionItemSignalAnalogVariables : FunctionItemSignal
    {
        #region Public Constructors

        public FunctionItemSignalAnalogVariables(Interfaces.IFunction fun, int ordinalCounter, string name)
            : base(fun, ordinalCounter, name)
        {

        }

        #endregion Public Constructors


        #region Public Methods

        /// <summary>
        /// Only calls the base, so it behaves exactly like the signal item's Reset.
        /// </summary>
        public override void Reset()
        {
            base.Reset();

        }
        #endregion Public Methods

    }
}
