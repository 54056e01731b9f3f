/*
 * Reserves smart bus fast channels for modules whose global property is TemdisX, TemdisLs2 or
 * ShgTemdis, tested in that order; any other module only gets an info log. Each of the three
 * reserves a fast input for the module under its UId, preferring the value already in FastInput1
 * and writing the result back. TemdisLs2 modules also reserve per-signal channels for their In and
 * Out signals.
 */
using System.Collections.Generic;
using FENTATIA.Model.Compile.Modules.Smart.SmartItems;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.OptionModels.Modules.SHG;
using FENTATIA.ObjectModel.OptionModels.Modules.Temdis;

namespace FENTATIA.Model.Compile.Modules.Smart;

public static class TemdisHelper
{
	public static void Compile(
		IList<IModule> modules,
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
			var all = module.GetGlobalProperty() as TemdisX;
			if (all is not null)
			{
				var fastInput = bus.SmartFastInput.AddToFastInputOrAssign(all.FastInput1.Value, module.UId);
				all.FastInput1.Value = fastInput;
				continue;
			}

			var tmds2 = module.GetGlobalProperty() as TemdisLs2;
			if (tmds2 is not null)
			{
				var fastInput = bus.SmartFastInput.AddToFastInputOrAssign(tmds2.FastInput1.Value, module.UId);
				tmds2.FastInput1.Value = fastInput;

				foreach (var pair in module.SignalList)
				{
					if (pair.Value.GetSignalProperty().Identity.Value is "In1" or "In2")
					{
						// An In1 or In2 signal keeps a fast input only in work mode 0 and when it
						// is used; in every other case it falls through to 255.
						if (pair.Value.GetSignalProperty().WorkMode.Value == 0)
						{
							if (pair.Value.GetUsedStatus() > 0)
							{
								pair.Value.GetSignalProperty().DupChannel.Value = bus.SmartFastInput.AddToFastInputOrAssign(pair.Value.GetSignalProperty().DupChannel.Value, pair.Value.UId);
								continue;
							}
						}

						pair.Value.GetSignalProperty().DupChannel.Value = 255;
					}
				}

				foreach (var pair in module.SignalList)
				{
					// Used Out1..Out4 signals get fast output channels; unused ones get 255, and
					// signals with other identities are left as they are.
					if (pair.Value.GetSignalProperty().Identity.Value is "Out1" or "Out2" or "Out3" or "Out4")
					{
						if (pair.Value.GetUsedStatus() > 0)
						{
							pair.Value.GetSignalProperty().DupChannel.Value = bus.SmartFastOutput.AddToFastOutputOrAssign(
								pair.Value.GetSignalProperty().DupChannel.Value, pair.Value.UId);
							continue;
						}

						pair.Value.GetSignalProperty().DupChannel.Value = 255;
					}
				}

				continue;
			}

			var shgtmds = module.GetGlobalProperty() as ShgTemdis;
			if (shgtmds is not null)
			{
				var fastInput = bus.SmartFastInput.AddToFastInputOrAssign(shgtmds.FastInput1.Value, module.UId);
				shgtmds.FastInput1.Value = fastInput;
				continue;
			}

			LogHelper.LogInfo(Logger.Generic.UnknowTemdisProperty, module);
		}
	}

}
