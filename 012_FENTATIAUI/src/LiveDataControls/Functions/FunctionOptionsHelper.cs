/*
 * Extension method that checks whether a function option passes a parameter-id filter. A null or
 * empty list matches every option, and in that case ParameterId is never read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.ObjectModel.OptionModels.Functions;

namespace FENTATIA.UI.LiveDataControls.Functions
{
    public static class FunctionOptionsHelper
    {
        public static bool IsInvolved(this FunctionOptionBase opt, IList<Int32> parametersId)
        {
            return parametersId == null || parametersId.Count == 0 || parametersId.Contains(opt.ParameterId.Value);
        }
    }
}
