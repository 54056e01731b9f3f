/*
 * Reserves smart bus resources for the used signals of each module and writes the results back
 * into each signal. A signal needing a fast input or fast output gets a channel of that kind, with
 * its current dup channel as the preferred number; any other signal gets 255. A signal needing an
 * analog output group and linked to exactly one group gets that group, or the lowest free one.
 */
using System.Collections.Generic;
using FENTATIA.Model.Compile.Modules.Smart.SmartItems;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;

namespace FENTATIA.Model.Compile.Modules.Smart;

public static class StdHelper
{
	public static void Compile(
		IList<IModule> modules,
		IDictionary<int, HashSet<ISignal>> modToSigUsedMap,
		BusSmart bus)
	{
		if (bus == null || modules is null)
		{
			return;
		}

		if (modules.Count == 0)
		{
			return;
		}

		foreach (var module in modules)
		{
			if (!modToSigUsedMap.ContainsKey(module.UId))
			{
				continue;
			}

			foreach (var signal in modToSigUsedMap[module.UId])
			{
				//Set resource
				if (ObjectTypeManager.Instance.GetIsFastInputRequired(signal))
				{
					signal.SetDupChannel(bus.SmartFastInput.AddToFastInputOrAssign(signal.GetDupChannel(), signal.UId));
				}
				else if (ObjectTypeManager.Instance.GetIsFastOutputRequired(signal))
				{
					signal.SetDupChannel(bus.SmartFastOutput.AddToFastOutputOrAssign(signal.GetDupChannel(), signal.UId));
				}
				else
				{
					signal.SetDupChannel(0xff /*255*/);
				}

				//Set resource backup group
				if (ObjectTypeManager.Instance.GetIsGroupAnalogOutputRequired(signal))
				{
					var groups = OptionManager.Instance.GetLinkedGroups(signal.UId);
					if (groups.Count == 1)
					{
						signal.SetDupGroup(bus.SmartGroupAnalogOutput.AddToGroupOrAssign(groups[0].ParameterId.Value, signal.UId));
						signal.GetDupChannel();
					}
				}
			}
		}
	}
}
