using System.Collections.Generic;

namespace FENTATIA.Model.CtrlManager.Dali2Cmds {
	/// <summary>
	/// Each AddCmds method returns without change when cmds is null. Otherwise it appends to
	/// cmds.Cmds in the order the gear must receive the commands.
	/// </summary>
	public static class FactoryDaliCmd {
		private static IDictionary<int, string>? _mapAction;
		private static IDictionary<int, string>? _mapActionSa;
		private static IDictionary<int, string>? _mapActionScene;

		/// <summary>
		/// CMD:OPER:ACC_LEVEL
		/// Gear: The device shall set an Actual Light Level to the specified value.
		/// </summary>
		/// <param name="level"></param>
		/// <param name="add"></param>
		/// <returns></returns>
		public static Remote.Tasks.Dali2Cmds.CmdDali GetGearSetLevel(int level, int add) {
			var daliCmd = new Remote.Tasks.Dali2Cmds.CmdDali();
			// Short address 0..79 is doubled into the 8-bit address byte, so 5 gives 10 and 79
			// gives 158. Any value outside 0..79, including a negative one, becomes 254.
			daliCmd.DevAdd = add >= 0 && add <= 79 ? (add * 2) : 254;                        // 8 bit address
			// Levels 0..254 pass through unchanged. Anything else, including negatives, becomes
			// 255.
			daliCmd.OpDataCode = level >= 0 && level <= 254 ? level : 255;                    // 8 bit value / op code / level
			daliCmd.CmdCode = 5;                                                              // extended command code for task execution (address, data 0) 
			return daliCmd;
		}

		/// <summary>
		/// Adds commands to practical task description to reset device, gear and instance
		/// to factory default values.
		/// </summary>
		/// <param name="add"></param>
		/// <param name="cmds"></param>
		public static void AddCmdsResetGear(int add, CmdsTaskItem? cmds) {
			if (cmds is null) {
				return;
			}
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(add, 0, 213));  // RESET     IEC 62386-101 ed 2.0
		}

