/*
 * Parses the module-search notification into one SubnetSearchInfo per subnet slot.
 * DeserializeOptionalParams reads the controller info, the searching flag and a submaster count,
 * then reads each submaster's header and module records and stores the result by slot. The reads
 * must follow the exact sequence of the incoming data, so every field is read even when a record
 * is later dropped.
 */
using System.Collections.Generic;

using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.SubnetManager;

namespace FENTATIA.IO.RemoteCommands.Notifications
{
	#region Definitions

	[System.Serializable]
	public class Notify_SearchModules : NotifyBase
	{
		public enum SubnetSlots
		{
			Slot_Undefined,
			Slot_1,
			Slot_2,
			Slot_3,
			Slot_4,
			Slot_5,
			Slot_6,
			Slot_7
		}

		public enum SubnetType
		{
			Unknown,
			Smart,
			Widup,
			Dupline,
			WidupV2,
			CarPark
		}

		[System.Serializable]
		// Do NOT rename this class or serialization info will be broken
		public class SubnetSearchInfo
		{

			public uint SubMasterSIN { get; private set; }
			public SubnetSlots Subnet { get; private set; }
			public SubnetType SubnetType { get; private set; }
			public string SubMasterFw { get; private set; }
			public List<MacInfo> Modules { get; private set; }

			public SubnetSearchInfo()
			{
				SubMasterSIN = 0;
				Subnet = SubnetSlots.Slot_Undefined;
				SubnetType = SubnetType.Unknown;
				SubMasterFw = string.Empty;
				Modules = new List<MacInfo>();

			}
			public SubnetSearchInfo(uint subMasterSin, SubnetSlots subnet, SubnetType subnetType, string revision)
				: this()
			{
				SubMasterSIN = subMasterSin;
				Subnet = subnet;
				SubnetType = subnetType;
				SubMasterFw = revision;
			}

			/// <summary>
			/// Skips a module that is already present, as judged by MacInfo's equality.
			/// </summary>
			public void AddModule(MacInfo module)
			{
				if (!Modules.Contains(module))
				{
					Modules.Add(module);
				}
			}
		}

		#region Properties

		public bool IsSearchingModules { get; private set; }
		public Dictionary<SubnetSlots, SubnetSearchInfo> SubnetsInformation { get; private set; }

		#endregion

		public Notify_SearchModules() : base(BaseCommand.ConfiguratorCommands.Notify_SearchModules)
		{
			SubnetsInformation = new Dictionary<SubnetSlots, SubnetSearchInfo>();
			IsSearchingModules = false;
		}

		protected override void DeserializeOptionalParams(IDataFormatter formatter)
		{
			ReadControllerInfo(formatter);

			IsSearchingModules = formatter.ReadObjectAs<bool>();

			uint numSubmasters = formatter.ReadObjectAs<uint>();
			// The count is unsigned, so this returns only when it is 0.
			if (numSubmasters <= 0)
			{
				return; // No submasters sent
			}

			for (int i = 0; i < numSubmasters; i++)
			{
				// Each submaster header is its SIN, subnet type, revision and slot, followed by a
				// module count.
				uint subSubMasterSin = formatter.ReadObjectAs<uint>(); //Id= -> product->SubMasterSIN
				var subnetType = (SubnetType)formatter.ReadObjectAs<int>(); //Subnet Type
				string subRevision = formatter.ReadObjectAs<string>(); // =Rev
				SubnetSlots subSubnet = (SubnetSlots)formatter.ReadObjectAs<uint>(); //Slot= -> Subnet
				var newSubnetSearchInfo = new SubnetSearchInfo(subSubMasterSin, subSubnet, subnetType, subRevision);
				uint numModules = formatter.ReadObjectAs<uint>() ;
				for (int j = 0; j < numModules; j++)
				{
					// Each module is seven unsigned values in this order, optionally followed by a
					// timeout.
					var newRecord = new MacInfo();
					newRecord.MacHigher = formatter.ReadObjectAs<uint>();
					newRecord.MacHigh = formatter.ReadObjectAs<uint>();
					newRecord.MacMed = formatter.ReadObjectAs<uint>();
					newRecord.MacLow = formatter.ReadObjectAs<uint>();
					newRecord.Family = formatter.ReadObjectAs<uint>();
					newRecord.SubFamily = formatter.ReadObjectAs<uint>();
					newRecord.FwRevision = formatter.ReadObjectAs<uint>();
					// The timeout is optional: it is consumed only when the next value is a 32-bit
					// integer; otherwise that value is left for the next read.
					if (formatter.NextDataType() == DataType.Integer32)
					{
						newRecord.Timeout = formatter.ReadObjectAs<int>();
					}

					newSubnetSearchInfo.AddModule(newRecord);
				}

				// When two submasters report the same slot, the first is kept; both were fully
				// read, so the data that follows stays aligned.
				if (!SubnetsInformation.ContainsKey(newSubnetSearchInfo.Subnet))
				{
					SubnetsInformation.Add(newSubnetSearchInfo.Subnet, newSubnetSearchInfo);
				}
			}
		}
	}

	#endregion
}
