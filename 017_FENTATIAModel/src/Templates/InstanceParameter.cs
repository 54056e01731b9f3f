/*
 * Carries the values used to create an element instance: part number, name, location, family,
 * uids, revision, notes and extra data. The parameterless constructor sets every default, and each
 * other constructor chains to it before overriding some values, so unset values keep those
 * defaults. The part-number constructor also picks the network family from a few part numbers.
 */
namespace FENTATIA.Model.Templates
{
	using System;
	using System.Collections.Generic;

	using FENTATIA.Model.Extensions;
	using FENTATIA.Model.Installation;
	using FENTATIA.Model.Interfaces;

	using Common;

	public class InstanceParameter : IInstanceParameter
	{
		private string _partNumber;

		public InstanceParameter()
		{
            // PartNumber defaults to "NONE" and NetFamily to SmartDupline; both collections start
            // empty, not null.
            PartNumber = "NONE";
            UserSelectedName = String.Empty;
            Location = null;
            Family = ElementFamilies.Undefined;
            Uid = null;
            Revision = 0;
            UserNotes = string.Empty;
            DeveloperNotes = string.Empty;
            Visibility = Visibilities.Visible;
            Description = string.Empty;
            NetFamily = NetworkFamilies.SmartDupline;
            ModuleOrdinalCounter = null;
            ModuleFamilyCounter = null;
            RevisionSource = null;
            AdditionalUids	= new Dictionary<string, int>();
            JSonParameters  = new List<string>();
		}

		public InstanceParameter(string partNumber, string userSelName, ILocation location) : this()
		{
			PartNumber = partNumber;

            // Matching is exact and case-sensitive, and an unlisted part number keeps the
            // SmartDupline default. A null partNumber fails every literal test and reaches
            // IsLoRaSubmasterModule.
            if (partNumber == "SH2DUG24")
            {
                NetFamily = NetworkFamilies.SimpleDupline;
            }
            else if (partNumber == "SH2WBU230" || partNumber == "SH2WBU230N")
            {
                NetFamily = NetworkFamilies.WiDupline;
            }
            else if (partNumber == "SBP2MCG324")
            {
                NetFamily = NetworkFamilies.SmartDupline;
            }
            else if (partNumber.IsLoRaSubmasterModule())
            {
                NetFamily = NetworkFamilies.LoRaSubMaster;
            }
			UserSelectedName = userSelName;
			Location = location;
		}

		public InstanceParameter(ElementFamilies family, int? uid, string name, Visibilities visibility = Visibilities.Visible) : this()
		{
			Family = family;
			Uid = uid;
			UserSelectedName = name;
			Visibility = visibility;
		}

        public InstanceParameter(string partNumber, int progressivo) : this()
        {
            this.PartNumber = partNumber;
			// Reads PartNumber through its getter, so the name uses the GetPartNumber result:
			// "ABC" and 7 give "ABC-007", 1234 gives "ABC-1234", since PadLeft never truncates.
			this.UserSelectedName = this.PartNumber + "-" + progressivo.ToString().PadLeft(3, '0');
			// Takes the root location from Installation.GetInstance(), so an installation must
			// exist when this constructor runs.
			Location = Installation.GetInstance().RootLocation;
		}

        public string PartNumber
		{
			get
			{
				// The getter passes the stored value through GetPartNumber, so a read may differ
				// from what was set.
				return this.GetPartNumber(_partNumber);
			}

			set
			{
				_partNumber = value;
			}
		}

		public ElementFamilies Family { get; set; }

		public Visibilities Visibility { get; set; }

		public string UserSelectedName { get; set; }

		public int? ModuleOrdinalCounter { get; set; }

		public int? ModuleFamilyCounter { get; set; }

		public string Description { get; set; }

		public NetworkFamilies NetFamily { get; set; }

		public ILocation Location { get; set; }

        internal int? Uid { get; set; }

        internal int? SecondaryUid { get; set; }

		public byte Revision { get; set; }

        public ElementRevision.Sources? RevisionSource { get; set; }

		public string UserNotes { get; set; }

		public string DeveloperNotes { get; set; }

        public Dictionary<string, int> AdditionalUids { get; set; }

		public List<string> JSonParameters { get; set; }

        public string DctIdDriver { get; set; }

        public int DctIdConfiguration { get; set; }

        public string DctDriverVersion { get; set; }
	}
}