		/// <summary>
		/// Adds commands to practical task description to change the short address
		/// of a device, device with command prefix unaddress device.
		/// </summary>
		/// <param name="sa"></param>
		/// <param name="saNew"></param>
		/// <param name="cmds"></param>
		public static void AddCmdsGearChangeSa(int sa, int saNew, CmdsTaskItem? cmds) {
			if (cmds is null) {
				return;
			}
			// 255 passes through unchanged. Any other new address goes into DALI format as saNew *
			// 2 + 1, so 5 becomes 11.
			var sanew = saNew == 255 ? 255 : saNew * 2 + 1;
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(0, sanew, 267));               // send setup value (new address in dali format)
			// This must follow the setup value above, because the gear takes its new short address
			// from the value sent first.
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(sa * 2 + 1, 128, 2));          // address gear (dali format) SET SHORT ADDRESS
		}

		/// <summary>
		/// Adds commands to practical task description to change the device address
		/// of a device, device may have one or more instances.
		/// </summary>
		/// <param name="sa">shall be 0..63</param>
		/// <param name="saNew">shall be 0..63</param>
		/// <param name="cmds"></param>
		public static void AddCmdsDeviceChangeSa(int sa, int saNew, CmdsTaskItem? cmds) {
			if (cmds is null) {
				return;
			}
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(193, 48, saNew, 7));  // DTR0 = setup value for SET SHORT ADDRESS cmd
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(sa * 2 + 1, 254, 20, 8));  // addr byte is address in 0..126, set device short address
		}

		/// <summary>
		/// Adds commands to practical task description to add the
		/// gear (that selcts device sa) to device groups.
		/// </summary>
		/// <param name="grps">bit field, one group per bit in 16 bits</param>
		/// <param name="add"></param>
		/// <param name="cmds"></param>
		public static void AddCmdsSetGearGroup(int grps, int add, CmdsTaskItem? cmds) {
			if (cmds is null) {
				return;
			}

			// https://www.dali-alliance.org/dali/downloads/DALI_Device_Type_6_20191001.pdf

			//2.2.2 Level control gear that supports Device Type 6
			//2.2.2.3
			// for each bit
			for (int i = 0; i < 16; i++) {
				// Each bit i of grps chooses between two commands: 96 + i when the bit is set and
				// 112 + i when it is clear. All 16 commands are always sent, so the gear leaves
				// every group whose bit is clear. For example, grps 0x0005 gives 96, 113, 98, 115
				// and so on, and grps 0 sends 112..127 for all 16 groups.
				var op = ((grps & (1 << i)) != 0) ? 96 + i : 112 + i;
				cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(add * 2 + 1, op, 2));      // address gear (add)
			}
		}

		/// <summary>
		/// Adds commands to practical task description to configure a gear scene
		/// of a device, which as multiple scenes.
		/// </summary>
		/// <param name="scene"></param>
		/// <param name="val">gear active power level for selected scene</param>
		/// <param name="add"></param>
		/// <param name="cmds"></param>
		public static void AddCmdsSetScene(int scene, int val, int add, CmdsTaskItem? cmds) {
			if (cmds is null) {
				return;
			}
			//2.2.2 Level control gear that supports Device Type 6
			//2.2.2.6 
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(0, val, 267));                       // send setup value 
			// Scene 0..15 maps to command 64..79, so scene 3 sends 67. This command stores the
			// value sent just before it, so the two lines must stay in this order.
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(add * 2 + 1, 64 + scene, 2));      // address gear
		}

		public static void AddCmdsSetGearMin(int val, int add, CmdsTaskItem? cmds) {
			if (cmds is null) {
				return;
			}
			// The setup value goes out first, and the following command stores it. The same
			// two-step order is used by the Max, FadeTime, FadeRate, PowerOn and SystemFailure
			// methods below.
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(0, val, 267));
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(add, 0, 220));  // The power level becomes the new minimum level for this device.
		}
		public static void AddCmdsSetGearMax(int val, int add, CmdsTaskItem? cmds) {
			if (cmds is null) {
				return;
			}
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(0, val, 267));
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(add, 0, 219));
		}
		public static void AddCmdsSetGearFadeTime(int val, int add, CmdsTaskItem? cmds) {
			if (cmds is null) {
				return;
			}
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(0, val, 267));
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(add, 0, 223));
		}
		public static void AddCmdsSetGearFadeRate(int val, int add, CmdsTaskItem? cmds) {
			if (cmds is null) {
				return;
			}
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(0, val, 267));
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(add, 0, 224));
		}
		public static void AddCmdsSetGearPowerOn(int val, int add, CmdsTaskItem? cmds) {
			if (cmds is null) {
				return;
			}
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(0, val, 267));
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(add, 0, 222));
		}
		public static void AddCmdsSetGearSystemFailure(int val, int add, CmdsTaskItem? cmds) {
			if (cmds is null) {
				return;
			}
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(0, val, 267));
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(add, 0, 221));
		}

		public static void AddCmdsSetGeaTcMin(int val, int add, CmdsTaskItem? cmds) {
			if (cmds is null) {
				return;
			}
			// The colour value is split into two bytes, low byte first. For example, 0x1234 sends
			// 0x34 here and 0x12 on the next line.
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(0, val & 0xFF, 267));    // set DTR0 to lowbyte val
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(0, (val >> 8) & 0xFF, 280)); // set DTR1(280) to highbyte val
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(0, 0, 281));
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(0, 8, 279));
			// This store runs last, after both value bytes and the two selector lines, so it uses
			// the full 16-bit value. Moving it earlier would store whatever was set before.
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(add * 2 + 1, 242, 5));  // store temporary colour value as colour temperature limit (TC) min
		}
		public static void AddCmdsSetGeaTcMax(int val, int add, CmdsTaskItem? cmds) {
			if (cmds is null) {
				return;
			}
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(0, val & 0xFF, 267));    // set DTR0 to lowbyte val
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(0, (val >> 8) & 0xFF, 280)); // set DTR1 to highbyte val
			// This differs from AddCmdsSetGeaTcMin only in this selector, 1 instead of 0.
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(0, 1, 281));
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(0, 8, 279));
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(add * 2 + 1, 242, 5));
		}
		public static void AddCmdsSetGeaTcPowerOn(int val, int pon, int add, CmdsTaskItem? cmds) {
			if (cmds is null) {
				return;
			}
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(0, val & 0xFF, 267));
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(0, (val >> 8) & 0xFF, 280));
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(0, 8, 279));
			// The colour value is loaded first. The pon level is then sent as the setup value that
			// the final command stores.
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(add * 2 + 1, 231, 5));
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(0, pon, 267));
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(add, 0, 222));
		}
		public static void AddCmdsSetGearTcSystemFailure(int val, int sys, int add, CmdsTaskItem? cmds) {
			if (cmds is null) {
				return;
			}
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(0, val & 0xFF, 267));
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(0, (val >> 8) & 0xFF, 280));
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(0, 8, 279));
			// This uses the same order as AddCmdsSetGeaTcPowerOn: the colour bytes, then this
			// line, then the sys level, which the final command stores.
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(add * 2 + 1, 231, 5));
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(0, sys, 267));
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(add, 0, 221));
		}

		/// <summary>
		/// Adds commands to practical task description to get device status
		/// with all instances (and sensors).
		/// </summary>
		/// <param name="add"></param>
		/// <param name="cmds">device answer (backward frame) is not received by device controller!</param>
		public static void AddCmdsGetStatus(int add, CmdsTaskItem? cmds) {
			if (cmds is null) {
				return;
			}
			// The status reply is not received by the device controller, so this only sends the
			// query.
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(add * 2 + 1, 144, 1));
		}


		/// <summary>
		/// Adds commands to practical task description to reset instance.
		/// </summary>
		/// <param name="devSa"></param>
		/// <param name="instNum"></param>
		/// <param name="cmds"></param>
		public static void AddCmdsInstanceReset(int devSa, int instNum, CmdsTaskItem? cmds) {
			if (cmds is null) {
				return;
			}
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(devSa, instNum, 0, 302));  // RESET INSTANCE
		}

		/// <summary>
		/// Adds commands to practical task description to enable instance.
		/// </summary>
		/// <param name="enable"></param>
		/// <param name="devSa"></param>
		/// <param name="instNum"></param>
		/// <param name="cmds"></param>
		public static void AddCmdsInstanceEnable(bool enable, int devSa, int instNum, CmdsTaskItem? cmds) {
			if (cmds is null) {
				return;
			}
			// ENABLE_INSTANCE / DISABLE_INSTANCE       IEC 62386-301 ed2.0
			var opDataCode = enable ? 345 : 346;  // no need for prefix
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(devSa, instNum, 0, opDataCode));
		}

		/// <summary>
		/// Adds commands to practical task description to change the instance scheme.
		/// </summary>
		/// <param name="sch"></param>
		/// <param name="devSa"></param>
		/// <param name="instNum"></param>
		/// <param name="cmds"></param>
		public static void AddCmdsInstanceScheme(int sch, int devSa, int instNum, CmdsTaskItem? cmds) {
			if (cmds is null) {
				return;
			}
			// The scheme value is sent first, and the next command applies it to the instance. The
			// order must be kept.
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(devSa, instNum, sch, 382));
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(devSa, instNum, 0, 350));
		}

		/// <summary>
		/// Adds commands to practical task description to change the instance filter.
		/// </summary>
		/// <param name="fil">0..15</param>
		/// <param name="devSa"></param>
		/// <param name="instNum"></param>
		/// <param name="cmds"></param>
		public static void AddCmdsInstanceFilter(int fil, int devSa, int instNum, CmdsTaskItem? cmds) {
			if (cmds is null) {
				return;
			}
			// heartbeat event filter
			//1 Gear is in reset state
			//2 Lamp failure
			//4 Reaction to ballast failures(ply 419 only)
			//8 flicker error
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(devSa, instNum, fil, 382));
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(devSa, instNum, 0, 383));
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(devSa, instNum, 0, 384));    //send prefix _384your value is 1_(Force HeartBeat Interval and OID for SpecialEvents)
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(devSa, instNum, 0, 351));     // ENABLE_EVENT_SCHEME = 351,  //IEC 62386-301 ed2.0
		}

		/// <summary>
		/// Adds commands to practical task description to change the instance priority.
		/// </summary>
		/// <param name="p"></param>
		/// <param name="devSa"></param>
		/// <param name="instNum"></param>
		/// <param name="cmds"></param>
		public static void AddCmdsInstancePriority(int p, int devSa, int instNum, CmdsTaskItem? cmds) {
			if (cmds is null) {
				return;
			}
			// The priority value precedes SET_INSTANCE_PRIMARY, which takes it from the preceding
			// command.
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(devSa, instNum, p, 382));        //send prefix _382your value is 1_(Instance Primary/Secondary)
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(devSa, instNum, 0, 344));// SET_INSTANCE_PRIMARY = 344,
		}
		public static void AddCmdsInstanceGroup0(int grp, int devSa, int instNum, CmdsTaskItem? cmds) {
			if (cmds is null) {
				return;
			}
			// The group number precedes the group command. Group0, Group1 and Group2 differ only
			// in the opcode, 347, 348 or 349.
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(devSa, instNum, grp, 382));       //_send prefix _382your value is group_(Specify the group that OccupancyInstances (Sensors) belong to)
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(devSa, instNum, 0, 347));   // SET_INSTANCE_GROUP_0 = 347, //IEC 62386-301 ed2.0
		}
		public static void AddCmdsInstanceGroup1(int grp, int devSa, int instNum, CmdsTaskItem? cmds) {
			if (cmds is null) {
				return;
			}
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(devSa, instNum, grp, 382));       //_send prefix _382your value is group_(Specify the group that OccupancyInstances (Sensors) belong to)
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(devSa, instNum, 0, 348));  // SET_INSTANCE_GROUP_1 = 348,    // IEC 62386-301 ed2.0
		}
		public static void AddCmdsInstanceGroup2(int grp, int devSa, int instNum, CmdsTaskItem? cmds) {
			if (cmds is null) {
				return;
			}
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(devSa, instNum, grp, 382));       // _send prefix _382your value is group_(Specify the group that OccupancyInstances (Sensors) belong to)
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(devSa, instNum, 0, 349));  // SET_INSTANCE_GROUP_2 = 349,    // IEC 62386-301 ed2.0
		}

		/// <summary>
		/// Adds commands to practical task description to configure a instance.
		/// </summary>
		/// <param name="opCode"></param>
		/// <param name="val"></param>
		/// <param name="devSa"></param>
		/// <param name="instNum"></param>
		/// <param name="cmds"></param>
		public static void AddCmdsInstance(int opCode, int val, int devSa, int instNum, CmdsTaskItem? cmds) {
			if (cmds is null) {
				return;
			}
			// The value goes first, and the opcode command that follows works on it.
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(devSa, instNum, val, 382));       // DTR0
			cmds.Cmds.Add(new Remote.Tasks.Dali2Cmds.CmdDali(devSa * 2 + 1, instNum, opCode, 8));
		}

		public static void SendAction(int gwSin, int act, int actSa, int actLevel = 0, int actScene = 0, int tc = 0, int tout = 0) {
			// actSa is a key from GetMapActionSa, not a bus address. It is converted before
			// sending.
			var addr = GetAddFromMapActionSa(actSa);
			// The scene number is sent only for GoToScene. Every other action sends actLevel.
			var val = act == (int)GearAction.A09GoToScene ? actScene : actLevel;
			var msg = Remote.Live.LiveMessageFactory.Instance.GetMsgBodyDali2Action(gwSin, act, addr, val, tc, tout);
			CtrlManager.Send(msg);
		}

		/// <summary>
		/// Labels for configuring gear and instance commands.
		/// </summary>
		/// <returns></returns>
		public static IDictionary<int, string> GetMapAction() {
			// The map is built once and then reused, so every caller gets the same instance. A
			// change made through the returned dictionary affects all later calls.
			if (_mapAction is not null) {
				return _mapAction;
			}
			_mapAction = new Dictionary<int, string> {
				{(int)GearAction.A00Off, Localization.Keys.Dali2.Cmd.Action.Val.A00Off },
				{(int)GearAction.A01Up, Localization.Keys.Dali2.Cmd.Action.Val.A01Up },
				{(int)GearAction.A02Down, Localization.Keys.Dali2.Cmd.Action.Val.A02Down },
				{(int)GearAction.A03RecallMin, Localization.Keys.Dali2.Cmd.Action.Val.A03RecallMin },
				{(int)GearAction.A04RecallMax, Localization.Keys.Dali2.Cmd.Action.Val.A04RecallMax },
				{(int)GearAction.A05StepUp, Localization.Keys.Dali2.Cmd.Action.Val.A05StepUp },
				{(int)GearAction.A06StepDown, Localization.Keys.Dali2.Cmd.Action.Val.A06StepDown },
				{(int)GearAction.A07OnAndStepUp, Localization.Keys.Dali2.Cmd.Action.Val.A07OnAndStepUp },
				{(int)GearAction.A08tepDownAndOff, Localization.Keys.Dali2.Cmd.Action.Val.A08tepDownAndOff },
				{(int)GearAction.A09GoToScene, Localization.Keys.Dali2.Cmd.Action.Val.A09GoToScene },
				{(int)GearAction.A10GoToLastActiveLevel, Localization.Keys.Dali2.Cmd.Action.Val.A10GoToLastActiveLevel },
				{(int)GearAction.A11Dapc, Localization.Keys.Dali2.Cmd.Action.Val.A11Dapc },
				{(int)GearAction.A12Identify, Localization.Keys.Dali2.Cmd.Action.Val.A12Identify },
			};
			return _mapAction;
		}

		public static string GetMapActionTxt(int act) {
			if (_mapAction is null) {
				// GetMapAction fills _mapAction as a side effect, and the return value is not
				// needed.
				GetMapAction();  // init
			}
			if (_mapAction is not null && _mapAction.ContainsKey(act)) {
				return _mapAction[act];
			}
			// An action with no label returns an empty string. This includes A13TimeoutReload,
			// A14TimeoutExit and A15GetStatus, which are not in the map.
			return string.Empty;
		}

		/// <summary>
		/// Labels for selecting gear address and groups.
		/// </summary>
		/// <returns></returns>
		public static IDictionary<int, string> GetMapActionSa() {
			if (_mapActionSa is not null) {
				return _mapActionSa;
			}
			_mapActionSa = new Dictionary<int, string> {
				{ 0, Localization.Keys.Dali2.Cmd.Address.Broadcast },
				{-1, Localization.Keys.Dali2.Cmd.Address.Selected },
				// dali address groups
				{ 1, $"{Localization.Keys.Dali2.Cmd.Address.Group} 01" },
				{ 2, $"{Localization.Keys.Dali2.Cmd.Address.Group} 02" },
				{ 3, $"{Localization.Keys.Dali2.Cmd.Address.Group} 03" },
				{ 4, $"{Localization.Keys.Dali2.Cmd.Address.Group} 04" },
				{ 5, $"{Localization.Keys.Dali2.Cmd.Address.Group} 05" },
				{ 6, $"{Localization.Keys.Dali2.Cmd.Address.Group} 06" },
				{ 7, $"{Localization.Keys.Dali2.Cmd.Address.Group} 07" },
				{ 8, $"{Localization.Keys.Dali2.Cmd.Address.Group} 08" },
				{ 9, $"{Localization.Keys.Dali2.Cmd.Address.Group} 09" },
				{ 10, $"{Localization.Keys.Dali2.Cmd.Address.Group} 10" },
				{ 11, $"{Localization.Keys.Dali2.Cmd.Address.Group} 11" },
				{ 12, $"{Localization.Keys.Dali2.Cmd.Address.Group} 12" },
				{ 13, $"{Localization.Keys.Dali2.Cmd.Address.Group} 13" },
				{ 14, $"{Localization.Keys.Dali2.Cmd.Address.Group} 14" },
				{ 15, $"{Localization.Keys.Dali2.Cmd.Address.Group} 15" },
				{ 16, $"{Localization.Keys.Dali2.Cmd.Address.Group} 16" },
			};
			// addresses
			for (int i = 0; i < 64; i++) {
				// The keys 17..80 carry the short address labels 0..63. These offsets must stay in
				// step with GetAddFromMapActionSa.
				_mapActionSa.Add(17 + i, i.ToString());
			}
			return _mapActionSa;
		}

		/// <summary>
		/// Labels for configuring a gear scene.
		/// </summary>
		/// <returns></returns>
		public static IDictionary<int, string> GetMapActionScene() {
			if (_mapActionScene is not null) {
				return _mapActionScene;
			}
			// https://www.dali-alliance.org/dali/downloads/DALI_Device_Type_6_20191001.pdf
			// 2.2.2 Level control gear that supports Device Type 6
			// 2.2.2.8.8 GoToScene 
			// The scene is defined by the scene number. If the AP for the scene is MASK, the actual
			// light output is unchanged. The fade time DTR0 needs to be set prior to this command
			_mapActionScene = new Dictionary<int, string>();
			// scenes
			for (int i = 1; i <= 16; i++) {
				// The keys are 0..15, but the labels shown are 1..16. Key 0 is labelled "1".
				_mapActionScene.Add(i - 1, i.ToString());
			}
			return _mapActionScene;
		}

		/// <summary>
		/// Transform 
		/// 0      as 127 (broadcast)
		/// 1..16  as group  64..79
		/// 17..80 as 0..63
		/// </summary>
		/// <param name="actSa"></param>
		/// <returns></returns>
		private static int GetAddFromMapActionSa(int actSa) {
			// This mirrors the keys of GetMapActionSa. Key 0 gives 127, key 5 gives 68 (group 05),
			// and key 20 gives 3.
			if (actSa == 0) {             // for broadcast
				return 127;
			}
			if (actSa < 17) { // for groups
				return 63 + actSa;
			}
			return actSa - 17;
		}

		private static ICtrlManager CtrlManager => global::FENTATIA.Model.CtrlManager.CtrlManager.Instance;

        // cmd selection

        public enum GearAction {
			/// <summary>
			/// The enum's int values serve as the map keys and the act values sent by SendAction.
			/// Inserting or reordering members shifts every value after that point.
			/// </summary>
			A00Off,
			A01Up,
			A02Down,
			A03RecallMin,
			A04RecallMax,
			A05StepUp,
			A06StepDown,
			A07OnAndStepUp,
			A08tepDownAndOff,
			A09GoToScene,
			A10GoToLastActiveLevel,
			A11Dapc,
			A12Identify,
			A13TimeoutReload,
			A14TimeoutExit,
			A15GetStatus,
		}
	}
}
