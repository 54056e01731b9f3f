/*
 * Rebuilds a project from a JSON payload sent once over a local TCP socket, and offers helpers
 * that fill the current project with every location kind, module and function for test runs. The
 * import maps each incoming UId to the UId of the newly created object. For that reason locations
 * are created first, then the modules that point at them, then the BACnet settings that point at
 * modules. All work goes through the Project singleton and the factories, and the BACnet gateway
 * is rebuilt only after its objects are edited.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Locations;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.GatewayBacnet;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.TestAutomation
{
    public class ImportOldConfigurations
    {
        /// <summary>
        /// Blocks until one client connects to loopback port 5000, reads everything it sends, stops
        /// listening and then imports; each call gives exactly one import, and no reply is written
        /// back.
        /// </summary>
        public void ServerStart()
        {
            TcpListener server = new TcpListener(IPAddress.Loopback, 5000);
            server.Start();
            Console.WriteLine("Server in ascolto sulla porta 5000...");

            var rawdata = new List<BaseElement>();

            var jsonData = string.Empty;
            // Richiesta iniziale
            using (TcpClient client = server.AcceptTcpClient())
            {
                // Both timeouts are 60000 ms, so a Read that sees no data for 60 seconds throws
                // IOException, which ServerStart does not catch.
                client.ReceiveTimeout = 60000;
                client.SendTimeout = 60000;

                using (NetworkStream stream = client.GetStream())
                using (MemoryStream ms = new MemoryStream())
                {
                    byte[] buffer = new byte[4096];
                    int bytesRead;

                    // Read returns 0 only when the sender shuts down its side, so the client must
                    // close or half-close after sending the JSON; otherwise this loop waits until
                    // the timeout.
                    while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        ms.Write(buffer, 0, bytesRead);
                    }

                    jsonData = Encoding.UTF8.GetString(ms.ToArray());
                }

                client.Close();
                
                // The listener stops after the first client, so later connection attempts are
                // refused until ServerStart is called again.
                server.Stop();
                Console.WriteLine("Server stopped.");

            }

            var rrr = Prj.GetAllNetworks();

            // Maps from UIds in the payload to UIds assigned by the project; modules find their
            // location and submaster, and BACnet entries find their owner, through these maps.
            Dictionary<int, int> modUids = new Dictionary<int, int>();
            Dictionary<int, int> locUids = new Dictionary<int, int>();

            BaseElement config = null;
            try
            {
                // Malformed JSON is swallowed and leaves config null, so the call ends without
                // importing anything or reporting an error.
                config = JsonConvert.DeserializeObject<BaseElement>(jsonData);
            }
            catch (System.Exception e) { }

            if (config != null)
            {
                // OrderBy on a bool puts false before true, so entries with part number LC__LOC000
                // come last and the rest keep their order; for [A:LC__LOC000, B] the order is B,
                // A. If the payload has no UWP4Location, the list is null and OrderBy throws
                // ArgumentNullException.
                foreach (var loc in config.UWP4Location.OrderBy(t => t.PartNumber == "LC__LOC000"))
                {
                    if (loc != null)
                    {
                        // The installation root is not created; its incoming UId is mapped to
                        // project UId 1, so anything placed in it lands on location 1.
                        if (loc.Family != "Location__InstallationRoot")
                        {
                            var locIdx = ConvertPartNumber(loc.Family);

                            ILocation location = FactoryMain.GetLocation(null, null, locIdx);

                            var ppp = loc.LocationPath;

                            location.Name = loc.Name.FromBase64String(true);
                            Prj.Insert(location);
                            Prj.AddToBeRefreshed(location.UId);

                            // Dictionary.Add throws ArgumentException if the payload repeats a
                            // UId, which aborts the rest of the import.
                            locUids.Add(loc.UId, location.UId);
                        }
                        else
                        {
                            locUids.Add(loc.UId, 1);
                        }
                    }
                }


                foreach (var mod in config.UWP4Module)
                {
                    if (mod != null)
                    {
                        var modType = mod.PartNumber;

                        IModule module = FactoryModule.GetNewModule(modType, null, false);

                        // Part numbers the factory does not know give null and are skipped, so
                        // they never enter modUids and cannot serve as a submaster or BACnet
                        // owner.
                        if (module != null)
                        {
                            // The indexer throws KeyNotFoundException when the module's location
                            // was not imported.
                            module.ParentLoc = Prj.GetLocation(locUids[mod.CurrentLocationUId]) as ILocation;


                            // The SIN text is parsed into a SinObject and its integer form is
                            // written to the global property; if that property is not a BaseSin,
                            // the as-cast gives null and the line after next throws
                            // NullReferenceException.
                            var globalProperty = module.GetGlobalProperty() as BaseSin;
                            SinObject sinObj = new SinObject(0);
                            SinHelper.SetFromTxt(mod.FormattedSin, sinObj);
                            globalProperty.Sin.Value = sinObj.SinInt;

                            module.Name = mod.Name.FromBase64String(true);

                            modUids.Add(mod.UId, module.UId);

                            if(module.Family.IsMasterGenerator())
                            {
                                module.ParentMod = module;
                                module.Provider = module;
                            }
                            else if (modUids.ContainsKey(mod.SubmasterUId))
                            {
                                // A submaster is found only if it came earlier in the list,
                                // because modUids fills in list order; with [slave, master] the
                                // slave gets neither parent nor provider.
                                var smUid = modUids[mod.SubmasterUId];
                                var smodule = Prj.AllModules.Where(s => s.UId == smUid).ToList();
                                module.Provider = module.ParentMod = smodule.Any() ? smodule.FirstOrDefault() : null;
                            }
                                

                            Prj.Insert(module);
                            Prj.AddToBeRefreshed(module.UId);
                        }
                    }
                }

                foreach (var fun in config.UWP4Function)
                {

                }


                // Providers are created after every module is inserted and then read as a
                // dictionary keyed by project module UId.
                var bn = GatewayBacnet.GatewayBacnet.Instance;
                bn.CreateProviders();
                var bnProvidersUID = bn.GetBacnetProviders();
                foreach (var ubn in config.UWP4Bacnet)
                {
                    // FirstOrDefault on the dictionary yields a pair with key and value 0 when the
                    // owner is unmapped or OwnerUId is null, so the lookup then uses UId 0.
                    var newModUid = modUids.FirstOrDefault(p => p.Key == ubn.OwnerUId);

                    if(bnProvidersUID.ContainsKey(newModUid.Value))
                    {
                        foreach(var bnobj in bnProvidersUID[newModUid.Value].Objects)
                        {
                            // Objects are matched by Index against the payload's Ordinal; a null
                            // InstanceNumber becomes 0, and OverwriteInstance is set on every
                            // matched object.
                            if (bnobj.Index == ubn.Ordinal)
                            {
                                bnobj.Published = ubn.IsPublished;
                                bnobj.InstanceUser = ubn.InstanceNumber ?? 0;
                                bnobj.OverwriteInstance = true;
                            }
                        }
                    }
                }

                bn.RebuildDataAccessRepository();
                bn.UpdatePublishedProviders();
            }
        }

        /// <summary>
        /// Maps a location family string to its enum; both Location__Default and any unknown string
        /// give Loc00Default, while Location__Level gets its own Loc00Level.
        /// </summary>
        private ObjectTypes.LocIndexEnum ConvertPartNumber(string partNumber)
        {
            switch (partNumber)
            {
                case "Location__Default":
                    return ObjectTypes.LocIndexEnum.Loc00Default;
                case "Location__House":
                    return ObjectTypes.LocIndexEnum.Loc10House;
                case "Location__Building":
                    return ObjectTypes.LocIndexEnum.Loc04Building;
                case "Location__Floor":
                    return ObjectTypes.LocIndexEnum.Loc07Floor;
                case "Location__Flat":
                    return ObjectTypes.LocIndexEnum.Loc06Flat;
                case "Location__Rooms":
                    return ObjectTypes.LocIndexEnum.Loc17Rooms;
                case "Location__Room":
                    return ObjectTypes.LocIndexEnum.Loc16Room;
                case "Location__Walls":
                    return ObjectTypes.LocIndexEnum.Loc19Walls;
                case "Location__Wall":
                    return ObjectTypes.LocIndexEnum.Loc18Wall;
                case "Location__Cabinet":
                    return ObjectTypes.LocIndexEnum.Loc05Cabinet;
                case "Location__Box":
                    return ObjectTypes.LocIndexEnum.Loc03Box;
                case "Location__Garage":
                    return ObjectTypes.LocIndexEnum.Loc08Garage;
                case "Location__Bathroom":
                    return ObjectTypes.LocIndexEnum.Loc01Bathroom;
                case "Location__Bathroom2":
                    return ObjectTypes.LocIndexEnum.Loc02Bathroom2;
                case "Location__Kitchen":
                    return ObjectTypes.LocIndexEnum.Loc12Kitchen;
                case "Location__Livingroom":
                    return ObjectTypes.LocIndexEnum.Loc13Livingroom;
                case "Location__Garden":
                    return ObjectTypes.LocIndexEnum.Loc09Garden;
                case "Location__Office":
                    return ObjectTypes.LocIndexEnum.Loc15Office;
                case "Location__Level":
                    return ObjectTypes.LocIndexEnum.Loc00Level;

                default:
                    return ObjectTypes.LocIndexEnum.Loc00Default;
            }
        }

        #region AutomationTool
        Project.Project Prj => Project.Project.GetInstance();

        /// <summary>
        /// Creates and inserts one location for every LocIndexEnum value, with no parent passed to
        /// the factory.
        /// </summary>
        public void AddLocation()
        {
            var locations = (ObjectTypes.LocIndexEnum[])Enum.GetValues(typeof(ObjectTypes.LocIndexEnum));
            foreach (var locEnum in locations)
            {
                var location = FactoryMain.GetLocation(null, null, locEnum);
                Prj.Insert(location);
                Prj.AddToBeRefreshed(location.UId);
            }
        }

        public void AddModule()
        {
            // The first existing location, or null when the project has none; every module gets
            // this same parent.
            var loc = Prj.GetAllLocations().FirstOrDefault();
            // Part numbers beginning with FN_, in any letter case, are skipped; the rest are tried
            // one by one, and those the factory rejects are ignored.
            foreach (var pn in Common.PartNumbersString.PartNumbers.Where(p => !p.ToUpper().StartsWith("FN_")))
            {
                var module = FactoryModule.GetNewModule(pn, null, false);
                if (module == null) continue;
                module.ParentLoc = loc;
                Prj.Insert(module);
                Prj.AddToBeRefreshed(module.UId);
            }
        }

        public void AddFunction()
        {
            try
            {
                string nspace = "UWP.Model.Core.Functions.v2";
                // Finds every class in the executing assembly whose namespace equals this string
                // exactly; sub-namespaces are not included.
                var types = Assembly.GetExecutingAssembly().GetTypes().Where(t => t.IsClass && t.Namespace == nspace);
                var fnList = types.ToList();
                int i = 0;

                foreach (var fncType in fnList)
                {
                    object[] args = null;

                    // Every argument is null: the array is sized to the first public constructor's
                    // parameter count, or to two when the type has no public constructor.
                    if (fncType.GetConstructors().Any())
                    {
                        args = new object[fncType.GetConstructors()[0].GetParameters().Length];
                    }
                    else
                    {
                        args = new object[2];
                    }

                    // A type that is not an FnBase throws InvalidCastException here; any exception
                    // jumps to the empty catch and ends the loop, so the remaining types are not
                    // added.
                    var function = (FnBase)Activator.CreateInstance(fncType, args);
                    // The running counter makes names distinct, so a function named X becomes X 0
                    // and the next one gets 1.
                    function.RawFunction.Name = $"{function.RawFunction.Name} {i++}";
                    var loc = Prj.GetAllLocations().FirstOrDefault();
                    if (loc == null)
                    {
                        // If the project has no location, a default one is created as its own
                        // parent, module and provider, and then inserted.
                        loc = FactoryMain.GetLocation(null, null, ObjectTypes.LocIndexEnum.Loc00Default);
                        loc.ParentLoc = loc;
                        loc.ParentMod = loc;
                        loc.Provider = loc;

                        Prj.Insert(loc);

                    }

                    function.RawFunction.ParentLoc = loc;

                    function.PostSetupFunction();
                    Prj.Insert(function.RawFunction);
                    Prj.AddToBeRefreshed(function.RawFunction.UId);
                }

                OptionManager.Instance.UpdateAllSignalLinks();

            }
            catch (Exception er)
            {

            }
        }
        #endregion
    }

    public class BaseElement
    {
        public List<UWP4Location> UWP4Location { get; set; }
        public List<UWP4Module> UWP4Module { get; set; }
        public List<UWP4Function> UWP4Function { get; set; }
        public List<UWP4Bacnet> UWP4Bacnet { get; set; }

    }


    /// <summary>
    /// With NullValueHandling.Ignore, a JSON null is skipped when reading, so int properties keep 0
    /// instead of failing and strings stay null.
    /// </summary>
    public class UWP4Location
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PartNumber { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Family { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Uri LocationPath { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int UId { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int ParentLocationUId { get; set; }
    }

    public class UWP4Module
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int SubmasterUId { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int UId { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PartNumber { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string FormattedSin { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int CurrentLocationUId { get; set; }
    }

    public class UWP4Function
    {

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PartNumber { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Family { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Uri LocationPath { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int UId { get; set; }


        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int CurrentLocationUId { get; set; }
    }

    public class UWP4Bacnet
    {
        /// <summary>
        /// Here UId and ObjectType are strings and OwnerUId and InstanceNumber are nullable ints,
        /// unlike the int UIds of the other payload types.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? OwnerUId { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string UId { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ObjectType { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? InstanceNumber { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool IsPublished { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int Ordinal { get; set; }
    }
}
