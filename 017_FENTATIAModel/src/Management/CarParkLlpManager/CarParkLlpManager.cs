/*
 * Keeps an in-memory list of car park objects, each placed by lane, line and position, and answers
 * token requests that add, update, delete, query, reset or persist those placements.
 * OnProcessToken picks a handler from the request's runtime type; every handler reads or changes
 * the one shared list, and several call the lane and line allocators to pick the lowest free
 * number. Save and load hand the whole list and a configuration index to a repository. Static
 * helpers separately read and write a SerializableRoot as XML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using FENTATIA.DataAccess.Models.DbManagements.DbCarParkLlpManagers;
using FENTATIA.ObjectModel.Management.CarParkLlpManager;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Serializations.Common;
using FENTATIA.Model.Management.CarParkLlpManager.SerializzationElements;
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Request;
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response;

namespace FENTATIA.Model.Management.CarParkLlpManager
{
    /// <summary>
    /// Single shared manager reached through Instance; every handler works on the same
    /// CarParkLlpObjectList, so a change made by one request is seen by all later ones.
    /// </summary>
    public class CarParkLlpManager : Manager
    {
        /// <summary>
        /// Lowest value for lane, line or position; handlers treat 0 as "unassigned" or "any", so
        /// allocation starts at 1.
        /// </summary>
        public readonly int LaneLinePositionMinValue = 0;
        /// <summary>
        /// Upper bound for lane, line and position numbers; it also caps the allocator ranges and
        /// is the default free-run length when no occupied position ends a gap.
        /// </summary>
        public readonly int LaneLinePositionMaxValue = 255;
        private readonly IDbCarParkLlpManagerRepository _repository;

        /// <summary>
        /// The list is created before Reset() because OnReset in this class clears that list; the
        /// repository is assigned afterwards, so it is still null while Reset runs.
        /// </summary>
        public CarParkLlpManager()
        {
            CarParkLlpObjectList = new List<CarParkLlpObject>();
            Reset();
            _repository = new DbCarParkLlpManagerRepository();
        }

        /// <summary>
        /// Creates the shared instance once, the first time the type is used.
        /// </summary>
        static CarParkLlpManager()
        {
            if (Instance == null)
                Instance = new CarParkLlpManager();
        } 

        public static CarParkLlpManager Instance { get; private set; }
        protected List<CarParkLlpObject> CarParkLlpObjectList { get; private set; }

        /// <summary>
        /// Checks the request type against each handler in turn and runs the first match; an
        /// unmatched type returns null. Many handlers also return null, so a null result does not
        /// by itself mean the type was unknown.
        /// </summary>
        protected override TokenResponse OnProcessToken(TokenRequest token)
        {
            if (token is AddLlpElementTokenRequest)
                return OnProcessTokenAddLlpElementTokenRequest(token as AddLlpElementTokenRequest);

            if (token is DeleteLlpElementTokenRequest)
                return OnProcessTokenDeleteLlpElementTokenRequest(token as DeleteLlpElementTokenRequest);

            if (token is UpdateLlpElementTokenRequest)
                return OnProcessTokenUpdateLlpElementTokenRequest(token as UpdateLlpElementTokenRequest);

            if (token is GetLlpElementTokenRequest)
                return OnProcessTokenGetLlpElementTokenRequest(token as GetLlpElementTokenRequest);

            if (token is GetAllLlpElementTokenRequest)
                return OnProcessTokenGetAllLlpElementTokenRequest(token as GetAllLlpElementTokenRequest);

            if (token is GetFirstAvailableLlpElementTokenRequest)
                return OnProcessTokenGetFirstAvailableLlpElementTokenRequest(token as GetFirstAvailableLlpElementTokenRequest);

            if (token is GetFirstAvailableLineElementRequest)
                return OnProcessTokenGetFirstAvailableLineRequest(token as GetFirstAvailableLineElementRequest);

            if (token is GetFirstAvailableLaneElementRequest)
                return OnProcessTokenGetFirstAvailableLaneRequest(token as GetFirstAvailableLaneElementRequest);

            if (token is SaveToDbTokenRequest)
                return OnProcessTokenSaveToDbTokenRequest(token as SaveToDbTokenRequest);

            if (token is LoadToDbTokenRequest)
                return OnProcessTokenLoadToDbTokenRequest(token as LoadToDbTokenRequest);

            if (token is ResetLlpModuleTokenRequest)
                return OnProcessTokenResetLlpModuleTokenRequest(token as ResetLlpModuleTokenRequest);

            if (token is GetNeighboursTokenRequest)
                return OnProcessTokenGetNeighboursTokenRequest(token as GetNeighboursTokenRequest);

            if (token is GetAllAvailableLaneRequest)
                return OnProcessTokenGetAllAvailableLaneRequest(token as GetAllAvailableLaneRequest);

            return null;
        }

        /// <summary>
        /// Collects each distinct lane number from 1 through 254, so 0 (unassigned) and 255 are
        /// left out; the lanes come back in the order they first appear in the list, not sorted.
        /// </summary>
        private TokenResponse OnProcessTokenGetAllAvailableLaneRequest(GetAllAvailableLaneRequest request)
        {
            if (request == null) return null;

            var getAllAvailbaleLanesResult = CarParkLlpObjectList.Where(p => p.Lane > 0 && p.Lane < byte.MaxValue).Select(p => p.Lane).Distinct().ToList();
            return new GetAllAvailableLaneResponse(request, getAllAvailbaleLanesResult); 
        }

        private TokenResponse OnProcessTokenGetNeighboursTokenRequest(GetNeighboursTokenRequest request)
        {
            if (request == null) return null;

            int? neighbourUp = null;
            int? neighbourDown = null;

            // Only the first object with the id is used; the module itself may be of any object
            // type.
            var modules = CarParkLlpObjectList.Where(p => p.ObjectId == request.ModuleIdToCheck).ToList();

            if (modules.Any())
            {
                var withCarModule = modules.First();

                // A module at position 0 counts as unplaced and gets no neighbours; a module at
                // position 1 can still match an "up" object that sits at position 0.
                var up = CarParkLlpObjectList.Where(p => p.Lane == withCarModule.Lane && p.Line == withCarModule.Line && p.Position == withCarModule.Position - 1 && withCarModule.Position != 0 &&
                p.ObjectType == ObjectType.LaneLinePositionWithCarPosition).ToList();

                var down = CarParkLlpObjectList.Where(p => p.Lane == withCarModule.Lane && p.Line == withCarModule.Line && p.Position == withCarModule.Position + 1 && withCarModule.Position != 0 && p.ObjectType == ObjectType.LaneLinePositionWithCarPosition).ToList();
              
                if (up.Any()) neighbourUp = up.First().ObjectId;

                if (down.Any()) neighbourDown = down.First().ObjectId;

                return new GetNeighboursTokenResponse(request, neighbourUp , neighbourDown);
            }

            return new GetNeighboursTokenResponse(request, null, null);
        }

        /// <summary>
        /// For a known element, returns its current placement. Otherwise it proposes lane 0,
        /// position 0 and the lowest line number that no object uses.
        /// </summary>
        private TokenResponse OnProcessTokenGetFirstAvailableLineRequest(GetFirstAvailableLineElementRequest request)
        {
            if (request == null) return null;

            var findElementLl = CarParkLlpObjectList.Where(p => p.ObjectId == request.CurrentElementUid).ToList();

            if (findElementLl.Any())
            {
                return new GetFirstAvailableLineResponse(request, findElementLl[0].Lane, findElementLl[0].Line, findElementLl[0].Position);
            }

            int line = CalculateFirstAvailableLineValue();
            return new GetFirstAvailableLineResponse(request, 0, line, 0);
        }

        /// <summary>
        /// Same pattern as the line request: an existing element reports its placement, and an
        /// unknown one gets the lowest unused lane with line and position 0.
        /// </summary>
        private TokenResponse OnProcessTokenGetFirstAvailableLaneRequest(GetFirstAvailableLaneElementRequest request)
        {
            if (request == null) return null;

            var findElementLl = CarParkLlpObjectList.Where(p => p.ObjectId == request.CurrentElementUid).ToList();

            if (findElementLl.Any())
            {
                return new GetFirstAvailableLaneResponse(request, findElementLl[0].Lane, findElementLl[0].Line, findElementLl[0].Position);
            }
            
            int lane = CalculateFirstAvailableLaneValue();
            return new GetFirstAvailableLaneResponse(request, lane, 0, 0);
        }

        /// <summary>
        /// Finds the first gap in positions 1..254 on the element's lane and line, and how long
        /// that gap runs before an occupied position. For example, occupied positions {1, 2, 5}
        /// give position 3 and length 2 (at i = 5, 5 - 3). If the gap never ends, length stays 255.
        /// An unknown id returns lane, line and position 0 with length 255.
        /// </summary>
        private TokenResponse OnProcessTokenGetFirstAvailableLlpElementTokenRequest(GetFirstAvailableLlpElementTokenRequest request)
        {
            if (request == null) return null;

            int line = 0;
            int lane = 0;
            int position = 0;
            int length = LaneLinePositionMaxValue;

            var findElementLl = CarParkLlpObjectList.Where(p => p.ObjectId == request.ObjectId).ToList();

            if (findElementLl.Any())
            {
                var elementFinded = findElementLl.FirstOrDefault();
                if (elementFinded != null)
                {
                    line = elementFinded.Line;
                    lane = elementFinded.Lane;

                    // The element's own position counts as occupied, since it is in this lane and
                    // line.
                    var elementsFinded = CarParkLlpObjectList.Where(p => (p.Line == elementFinded.Line) && (p.Lane == elementFinded.Lane)).ToList();

                    // Used only as a set of the occupied positions; the duplicate check stops two
                    // objects that share a position from throwing on Add.
                    var sortedlist = new SortedList<int, int>();
                    foreach (var elementFind in elementsFinded)
                    {
                        if (!sortedlist.ContainsKey(elementFind.Position))
                        {
                            sortedlist.Add(elementFind.Position, elementFind.Position);
                        }
                    }

                    bool lockFound = false;
                    // Only the first missing position is recorded; the loop stops at the next
                    // occupied position after it. If 1..254 are all occupied, position stays 0.
                    for (int i = 1; i < LaneLinePositionMaxValue; i++)
                    {
                        if (!sortedlist.ContainsKey(i))
                        {
                            if (!lockFound)
                            {
                                lockFound = true;
                                position = i;
                            }
                        }

                        {
                            if (sortedlist.ContainsKey(i))
                            {
                                if (lockFound)
                                {
                                    length = i - position;
                                    break;
                                }
                                        
                            }
                        }

                    }
                }
            }

            return new GetFirstAvailableLlpElementTokenResponse(request, lane, line, position, length );
        }

        /// <summary>
        /// Passes the live list and the configuration index to the repository; no response is
        /// produced.
        /// </summary>
        private TokenResponse OnProcessTokenLoadToDbTokenRequest(LoadToDbTokenRequest request)
        {
            if (request == null) return null;

            _repository.LoadCarParkLlpManager(CarParkLlpObjectList, request.CurrentConfigurationIndex);

            return null;
        }

        /// <summary>
        /// Persists the current list under the given configuration index; no response is produced.
        /// </summary>
        private TokenResponse OnProcessTokenSaveToDbTokenRequest(SaveToDbTokenRequest request)
        {
            if (request == null) return null;

            _repository.SaveCarParkLlpManager(CarParkLlpObjectList, request.CurrentConfigurationIndex);

            return null;
        }

        private TokenResponse OnProcessTokenGetAllLlpElementTokenRequest(GetAllLlpElementTokenRequest request)
        {
            if (request == null) return null;

            // Returns a new list so callers cannot add or remove entries in the manager's list,
            // but the CarParkLlpObject instances inside are the same objects.
            return new GetAllLlpElementTokenResponse(request, new List<CarParkLlpObject>(CarParkLlpObjectList));
        }

        private TokenResponse OnProcessTokenGetLlpElementTokenRequest(GetLlpElementTokenRequest request)
        {
            if (request == null) return null;

            // If several objects share the id, the first one is returned.
            var findEl = CarParkLlpObjectList.Where(p => p.ObjectId == request.ObjectId).ToList();

            if (findEl.Any())
            {
                return new GetLlpElementTokenResponse(request, findEl.FirstOrDefault());
            }

            return new GetLlpElementTokenResponse(request, null);
        }

        /// <summary>
        /// Clears lane, line and position to 0 on matching LaneLinePositionWithCarPosition objects,
        /// with 0 in the request used as a wildcard. All zeros clears every such object. Lane only,
        /// line only, or lane and line select by those fields, and all three set selects one slot.
        /// A non-zero position with a zero lane or line matches no branch, so nothing is cleared.
        /// Returns null.
        /// </summary>
        private TokenResponse OnProcessTokenResetLlpModuleTokenRequest(ResetLlpModuleTokenRequest request)
        {
            if (request == null) return null;

            List<CarParkLlpObject> elementsFinded = new List<CarParkLlpObject>();

            if ((request.Lane == 0) && (request.Line == 0) && (request.Position == 0))
            {
                elementsFinded = CarParkLlpObjectList.Where(p =>
                    p.ObjectType == ObjectType.LaneLinePositionWithCarPosition).ToList();
            }
            else if ((request.Line == 0) && (request.Position == 0))
            {
                elementsFinded = CarParkLlpObjectList.Where(p => p.Lane == request.Lane && p.ObjectType == ObjectType.LaneLinePositionWithCarPosition).ToList();
            }
            else if ((request.Lane == 0) && (request.Position == 0))
            {
                elementsFinded = CarParkLlpObjectList.Where(p => p.Line == request.Line && p.ObjectType == ObjectType.LaneLinePositionWithCarPosition).ToList();

            }
            else if ((request.Position == 0))
            {
                elementsFinded = CarParkLlpObjectList.Where(p => p.Line == request.Line && p.Lane == request.Lane && p.ObjectType == ObjectType.LaneLinePositionWithCarPosition).ToList();
            }
            else if ((request.Lane != 0) && (request.Line != 0) && (request.Position != 0))
            {
                elementsFinded = CarParkLlpObjectList.Where(p => p.Line == request.Line && p.Lane == request.Lane && p.Position == request.Position && p.ObjectType == ObjectType.LaneLinePositionWithCarPosition).ToList();
            }

            // Changes the shared objects in place, so copies returned earlier by the get-all
            // request show the reset too.
            foreach (CarParkLlpObject element in elementsFinded)
            {
                element.Lane = 0;
                element.Line = 0;
                element.Position = 0;
            }
 
            return null;
        }

        /// <summary>
        /// Works as an upsert. Each existing object with the id gets only the fields the request
        /// supplies. With no match, a new object is built with type-based defaults, then any
        /// supplied lane, line or position overrides them.
        /// </summary>
        private TokenResponse OnProcessTokenUpdateLlpElementTokenRequest(UpdateLlpElementTokenRequest request)
        {
            if (request == null) return null;

            var findElementLl = CarParkLlpObjectList.Where(p => p.ObjectId == request.ObjectId).ToList();

            if (findElementLl.Any())
            {
                foreach (CarParkLlpObject module in findElementLl)
                {
                    if (request.Lane.HasValue) module.Lane = request.Lane.Value;
                    if (request.Line.HasValue) module.Line = request.Line.Value;
                    if (request.Position.HasValue) module.Position = request.Position.Value;
                }
            }
            else
            {
                CarParkLlpObject module =  new CarParkLlpObject();
                module.ObjectId = request.ObjectId;
                module.ObjectType = request.ObjType;
                // Each new object gets a fresh bay id from the shared identifier helper.
                module.BayId = UniqueIdentifierHelper.GetInstance().GetNewId();

                if (request.ObjType == ObjectType.LaneStartWithCarPosition)
                {
                    module.Lane = 0;
                    module.Line = 0;
                    module.Position = 0; 
                }
                else if (request.ObjType == ObjectType.CarLaneWithCarPosition)
                {
                    // The lane is picked by the allocator here, but a supplied request.Lane still
                    // replaces it below.
                    module.Lane = CalculateFirstAvailableLaneValue();
                    module.Line = 0;
                    module.Position = 0;
                }
                else if (request.ObjType == ObjectType.LaneLineWithCarPosition)
                {
                    if (request.Lane.HasValue) module.Lane = request.Lane.Value; 
                    module.Line = CalculateFirstAvailableLineValue();
                    module.Position = 0;
                }

                // These overrides run after the type defaults, so supplied values always win, even
                // over an allocated lane or line.
                if (request.Lane.HasValue) module.Lane = request.Lane.Value;  
                if (request.Line.HasValue) module.Line = request.Line.Value;
                if (request.Position.HasValue) module.Position = request.Position.Value;

                CarParkLlpObjectList.Add(module);
            }

            return null;
        }

        /// <summary>
        /// Always appends a new object, even if the id is already present; get and neighbour
        /// lookups then use the first match, and delete removes all of them. A car lane gets an
        /// allocated lane and ignores the request's numbers. A lane line gets an allocated line,
        /// keeps any supplied lane, and sets position to 0. Other types copy whichever numbers are
        /// supplied.
        /// </summary>
        private TokenResponse OnProcessTokenAddLlpElementTokenRequest(AddLlpElementTokenRequest request)
        {
            if (request == null) return null;

            CarParkLlpObject module = new CarParkLlpObject();
            module.ObjectId = request.ObjectId;
            module.ObjectType = request.ObjType;
            module.BayId = UniqueIdentifierHelper.GetInstance().GetNewId();

            if (request.ObjType == ObjectType.CarLaneWithCarPosition)
            {
                module.Lane = CalculateFirstAvailableLaneValue();
                module.Line = 0;
                module.Position = 0;
            }
            else if (request.ObjType == ObjectType.LaneLineWithCarPosition)
            {
                if (request.Lane.HasValue) module.Lane = request.Lane.Value;
                module.Line = CalculateFirstAvailableLineValue();
                module.Position = 0;
            }
            else
            {
                if (request.Lane.HasValue) module.Lane = request.Lane.Value;
                if (request.Line.HasValue) module.Line = request.Line.Value;
                if (request.Position.HasValue) module.Position = request.Position.Value;
            }

            CarParkLlpObjectList.Add(module);

            return null;
        }

        /// <summary>
        /// Returns the lowest line in 1..255 that no object uses, whatever its lane. With lines {0,
        /// 1, 2, 4} in use it returns 3. If all 255 are taken, FirstOrDefault gives 0.
        /// </summary>
        private int CalculateFirstAvailableLineValue()
        {
            IList<int> all = new List<int>();
            foreach (CarParkLlpObject module in CarParkLlpObjectList)
            {
                all.Add(module.Line);
            }

            int? firstAvaivableValue = Enumerable.Range(1, LaneLinePositionMaxValue).Except(all).FirstOrDefault();
            return firstAvaivableValue.Value;
        }


        /// <summary>
        /// Lane counterpart of the line allocator: lowest unused lane in 1..255, or 0 when every
        /// value is taken.
        /// </summary>
        private int CalculateFirstAvailableLaneValue()
        {
            IList<int> all = new List<int>();
            foreach (CarParkLlpObject module in CarParkLlpObjectList)
            {
                all.Add(module.Lane);
            }

            int? firstAvaivableValue = Enumerable.Range(1, LaneLinePositionMaxValue).Except(all).FirstOrDefault();
            return firstAvaivableValue.Value;
        }


        private TokenResponse OnProcessTokenDeleteLlpElementTokenRequest(DeleteLlpElementTokenRequest request)
        {
            if (request == null) return null;

            // The matches are copied into a list first so the loop can remove them from
            // CarParkLlpObjectList without changing the collection it is iterating.
            List<CarParkLlpObject> activeLlpElements = CarParkLlpObjectList.Where(p =>
                    p.ObjectId == request.ObjectId)
                .ToList();

            foreach (CarParkLlpObject llpModule in activeLlpElements)
            {
                CarParkLlpObjectList.Remove(llpModule);
            }

            return null;
        }

        /// <summary>
        /// Empties the shared list; the repository and the limit fields are left as they are.
        /// </summary>
        protected override void OnReset()
        {
            CarParkLlpObjectList.Clear();
        }

        /// <summary>
        /// Reads the whole file into memory, then deserializes it as a SerializableRoot.
        /// </summary>
        public static SerializableRoot GetSerializableRoot(string path)
        {
            var reader = new StreamReader(path);
            var doc = new StringBuilder(reader.ReadToEnd());
            return Load(doc);
        }

        private static SerializableRoot Load(StringBuilder theDoc)
        {
            // The reader is disposed once deserialization finishes.
            using (var stream = new StringBuilderReader(theDoc))
            {
                return LoadFromStreamReader(stream);
            }
        }

        private static SerializableRoot LoadFromStreamReader(System.IO.TextReader stream)
        {
            // The as-cast gives null when the root element deserializes to some other type.
            return CreateXmlSerializer().Deserialize(stream) as SerializableRoot;
        }

        /// <summary>
        /// Extra types let the serializer handle derived element types that the root's declared
        /// members do not name.
        /// </summary>
        private static XmlSerializer CreateXmlSerializer(Type[] extraTypes = null)
        {
            Type t = typeof(SerializableRoot);

            if (extraTypes == null)
            {
                return new XmlSerializer(t);
            }

            return new XmlSerializer(t, extraTypes);
        }

        /// <summary>
        /// Builds the serializer from the runtime type, so a subclass of SerializableRoot is
        /// written with its own members.
        /// </summary>
        private static string SaveToString(SerializableRoot serializableObject)
        {
            var ser = new XmlSerializer(serializableObject.GetType());
            using (var memory = new MemoryStream())
            {
                // UTF-8 without a byte-order mark, so the returned string does not begin with a
                // BOM character.
                UTF8Encoding encoding = new UTF8Encoding(false);
                using (var writer = new XmlTextWriter(memory, encoding))
                {
                    ser.Serialize(writer, serializableObject);
                    // GetBuffer can be longer than the data written, so only memory.Length bytes
                    // are decoded.
                    return Encoding.UTF8.GetString(memory.GetBuffer(), 0, (int)memory.Length);
                }
            }
        }
    }
}
