/*
 * Builds a fixed table of multi-state definitions, each a numbered list of named states under an
 * integer id, and picks the definition that fits one element of the current installation. The
 * constructor creates the private list and has Init fill it, while the static constructor stores
 * one shared instance in Instance. GetMultiStateInput finds the element by its primary uid and
 * maps its part number to a definition id. For two part numbers it also uses the secondary uid. It
 * then searches the read-only view of the list for that id, and returns null early for
 * non-Function elements or unlisted part numbers.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using FENTATIA.Model.Core;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet
{
	public class MultiStateInputRepository
	{
		/// <summary>
		/// Filled once by Init during construction and never changed afterwards; outside code only
		/// sees it through MultiStateInputList.
		/// </summary>
		private readonly IList<MultiState> _multiStateInputList;
		/// <summary>
		/// Evaluated on every access, so each lookup uses whatever installation GetInstance returns
		/// at that moment.
		/// </summary>
		private static Installation.Installation CurInstallation => Installation.Installation.GetInstance();

		/// <summary>
		/// Each get wraps the same backing list in a new ReadOnlyCollection, so callers cannot add
		/// or remove entries, but the MultiState objects they get are the ones held here.
		/// </summary>
		public IList<MultiState> MultiStateInputList => new ReadOnlyCollection<MultiState>(_multiStateInputList);

		/// <summary>
		/// Assigned only by the static constructor; the public constructor still lets other code
		/// create separate instances, each with its own freshly built list.
		/// </summary>
		public static MultiStateInputRepository Instance { get; private set; }

		static MultiStateInputRepository()
		{
			if (Instance == null)
			{
				Instance = new MultiStateInputRepository();
			}
		}

		public MultiStateInputRepository()
		{
			// The list must exist before Init runs, because Init adds to it directly.
			_multiStateInputList = new List<MultiState>();
			Init();
		}

		/// <summary>
		/// Definition ids run from 11 to 22 and then from 25 to 31, each used once, so the
		/// single-match lookup in GetMultiStateInput finds at most one entry. Each State gets a
		/// 1-based position, a name and a number, and the number does not always equal position
		/// minus one.
		/// </summary>
		private void Init()
		{
			var mi11 = new MultiState();
			mi11.ListState.Add(new State(1, "No_alarm", 0));
			mi11.ListState.Add(new State(2, "Alarm", 1));

			mi11.MultiStateId = 11;
			_multiStateInputList.Add(mi11);

			var mi12 = new MultiState();
			mi12.ListState.Add(new State(1, "Not_running", 0));
			mi12.ListState.Add(new State(2, "running", 1));
			mi12.MultiStateId = 12;
			_multiStateInputList.Add(mi12);


			var mi13 = new MultiState();
			mi13.ListState.Add(new State(1, "Not_running", 0));
			mi13.ListState.Add(new State(2, "Running", 1));
			mi13.ListState.Add(new State(3, "Pause", 2));
			mi13.MultiStateId = 13;
			_multiStateInputList.Add(mi13);

			var mi14 = new MultiState();
			mi14.ListState.Add(new State(1, "Siren_off", 0));
			mi14.ListState.Add(new State(2, "Siren_on", 1));
			mi14.MultiStateId = 14;
			_multiStateInputList.Add(mi14);


			// Here "On" comes first and carries 1, while "Off" second carries 0, the reverse order
			// of definition 30.
			var mi15 = new MultiState();
			mi15.ListState.Add(new State(1, "On", 1));
			mi15.ListState.Add(new State(2, "Off", 0));
			mi15.MultiStateId = 15;
			_multiStateInputList.Add(mi15);

			var mi16 = new MultiState();
			mi16.ListState.Add(new State(1, "Off", 0));
			mi16.ListState.Add(new State(2, "Heat_on", 1));
			mi16.ListState.Add(new State(3, "Cool_on", 2));
			mi16.ListState.Add(new State(4, "Heat_cool_on", 3));
			mi16.MultiStateId = 16;
			_multiStateInputList.Add(mi16);

			// Unlike the others, this definition has no state with number 0; its numbers start at
			// 1.
			var mi17 = new MultiState();
			mi17.ListState.Add(new State(1, "Heat", 1));
			mi17.ListState.Add(new State(2, "Cool", 2));
			mi17.ListState.Add(new State(3, "Heat_cool", 3));
			mi17.MultiStateId = 17;
			_multiStateInputList.Add(mi17);

			var mi18 = new MultiState();
			mi18.ListState.Add(new State(1, "Deactivated_with_no_sensors_active", 0));
			mi18.ListState.Add(new State(2, "Deactivated_with_sensor_active", 1));
			mi18.ListState.Add(new State(3, "Arming", 2));
			mi18.ListState.Add(new State(4, "All_armed", 3));
			mi18.ListState.Add(new State(5, "Armed_in_at_least_one_zone", 4));
			mi18.ListState.Add(new State(6, "Arming_with_sensor_active", 5));
			mi18.ListState.Add(new State(7, "Disarming", 6));
			mi18.ListState.Add(new State(8, "Alarm", 7));
			mi18.ListState.Add(new State(9, "Waiting_acknoledgement", 8));
			mi18.MultiStateId = 18;
			_multiStateInputList.Add(mi18);

			var mi19 = new MultiState();
			mi19.ListState.Add(new State(1, "Deactivated_with_no_sensors_active", 0));
			mi19.ListState.Add(new State(2, "Deactivated_with_sensor_active", 1));
			mi19.ListState.Add(new State(3, "Arming", 2));
			mi19.ListState.Add(new State(4, "Arming_with_sensor_active", 3));
			mi19.ListState.Add(new State(5, "Armed", 4));
			mi19.ListState.Add(new State(6, "Disarming", 6));
			mi19.ListState.Add(new State(7, "Alarm", 7));
			mi19.MultiStateId = 19;
			_multiStateInputList.Add(mi19);

			var mi20 = new MultiState();
			mi20.ListState.Add(new State(1, "stop", 0));
			mi20.ListState.Add(new State(2, "moving", 1));
			mi20.ListState.Add(new State(3, "moving_up", 2));
			mi20.ListState.Add(new State(4, "moving_down", 3));
			mi20.ListState.Add(new State(5, "moving_clock", 4));
			mi20.ListState.Add(new State(6, "moving_anticlock", 5));
			mi20.ListState.Add(new State(7, "reset_up", 6));
			mi20.ListState.Add(new State(8, "reset_down", 7));
			mi20.MultiStateId = 20;
			_multiStateInputList.Add(mi20);

			// The positions jump from 4 to 7, keeping the same position and number pairs that
			// definition 20 uses for its two reset states.
			var mi21 = new MultiState();
			mi21.ListState.Add(new State(1, "stop", 0));
			mi21.ListState.Add(new State(2, "moving", 1));
			mi21.ListState.Add(new State(3, "open", 2));
			mi21.ListState.Add(new State(4, "close", 3));
			mi21.ListState.Add(new State(7, "reset_up", 6));
			mi21.ListState.Add(new State(8, "reset_down", 7));
			mi21.MultiStateId = 21;
			_multiStateInputList.Add(mi21);

			var mi22 = new MultiState();
			mi22.ListState.Add(new State(1, "t_off", 0));
			mi22.ListState.Add(new State(2, "t1", 1));
			mi22.ListState.Add(new State(3, "t2", 2));
			mi22.ListState.Add(new State(4, "t3", 3));
			mi22.ListState.Add(new State(5, "t_manual", 4));
			mi22.MultiStateId = 22;
			_multiStateInputList.Add(mi22);


			var mi25 = new MultiState();
			mi25.ListState.Add(new State(1, "off", 0));
			mi25.ListState.Add(new State(2, "reverse", 1));
			mi25.ListState.Add(new State(3, "moving_up", 2));
			mi25.ListState.Add(new State(4, "moving_down", 3));
			mi25.MultiStateId = 25;
			_multiStateInputList.Add(mi25);

			var mi26 = new MultiState();
			mi26.ListState.Add(new State(1, "off", 0));
			mi26.ListState.Add(new State(2, "reverse", 1));
			mi26.ListState.Add(new State(3, "opening", 2));
			mi26.ListState.Add(new State(4, "closing", 3));
			mi26.MultiStateId = 26;
			_multiStateInputList.Add(mi26);


			var mi27 = new MultiState();
			mi27.ListState.Add(new State(1, "off", 0));
			mi27.ListState.Add(new State(2, "scenario_1", 1));
			mi27.ListState.Add(new State(3, "scenario_2", 2));
			mi27.ListState.Add(new State(4, "scenario_3", 3));
			mi27.ListState.Add(new State(5, "scenario_4", 4));
			mi27.ListState.Add(new State(6, "scenario_5", 5));
			mi27.ListState.Add(new State(7, "scenario_6", 6));
			mi27.ListState.Add(new State(8, "toggle", 7));
			mi27.ListState.Add(new State(9, "on", 8));
			mi27.ListState.Add(new State(10, "full_on", 9));
			mi27.MultiStateId = 27;
			_multiStateInputList.Add(mi27);

			// The numbers step by 3 (0, 3, 6, 9, 12) instead of by 1.
			var mi28 = new MultiState();
			mi28.ListState.Add(new State(1, "setpoint_heat", 0));
			mi28.ListState.Add(new State(2, "setpoint_cool", 3));
			mi28.ListState.Add(new State(3, "energy_save_heat", 6));
			mi28.ListState.Add(new State(4, "energy_save_cool", 9));
			mi28.ListState.Add(new State(5, "antifreeze", 12));
			mi28.MultiStateId = 28;
			_multiStateInputList.Add(mi28);


			var mi29 = new MultiState();
			mi29.ListState.Add(new State(1, "off", 0));
			mi29.ListState.Add(new State(2, "on", 1));
			mi29.ListState.Add(new State(3, "toggle", 2));
			mi29.MultiStateId = 29;
			_multiStateInputList.Add(mi29);

			var mi30 = new MultiState();
			mi30.ListState.Add(new State(1, "off", 0));
			mi30.ListState.Add(new State(2, "on", 1));
			mi30.MultiStateId = 30;
			_multiStateInputList.Add(mi30);

			var mi31 = new MultiState();
			mi31.ListState.Add(new State(1, "off", 0));
			mi31.ListState.Add(new State(2, "on", 1));
			mi31.MultiStateId = 31;
			_multiStateInputList.Add(mi31);
		}

		/// <summary>
		/// Returns null when the primary uid does not give a Function or the part number is not
		/// listed; otherwise it returns the result of the id lookup at the end.
		/// </summary>
		internal MultiState GetMultiStateInput(ElementQualifier elementQualifier)
		{
			var primaryUid = elementQualifier.PrimaryUId;
			var secondaryUid = elementQualifier.SecondaryUid;

			// Pattern matching both checks the type and binds element; anything that is not a
			// Function leaves the method before the switch.
			if (!(CurInstallation[primaryUid] is Function element))
			{
				return null;
			}

			// Stays null when a secondary-uid-dependent case matches none of its names; the final
			// lookup then compares every id against null and finds no match.
			int? multiStateInputId = default(int?);

			// Several part numbers share one id: 15 covers eight lighting, heating and gate parts,
			// and 12 covers the three timers plus playback.
			switch (element.PartNumber)
			{
				case "FN__LGT002":
				case "FN__LGT005":
				case "FN__CarHeating001":
				case "FN__DigitalThermostat010":
				case "FN__Multigate001":
					{
						multiStateInputId = 15;
						break;
					}

				case "FN__TempZone001":
					{
						// These checks are separate ifs, not else-ifs; since the compared names
						// differ, at most one of them can set the id for a given secondary uid.
						if (secondaryUid.Equals(PartialObjectName.State))
						{
							multiStateInputId = 16;
						}

						if (secondaryUid.Equals("T_Mode"))
						{
							multiStateInputId = 17;
						}

						// For example, a secondary uid of "Cool_selection" fails the first two
						// checks and sets id 22, the same definition as "Heat_selection".
						if (secondaryUid.Equals("Heat_selection") || secondaryUid.Equals("Cool_selection"))
						{
							multiStateInputId = 22;
						}

						break;
					}

				// The main and secondary intruder parts map to different definitions: 18 has nine
				// states and 19 has seven.
				case "FN__IntruderMain001":
					{
						multiStateInputId = 18;
						break;
					}
				case "FN__IntruderSec002":
					{
						multiStateInputId = 19;
						break;
					}

				case "FN__WaterAlarm001":
				case "FN__SmokeAlarm001":
					{
						multiStateInputId = 11;
						break;
					}
				case "FN__SIREN001":
					{
						multiStateInputId = 14;
						break;
					}
				case "FN__Rollerblind001":
				case "FN__Rollerblind002":
					{
						multiStateInputId = 20;
						break;
					}
				case "FN__WindowControl001":
					{
						multiStateInputId = 21;
						break;
					}
				// These three parts reuse definition 15, the same one as the group at the top of
				// the switch.
				case "FN__LGT014":
				case "FN__TempSysCool001":
				case "FN__TempSysHeat002":
				{
					multiStateInputId = 15;
					break;
				}

                case "FN__Timer001":
				case "FN__Timer002":
				case "FN__Timer003":
				{
					multiStateInputId = 12;
					break;
				}

                case "FN__Sequence001":
				case "FN__DimmerSequence001":
                {
					multiStateInputId = 13;
					break;
				}

                case "FN__Playback001":
                {
					multiStateInputId = 12;
					break;
				}

                // Definitions 25 and 26 have the same numbers as each other and differ only in
                // their state names.
                case "FN__Rollerblind010":
				{
					multiStateInputId = 25;
					break;
				}

				case "FN__WindowControl010":
				{
					multiStateInputId = 26;
					break;
				}

				case "FN_LightGroupCommand001":
				{
					multiStateInputId = 29;
					break;
				}

				// Same pattern as the temperature zone case: the State name gives 15,
				// "Active_temperature_set" gives 28, and either status name gives 22.
				case "FN__TemperatureRegulation010":
				{
					if (secondaryUid.Equals(PartialObjectName.State))
					{
						multiStateInputId = 15;
					}

					if (secondaryUid.Equals("Active_temperature_set"))
					{
						multiStateInputId = 28;
					}

					if (secondaryUid.Equals("Heating_status") || secondaryUid.Equals("Cooling_status"))
					{
						multiStateInputId = 22;
					}

					break;
				}

				case "FN__Switch":
				{
					multiStateInputId = 30;
					break;
				}

				case "FN__SmartLight":
				{
					multiStateInputId = 31;
					break;
				}

				// Unlisted part numbers return null directly, without searching the list.
				default:
					return null;
			}

			// The search runs over the read-only view. The message text is passed in case more
			// than one definition shares the id, which Init does not produce.
			return MultiStateInputList.GetSingleOrDefault(m => m.MultiStateId == multiStateInputId,
						$"In MultiStateInputList: MultiStateInput with MultiStateId: {multiStateInputId} has more then one occurence",
						"BacnetManager");
		}
	}
}
