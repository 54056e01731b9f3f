/*
 * Builds an outgoing command that sends raw smart-bus frames to one or more subnets. AddMessage
 * groups frames by SIN address into SubnetSmartMsg entries and updates NumOfSubnets when an entry
 * is added. For each subnet, serialization writes its address, a literal 1, the message id, the
 * mode and the bytes from ToByteArray, after the subnet count.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.RawBusAccess
{
	[Serializable()]
	public class RawBusAccess_SendSmartDupline : BaseCommand.BaseCommand
	{
		private const int SMART_DUPLINE_COMMAND_BYTE_LENGHT = 5;

		public RawBusAccess_SendSmartDupline() : base(ConfiguratorCommands.RawBusAccess_SendSmartDupline)
		{
			this.MessagesList = new List<SubnetSmartMsg>();
			// Starts at 1 while the list is empty; AddMessage sets it to the list count when it
			// adds a subnet entry.
			this.NumOfSubnets = 1;
		}

		#region [ DATAMEMBER ]
		public int NumOfSubnets { get; internal set; }
		public List<SubnetSmartMsg> MessagesList { get; internal set; }
		#endregion ////[ DATAMEMBER ]

		public void AddMessage(string subNetSin, byte[] commmandBytes) 
		{
			// AddMessage only adds an entry when none exists for this address, so through this
			// path an address has at most one entry and SingleOrDefault finds it.
			SubnetSmartMsg subnetMessage = this.MessagesList.SingleOrDefault(m => m.SinAddress == subNetSin);

			if (null == subnetMessage)
			{
				subnetMessage = new SubnetSmartMsg(subNetSin);
				this.MessagesList.Add(subnetMessage);
				this.NumOfSubnets = this.MessagesList.Count;
			}

			subnetMessage.AddSmartCommand(commmandBytes);
		}

		protected override void SerializeOptionalParams(IDataFormatter formatter)
		{
			base.SerializeOptionalParams(formatter);

			formatter.WriteObjectAs(this.NumOfSubnets);

			foreach (SubnetSmartMsg sMegToSend in this.MessagesList)
			{
				formatter.WriteObjectAs(sMegToSend.SinAddress);
				// The literal 1 matches ToByteArray, which yields one frame per subnet.
				formatter.WriteObjectAs(1);
				formatter.WriteObjectAs(sMegToSend.MessageId);
				formatter.WriteObjectAs(sMegToSend.Mode);
				formatter.WriteCollectionOf(sMegToSend.ToByteArray());
			}
		}

		#region [ INNER STRUTCTURE ]
		[Serializable()]
		public class SubnetSmartMsg
		{
			public SubnetSmartMsg(string sin)
			{
				this.SinAddress = sin;
				this.SmartCommands = new List<byte[]>();
				this.MessageId = 0;
				this.Mode = 0;
			}

			#region [ DATAMEMBER ]
			public string SinAddress { get; internal set; }
			public int MessageId { get; set; }
			public int Mode { get; set; }
			public List<byte[]> SmartCommands { get; internal set; }
			#endregion ////[ DATAMEMBER ]

			public void AddSmartCommand(byte[] msg)
			{
				this.SmartCommands.Add(msg);
			}

			public byte[] ToByteArray()
			{
				// NOTE: if several messages shall be supported, this has to be changed
				return this.SmartCommands[0].ToArray();
			}
		}
		#endregion ////[ INNER STRUTCTURE ]
	}
}
