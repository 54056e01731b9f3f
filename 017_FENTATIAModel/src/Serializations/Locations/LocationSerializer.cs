/*
 * Builds the locations XML document for an installation. Init copies every location into a fresh
 * LLocations keyed by UId, writing ids in invariant culture, and GetDocument hands that object to
 * LLocations.TransalteToXML. Init must run before GetDocument, which otherwise passes a null
 * Locations.
 */
using System.Globalization;
using System.Text;
using FENTATIA.Model.Core;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Parameters;
using FENTATIA.Model.AccessPolicies;

namespace FENTATIA.Model.Serializations.Locations
{
    internal class LocationSerializer : Serializer<LocationTags>
    {
        private LLocations Locations { get; set; }

        public override void Init(FENTATIA.Model.Installation.Installation inst)
        {
            this.Locations = new LLocations();

            foreach (ILocation lcn in this.Installation.AllLocations)
            {
                // Dictionary.Add throws ArgumentException if two locations share a UId. A location
                // with no parent gets ParentId "-1", and the cast to AbstractElement throws
                // InvalidCastException for an ILocation that does not derive from it.
                this.Locations.LocationList.Add(lcn.UId, new LLocation() 
                                                            { 
                                                                UniqueId = lcn.UId.ToString(CultureInfo.InvariantCulture), 
                                                                DisplayName = lcn.Name, 
                                                                DebugName = ((AbstractElement)lcn).GetDebugName(), 
                                                                ParentId = lcn.Parent != null ? lcn.Parent.UId.ToString(CultureInfo.InvariantCulture) : "-1"
                                                            });
            }

        }

        public override StringBuilder GetDocument(bool isInfoToolDocument = false)
        {
            return LLocations.TransalteToXML(this.Locations);
        }

        /// <summary>
        /// Each access returns the ParameterManager singleton instead of a stored reference;
        /// AccessManager does the same for AccessPolicyManager.
        /// </summary>
        public ParameterManager ParamManager 
        {
            get
            {
                return ParameterManager.GetInstance();
            }
        }

        public AccessPolicyManager AccessManager
        {
            get
            {
                return AccessPolicyManager.GetInstance();
            }
        }
    }
}
