/*
 * Models a DALI-2 gateway module that keeps two registries keyed by ProjectSa value, one for
 * control gears and one for devices. Entries arrive through the AddTo methods and leave through
 * the Remove and Clear methods. They can also be created on demand, and each newly created element
 * is parented to this gateway and its location. CreateDali2DevIfNotExist differs in that it moves
 * a clashing request to the lowest free address from 0 to 63. GetOrCreateSignalGroup adds one of
 * sixteen group signals under a gear-group property when it is first requested.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Groups;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.Dali;
using FENTATIA.Model.Core.Modules.Net;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.OptionModels.Modules.Dali2;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2;
using Dali2Gear = FENTATIA.ObjectModel.OptionModels.Modules.Dali2.Dali2Gear;

namespace FENTATIA.Model.Core.Modules.Net
{
	internal class PnGwDali2 : BaseNet, INetDali2, INet, IModule, Signals.ISignalProvider, IElement, System.IDisposable
	{
		/// <summary>
		/// Keyed by ProjectSa value. Writing a second element with the same value replaces the
		/// first.
		/// </summary>
		private readonly IDictionary<int, IGwGear> _gearMap;

		private readonly IDictionary<int, IGwDev> _deviceMap;

		public static PnGwDali2 GetInstance(int? restoreId, bool? temp)
		{
			return new PnGwDali2(restoreId, temp);
		}

		/// <summary>
		/// Identity fields are set here in the constructor, while OnInitModule sets only the mode.
		/// </summary>
		public PnGwDali2(int? restoredUid, bool? temp)
			: base(restoredUid, temp)
		{
			base.PartNumber = "DLIMCG024";
			base.Family = ElementFamilies.Module__GwDali;
			base.NetFamily = NetworkFamilies.Dali2;
			this._gearMap = new Dictionary<int, IGwGear>();
			this._deviceMap = new Dictionary<int, IGwDev>();
		}

		protected override void OnInitModule()
		{
			base.Mode = SubMasterModes.Dali2;
		}

		protected override void OnInitProperties()
		{
			ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.GwDali2, "StatusDali2Gw", "GwDali2", null, null);
		}

		protected override void OnInitGroupAndSignals(bool? temp)
		{
			ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.GwDali2Status, null, null, 1, 0);
		}

		public void AddToGearMap(IGwGear gear)
		{
			// A null gear, or one whose global property is not an option-model Dali2Gear, is
			// ignored.
			Dali2Gear dali2Gear = ((gear == null) ? null : gear.GetGlobalProperty()) as Dali2Gear;
			if (dali2Gear != null)
			{
				this._gearMap[dali2Gear.ProjectSa.Value] = gear;
			}
		}

		public void ClearGearMap()
		{
			this._gearMap.Clear();
		}

		public void RemoveGear(ISignal sig)
		{
			if (sig != null)
			{
				// The map key comes from the providing module's global property, not from the
				// signal. The signal only needs a Dali2GearSig advance property for the removal to
				// go ahead.
				IModule module = sig.Provider as IModule;
				if (module != null)
				{
					Dali2Gear dali2Gear = module.GetGlobalProperty() as Dali2Gear;
					if (dali2Gear != null)
					{
						Dali2GearSig dali2GearSig = sig.GetSignalAdvanceProperty() as Dali2GearSig;
						if (dali2GearSig == null)
						{
							return;
						}
						if (this._gearMap.ContainsKey(dali2Gear.ProjectSa.Value))
						{
							this._gearMap.Remove(dali2Gear.ProjectSa.Value);
						}
					}
				}
			}
		}

		public IGwGear GetOrCreateDali2Gear(int sa)
		{
			// On a miss, the default pair yields a null Value, which leads to creation below.
			IGwGear gwGear = this._gearMap.FirstOrDefault((KeyValuePair<int, IGwGear> o) => o.Key == sa).Value;
			if (gwGear == null)
			{
				// Dali.Dali2Gear resolves to the module type in the Dali namespace, not to the
				// aliased option-model Dali2Gear used in the cast.
				gwGear = Dali.Dali2Gear.GetInstance(null, true);
				Dali2Gear dali2Gear = gwGear.GetGlobalProperty() as Dali2Gear;
				if (dali2Gear != null)
				{
					dali2Gear.ProjectSa.Value = sa;
				}
				// Registered before returning, so a later call with the same sa returns this
				// instance.
				this._gearMap[sa] = gwGear;
				gwGear.ParentMod = this;
				gwGear.Provider = this;
				gwGear.ParentLoc = base.ParentLoc;
			}
			return gwGear;
		}

		public IList<IGwGear> GetGears()
		{
			return (from o in this._gearMap
				select o.Value).ToList();
		}

		public void AddToDeviceMap(IGwDev dev)
		{
			Dali2Device dali2Device = ((dev == null) ? null : dev.GetGlobalProperty()) as Dali2Device;
			if (dali2Device != null)
			{
				this._deviceMap[dali2Device.ProjectSa.Value] = dev;
			}
		}

		public void RemoveDevice(IModule mod)
		{
			Dali2Device dali2Device = ((mod == null) ? null : mod.GetGlobalProperty()) as Dali2Device;
			if (dali2Device != null && this._deviceMap.ContainsKey(dali2Device.ProjectSa.Value))
			{
				this._deviceMap.Remove(dali2Device.ProjectSa.Value);
			}
		}

		public void ClearDeviceMap()
		{
			this._deviceMap.Clear();
		}

		public IGwDev CreateDali2DevIfNotExist(int sa)
		{
			int num = sa;
			// A free sa is used as given, even outside 0 to 63. Only a clash triggers the search.
			IGwDev gwDev = this._deviceMap.FirstOrDefault((KeyValuePair<int, IGwDev> o) => o.Key == sa).Value;
			if (gwDev != null)
			{
				num = -1;
				// Takes the lowest unused key. For example, with keys 0, 1 and 3 taken and sa 1
				// requested, num becomes 2. If keys 0 to 63 are all taken, the method returns
				// null.
				for (int i = 0; i < 64; i++)
				{
					if (!this._deviceMap.ContainsKey(i))
					{
						num = i;
						break;
					}
				}
				if (num < 0)
				{
					return null;
				}
			}
			// A new device is always created, so a clash yields a fresh device at the free address
			// rather than the existing one.
			gwDev = Dali2Dev.GetInstance(null, true);
			Dali2Device dali2Device = gwDev.GetGlobalProperty() as Dali2Device;
			if (dali2Device != null)
			{
				dali2Device.ProjectSa.Value = num;
			}
			this._deviceMap[num] = gwDev;
			gwDev.ParentMod = this;
			gwDev.Provider = this;
			gwDev.ParentLoc = base.ParentLoc;
			return gwDev;
		}

		public IGwDev GetOrCreateDali2Dev(int sa)
		{
			// Unlike CreateDali2DevIfNotExist, an existing device at sa is returned here.
			IGwDev gwDev = this._deviceMap.FirstOrDefault((KeyValuePair<int, IGwDev> o) => o.Key == sa).Value;
			if (gwDev == null)
			{
				gwDev = Dali2Dev.GetInstance(null, true);
				Dali2Device dali2Device = gwDev.GetGlobalProperty() as Dali2Device;
				if (dali2Device != null)
				{
					dali2Device.ProjectSa.Value = sa;
				}
				this._deviceMap[sa] = gwDev;
				gwDev.ParentMod = this;
				gwDev.Provider = this;
				gwDev.ParentLoc = base.ParentLoc;
			}
			return gwDev;
		}

		public IList<IGwDev> GetDevices()
		{
			return (from o in this._deviceMap
				select o.Value).ToList();
		}

		public ISignal GetOrCreateSignalGroup(int index)
		{
			// Only indexes 0 to 15 are accepted; any other index returns null.
			if (index < 0 || index > 15)
			{
				return null;
			}
			IGroup group = ModuleHelper.CreateGroupProperty(this, this, true, ObjectTypes.ObjEnum.GwDali2GroupGears, "", 0, 0, GroupType.UwpType2, 0, false);
			// Enum arithmetic: index 3 selects the member three places after GwDali2Grp00, so the
			// group members have to stay contiguous in the enum.
			ObjectTypes.ObjEnum signalType = ObjectTypes.ObjEnum.GwDali2Grp00 + index;
			// Reusing an existing signal of this type keeps repeated calls from adding duplicates.
			ISignal signal = group.SignalList.FirstOrDefault((KeyValuePair<string, ISignal> o) => o.Value.ObjectType == signalType).Value;
			if (signal == null)
			{
				signal = ModuleHelper.CreateModuleSignal(this, true, signalType, "GwDali2GearGrp", group, 1, index);
				Dali2GearGrp dali2GearGrp = signal.GetSignalAdvanceProperty() as Dali2GearGrp;
				if (dali2GearGrp != null)
				{
					dali2GearGrp.GrpIndex.Value = index;
				}
			}
			return signal;
		}
	}
}
