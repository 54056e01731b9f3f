/*
 * Turns an in-memory driver model into an XML document and writes it out signed, as a file or a
 * string. ExportDriver is the entry point: it checks its argument and hands off to
 * PrepareDriverData, which creates the root element and adds the general, configuration, option,
 * port and address sections, in that order. The configuration section goes deeper, through groups,
 * nested subgroups, per-phase frames and variables, trends and superframes, each built by its own
 * helper. Every helper only reads the model and returns new elements, or null when there is
 * nothing to write. LINQ to XML drops null content, so an empty section leaves no element at all.
 * GetDriverFileName, SaveToFile and SaveToString work on the finished document, and the two save
 * methods sign its text before returning or writing it.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Text;
using System.Collections.Generic;
using FENTATIA.DataAccess.DriverEditorEngine.Extensions;
using FENTATIA.DataAccess.DriverEditorEngine.Data.Extensions;
using FENTATIA.DataAccess.DriverEditorEngine.Helpers;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.Extensions;

namespace FENTATIA.DataAccess.DriverEditorEngine.Engine
{
    /// <summary>
    /// Instances hold no state of their own. The only shared state is the static file helper, which
    /// every instance uses and which lives for the whole process.
    /// </summary>
    public class DriverXmlExporter
    {
        /// <summary>
        /// Stays null until first used, then is created lazily by the FileHelper property. Tests
        /// can set it in advance through SetTestingInstance.
        /// </summary>
        private static IFileHelper _fileHelper;

        //*************************************************************************
        // Driver xml exporter constructor             
        //*************************************************************************
        public DriverXmlExporter()
        {

        }
        //*************************************************************************
        // Method to set params for mock tests     
        // Inputs:
        //---------
        // newInstance    : Instance parameter
        //*************************************************************************
        internal static void SetTestingInstance(IFileHelper newInstance)
        {
            // Overwrites the static helper for all instances. It must be called before the first
            // SaveToFile, or the default UTF-8 helper created by then is the one in use until this
            // runs.
            _fileHelper = newInstance;
        }
        //*************************************************************************
        // Inject helper via injection         
        //*************************************************************************
        private static IFileHelper FileHelper
        {
            get
            {
                // Creates the default helper only when none was set, so an instance set by a test
                // is kept. This check is not guarded by a lock.
                _fileHelper ??= new FileHelper(Encoding.UTF8);
                return _fileHelper;
            }
        }        
        //*************************************************************************
        // Method to export to xml format driver     
        // Inputs:
        //---------
        // driveItem      : DriverItem object
        // 
        // Output
        // --------
        // xml document of the driver (null on error)
        //*************************************************************************
        public XDocument ExportDriver(DriverItem driverItem)
        {
            // Every failure is swallowed here and turned into a null result, including a null
            // argument and any null member hit while building. Callers must therefore check for
            // null rather than catch.
            try
            {
                // Throws inside the try on purpose: the catch below logs the error and the method
                // returns null, so a null driver never reaches the builders.
                if (driverItem == null ){ throw new ArgumentNullException("driver item null argument"); }

                // The whole document is built in one pass. An exception in any section drops the
                // partial tree, and the catch ends with null.
                return PrepareDriverData(driverItem);
            }
            catch (Exception ex)
            {
                // Errors are only written to the console. Nothing is rethrown, so the caller sees
                // just the null result.
                Console.WriteLine("Exception caught exporting in XML document");
                Console.WriteLine(ex.ToString());
            }
            return null;
        }
        //*************************************************************************
        // Method to get the name of the xml file to save   
        // Inputs:
        //---------
        // driveItem      : DriverItem object
        // 
        // Output
        // --------
        // file name (string)
        //*************************************************************************
        public string GetDriverFileName(DriverItem driverItem)
        {
            // Returns the empty string when driverItem is null. The result is a bare name, with no
            // folder part.
            var fileName = string.Empty;

            if (driverItem != null)
            {
                // Picks a one-letter type prefix. Digital and every unlisted label get "E", the
                // same as EnergyMeter, so the prefix alone does not tell those apart.
                var prefix = driverItem.IdTypeLabel switch
                {
                    IdTypeLabelEnum.EnergyMeter => "E",
                    IdTypeLabelEnum.Generic => "G",
                    IdTypeLabelEnum.PvInverter => "I",
                    IdTypeLabelEnum.Digital => "E",
                    _ => "E",
                };

                // These characters are passed to ReplaceAll together with the underscore, for both
                // the brand and the name.
                char[] specialChars = new char[] { '#', ';', '&', '.', '"', '\'', ',', '\\', '/', ':', '!', '?', '*', '$', '{', '}', '[', ']', '(', ')', '@', '>', '<', '|', ' ', '+', '=', '%', '~', '^' };
                var underscore = '_';

                // Brand and name are treated in the same way. Their cleaned text becomes the
                // middle and last parts of the name.
                string brandFolder = driverItem.Brand.ReplaceAll(specialChars, underscore);
                string driverName = driverItem.Name.ReplaceAll(specialChars, underscore);

                // Builds prefix, brand and name joined by underscores. For example, PvInverter
                // with brand "Acme" and name "M100" gives "I_Acme_M100.xml".
                fileName = $"{prefix}_{brandFolder}_{driverName}.xml";
            }

            return fileName;
        }
        //*************************************************************************
        // Method to save the signed xml driver to file   
        // Inputs:
        //---------
        // xml        : xml file object
        // filePath   : complete file path
        // 
        // Output
        // --------
        // true if no errors
        //*************************************************************************
        public bool SaveToFile(XDocument xml, string filePath)
        {
            // Tracks failure rather than success, so the method returns true only when the
            // document is non-null and both signing and writing finish without throwing.
            bool isErrors = false;

            // A null document counts as an error. Nothing is written, and the method returns
            // false.
            if (xml == null)
            {
                isErrors = true;
            }
            else
            {
                try
                {
                    // The text is signed with its XML declaration included, and the signed string
                    // that comes back is what is saved, not the bare XML.
                    var generateSignature = DriverSignature.GenerateSignature(xml.ToStringWithXmlDeclaration());
                    // Writes through the shared static helper. It is UTF-8 by default, or the test
                    // instance when one has been injected.
                    FileHelper.WriteFileAsText(filePath, generateSignature);
                }
                catch (Exception ex)
                {
                    // Any signing or write failure is turned into a false return and logged to the
                    // console. Nothing is rethrown.
                    isErrors = true;
                    Console.WriteLine(ex.ToString());
                }
            }

            return !isErrors;
        }
        //*************************************************************************
        // Method to get the signed driver in string format   
        // Inputs:
        //---------
        // xml        : xml object
        // 
        // Output
        // --------
        // sring driver
        //*************************************************************************
        public string SaveToString(XDocument xml)
        {
            // Gives the same signed text that SaveToFile writes, or an empty string for a null
            // document or a failed signature. Callers cannot tell those two cases apart.
            var output = string.Empty;

            if (xml != null)
            {
                try
                {
                    // The declaration is included before signing, which matches SaveToFile, so
                    // both paths sign the same text.
                    output = DriverSignature.GenerateSignature(xml.ToStringWithXmlDeclaration());
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
            }

            return output;
        }
        //**********************************************************************
        // Method to export tree                                               
        // Inputs:                                                             
        // -------                                                             
        // driverItem               : driver item to export in xml format
        //                                                                     
        // Output:                                                             
        // -------                                                             
        // Xdocument to save in file      
        //**********************************************************************
        private XDocument PrepareDriverData(DriverItem driverItem)
        {
            //*************** XML NAMESPACE
            XNamespace xmlns = XNamespace.Get("http://www.w3.org/2001/XMLSchema-instance");
            // Creates the standard XML Schema instance namespace and a namespace object for the
            // schema file name. The second is used only as an attribute value, where it is written
            // as its plain name.
            XNamespace noNamespaceSchemaLocation = XNamespace.Get("driver_schema.xsd");

            // The root carries the xsi prefix declaration and the noNamespaceSchemaLocation
            // attribute, which points the file at the schema by name.
            var exportFile = new XDocument(
                new XDeclaration("1.0", "UTF-8", null),
                new XElement("EOS_driver",
                    new XAttribute(XNamespace.Xmlns + "xsi", xmlns),
                    new XAttribute(xmlns + "noNamespaceSchemaLocation", noNamespaceSchemaLocation)
                )
            );

            //*************** PREPARE GENERAL DATA
            exportFile.Element("EOS_driver").Add(PrepareDriverGeneralData(driverItem));

            //*************** PREPARE CONFIGURATION DATA
            exportFile.Element("EOS_driver").Add(PrepareDriverConfigurationData(driverItem));

            //*************** PREPARE DRIVER OPTION DATA (TIMINGS)
            exportFile.Element("EOS_driver").Add(PrepareDriverOptionData(driverItem));

            //*************** PREPARE COMPORT DATA
            exportFile.Element("EOS_driver").Add(PrepareDriverComportData(driverItem));

            //*************** PREPARE ADDRESS DATA
            exportFile.Element("EOS_driver").Add(PrepareDriverAddressData(driverItem));


            // The order of the Add calls above fixes the order of the root's children: general,
            // configurations, options, comPort, then one addresses element per address entry.
            return exportFile;
        }

        private IEnumerable<XElement> PrepareDriverAddressData(DriverItem driverItem)
        {
            // With a null or empty list the iterator yields nothing, so the root gets no addresses
            // element at all, not an empty one.
            if (driverItem.DriverAddessList != null && driverItem.DriverAddessList.Any())//addresses
            {
                // Each yield is lazy. The root's Add enumerates the sequence at once, so these
                // elements are built while PrepareDriverData runs.
                foreach (var driveaddres in driverItem.DriverAddessList)
                {
                    var nodeAddress = new XElement("addresses");
                    // The device is written as its integer value, not its name.
                    nodeAddress.Add(new XElement("device", (int)driveaddres.Device));

                    // A missing address number still gives an empty numaddr element, so every
                    // addresses entry has the same children.
                    if (!string.IsNullOrEmpty(driveaddres.NumAddr))
                        nodeAddress.Add(new XElement("numaddr", driveaddres.NumAddr));
                    else
                        nodeAddress.Add(new XElement("numaddr"));

                    //*************** FRAMES/ADDRESSES DATA
                    nodeAddress.Add(new XElement("add1",
                                                new XElement("value", driveaddres.Addr1),
                                                new XElement("value_min", driveaddres.Addr1Min),
                                                new XElement("value_max", driveaddres.Addr1Max)
                                            ));
                    // Each of the three address slots gets the same value, value_min, value_max
                    // layout, taken from the matching numbered properties.
                    nodeAddress.Add(new XElement("add2",
                                                new XElement("value", driveaddres.Addr2),
                                                new XElement("value_min", driveaddres.Addr2Min),
                                                new XElement("value_max", driveaddres.Addr2Max)
                                            ));
                    nodeAddress.Add(new XElement("add3",
                                                new XElement("value", driveaddres.Addr3),
                                                new XElement("value_min", driveaddres.Addr3Min),
                                                new XElement("value_max", driveaddres.Addr3Max)
                                            ));

                    // One addresses element is yielded per list entry, in list order.
                    yield return nodeAddress;
                }
            }
        }

        private XElement PrepareDriverComportData(DriverItem driverItem)
        {
            // Always written, whatever the port type, so the TCP fields and the serial fields both
            // appear in every file. The port type is stored as an integer, and the TCP port as its
            // string form.
            return new XElement("comPort",
                                    new XElement("type", (int)driverItem.PortType),
                                    new XElement("ipaddress", driverItem.TCPaddress),
                                    new XElement("port", driverItem.TCPport.ToString()),
                                    new XElement("baud", driverItem.BaudRate),
                                    new XElement("data", driverItem.DataBits),
                                    new XElement("stop", driverItem.StopBit),
                                    new XElement("parity", driverItem.Parity)
                                );
        }

        private XElement PrepareDriverOptionData(DriverItem driverItem)
        {
            // DriverOpt must not be null. A null here throws, and ExportDriver then returns null.
            // Several XML names differ from the property names: interframetime comes from
            // DelayOnNextFrame, and timeout from FrameTimeoutResponse.
            return new XElement("options",
                                    new XElement("maxframelen", driverItem.DriverOpt.MaxFrameLen),
                                    new XElement("interframetime", driverItem.DriverOpt.DelayOnNextFrame),
                                    new XElement("interframetimeMin", driverItem.DriverOpt.DelayOnNextFrameMin),
                                    new XElement("interframetimeMax", driverItem.DriverOpt.DelayOnNextFrameMax),
                                    new XElement("delayOnFrameReplay", driverItem.DriverOpt.DelayOnFrameReplay),
                                    new XElement("delayOnFrameReplayMin", driverItem.DriverOpt.DelayOnFrameReplayMin),
                                    new XElement("delayOnFrameReplayMax", driverItem.DriverOpt.DelayOnFrameReplayMax),
                                    new XElement("delayOnSlaveChange", driverItem.DriverOpt.DelayOnSlaveChange),
                                    new XElement("delayOnSlaveChangeMin", driverItem.DriverOpt.DelayOnSlaveChangeMin),
                                    new XElement("delayOnSlaveChangeMax", driverItem.DriverOpt.DelayOnSlaveChangeMax),
                                    new XElement("timeout", driverItem.DriverOpt.FrameTimeoutResponse),
                                    new XElement("timeoutMin", driverItem.DriverOpt.FrameTimeoutResponseMin),
                                    new XElement("timeoutMax", driverItem.DriverOpt.FrameTimeoutResponseMax),
                                    new XElement("tcpConnectionTimeout", driverItem.DriverOpt.TcpConnectionTimeout),
                                    new XElement("tcpConnectionTimeoutMin", driverItem.DriverOpt.TcpConnectionTimeoutMin),
                                    new XElement("tcpConnectionTimeoutMax", driverItem.DriverOpt.TcpConnectionTimeoutMax),
                                    new XElement("delayOnTcpReConnection", driverItem.DriverOpt.DelayOnTcpReConnection),
                                    new XElement("delayOnTcpReConnectionMin", driverItem.DriverOpt.DelayOnTcpReConnectionMin),
                                    new XElement("delayOnTcpReConnectionMax", driverItem.DriverOpt.DelayOnTcpReConnectionMax),
                                    new XElement("frameRepetitionOnError", driverItem.DriverOpt.FrameRepetitionOnError)
                                    );
        }

        private XElement PrepareDriverConfigurationData(DriverItem driverItem)
        {
            // The configurations element is always written, even for a driver with no
            // configurations.
            var nodeConfigs = new XElement("configurations");
            // configsnum is copied from the ConfigsNum property, not counted from
            // ConfigurationList, so the two can disagree.
            nodeConfigs.Add(new XElement("configsnum", driverItem.ConfigsNum));
            // A null list gives a configurations element that holds only configsnum.
            if (driverItem.ConfigurationList != null)
            {
                foreach (var drvConfig in driverItem.ConfigurationList)
                {
                    // Each configuration holds its id, name and group count, then its groups,
                    // trends and superframes, in that order.
                    var nodeConfig = new XElement("configuration");
                    nodeConfig.Add(new XElement("idDrvConfig", drvConfig.IdDrvConfig));
                    nodeConfig.Add(new XElement("name", drvConfig.Name));
                    // groupsnum is copied from GroupNumber, not counted from GroupList.
                    nodeConfig.Add(new XElement("groupsnum", drvConfig.GroupNumber));

                    //*************** GROUPS DATA
                    nodeConfig.Add(PrepareDriverGroupData(nodeConfig, drvConfig));

                    //*************** TRENDS DATA
                    nodeConfig.Add(PrepareDriverTrendData(nodeConfig, drvConfig));

                    //*************** SUPERFRAMES DATA
                    nodeConfig.Add(PrepareDriverSuperFrameData(nodeConfig, drvConfig));

                    //*************** Add to "configurations" node
                    nodeConfigs.Add(nodeConfig);
                }
            }

            return nodeConfigs;
        }

        private XElement PrepareDriverTrendData(XElement nodeConfig, DriverConfiguration drvConfig)
        {
            // Stays null when there are no trends. The caller's Add then skips it, so no empty
            // trends element appears.
            XElement nodeTrends = null;
            if (drvConfig.TrendList != null && drvConfig.TrendList.Any()) //trends
            {
                nodeTrends = new XElement("trends");

                foreach (var drvTrend in drvConfig.TrendList)
                {
                    var nodeTrend = new XElement("trend");
                    // The trend keeps its stored id, so references to it remain valid after
                    // export.
                    nodeTrend.Add(new XElement("trendid", drvTrend.IdDrvTrend));
                    nodeTrend.Add(new XElement("name", drvTrend.Name));
                    // The boolean is written as 1 or 0, not as true or false.
                    nodeTrend.Add(new XElement("enabled", drvTrend.Enable ? 1 : 0));
                    nodeTrend.Add(new XElement("note", drvTrend.Notes));
                    // The vars child comes back null when the trend has no variables, and is then
                    // left out.
                    nodeTrend.Add(PrepareDriverTrendDataVars(nodeTrend, drvTrend));

                    nodeTrends.Add(nodeTrend);
                }
            }

            return nodeTrends;
        }

        private XElement PrepareDriverTrendDataVars(XElement nodeTrnd, DriverTrend drvTrend)
        {
            // Stays null for a trend with no variables, so the caller omits the vars element.
            XElement nodeVars = null;
            if (drvTrend.VarList != null && drvTrend.VarList.Any())
            {
                nodeVars = new XElement("vars");

                foreach (var variable in drvTrend.VarList)
                {                    
                    var nodeVar = new XElement("var");
                    // Each trend variable records the id of the group it belongs to, its name, its
                    // type and its display color.
                    nodeVar.Add(new XElement("idDrvGroup", variable.IdDrvGroup));
                    nodeVar.Add(new XElement("varname", variable.Name));
                    nodeVar.Add(new XElement("type", variable.Type));
                    nodeVar.Add(new XElement("color", variable.Color));                    
                    nodeVars.Add(nodeVar);
                }
            }

            return nodeVars;
        }

        private IEnumerable<XElement> PrepareDriverGroupData(XElement nodeConfig, DriverConfiguration drvConfig)
        {
            // A null or empty group list yields nothing, so the configuration gets no group
            // elements.
            if (drvConfig.GroupList != null && drvConfig.GroupList.Any()) //groups
            {
                foreach (var drvGroup in drvConfig.GroupList)
                {
                    // The children are added in a fixed order: ids, category, enable,
                    // dependencies, contributive, labels, type, variables, frames, instrument
                    // type, write settings, template flags and subgroups.
                    var nodeGroup = new XElement("group");
                    // The group's own id and its parent's id are written together, so the
                    // hierarchy can be rebuilt from the flat values.
                    nodeGroup.Add(new XElement("idDrvGroupParent", drvGroup.IdDriverGroupParent));
                    nodeGroup.Add(new XElement("idDrvGroup", drvGroup.IdDriverGroup));
                    // Enums such as category and group type are written as integers, and flags as
                    // 1 or 0.
                    nodeGroup.Add(new XElement("category", (int)drvGroup.Category));
                    nodeGroup.Add(new XElement("groupEnable", drvGroup.Enable ? 1 : 0));
                    // The dependences element is left out when the group has none, because the
                    // helper returns null.
                    nodeGroup.Add(PrepareDriverGroupDependencies(nodeGroup, drvGroup));
                    nodeGroup.Add(new XElement("contributive", drvGroup.Contributive ? 1 : 0));
                    // labelDevice is always present, even when empty, unlike dependences.
                    nodeGroup.Add(PrepareDriverGroupLabels(nodeGroup, drvGroup));
                    nodeGroup.Add(new XElement("type", (int)drvGroup.GroupType));
                    // Adds zero or more variables blocks, one for each phase that has variables.
                    nodeGroup.Add(PrepareDriverGroupVariableData(nodeGroup, drvGroup));
                    // Adds zero or more frames blocks, one for each phase that has frames.
                    nodeGroup.Add(PrepareDriverGroupFrameData(nodeGroup, drvGroup).ToList());
                    nodeGroup.Add(new XElement("instrumtype", (int)drvGroup.InstrumType));

                    // The write timer and init mode are written only for digital or analogue
                    // output groups. Every other group type omits both elements.
                    if (drvGroup.GroupType == GroupType.DIGITAL_OUT || drvGroup.GroupType == GroupType.ANALOGUE_OUT)
                    {
                        nodeGroup.Add(new XElement("writeFrameRefreshTimer", drvGroup.WriteFrameRefreshTimer));
                        // The init mode is written as its integer value.
                        nodeGroup.Add(new XElement("writeFrameInitMode", (int)drvGroup.WriteFrameInitMode));
                    }

                    nodeGroup.Add(new XElement("isgrouptemplate", drvGroup.IsGroupTemplate ? 1 : 0));
                    nodeGroup.Add(new XElement("istemplateoffset", drvGroup.IsTemplateOffset ? 1 : 0));
                    // templateoffset is always written, even when IsTemplateOffset is false.
                    nodeGroup.Add(new XElement("templateoffset", drvGroup.TemplateOffset));
                    nodeGroup.Add(new XElement("usestrictframes", drvGroup.UseStrictFrames ? 1 : 0));
                    //*************** SUBGROUPS (OPTIONAL)
                    nodeGroup.Add(PrepareDriverSubGroupData(nodeGroup, drvGroup));
                    
                    yield return nodeGroup;
                }
            }
        }

        private IEnumerable<XElement> PrepareDriverSubGroupData(XElement nodeGroupParent, DriverGroup drvGroupParent)
        {
            // Stops the recursion. A group with a null or empty SubGroupsList yields nothing.
            if (drvGroupParent.SubGroupsList != null && drvGroupParent.SubGroupsList.Any()) //subgroups
            {
                foreach (var drvGroup in drvGroupParent.SubGroupsList)
                {                 

                    // Uses the same layout as a top-level group. Only the element name, subgroup,
                    // is different.
                    var nodeGroup = new XElement("subgroup");
                    nodeGroup.Add(new XElement("idDrvGroupParent", drvGroup.IdDriverGroupParent));
                    nodeGroup.Add(new XElement("idDrvGroup", drvGroup.IdDriverGroup));
                    nodeGroup.Add(new XElement("category", (int)drvGroup.Category));
                    nodeGroup.Add(new XElement("groupEnable", drvGroup.Enable ? 1 : 0));
                    nodeGroup.Add(PrepareDriverGroupDependencies(nodeGroup, drvGroup));
                    nodeGroup.Add(new XElement("contributive", drvGroup.Contributive ? 1 : 0));
                    nodeGroup.Add(PrepareDriverGroupLabels(nodeGroup, drvGroup));
                    nodeGroup.Add(new XElement("type", (int)drvGroup.GroupType));
                    nodeGroup.Add(PrepareDriverGroupVariableData(nodeGroup, drvGroup));
                    nodeGroup.Add(PrepareDriverGroupFrameData(nodeGroup, drvGroup).ToList());
                    nodeGroup.Add(new XElement("instrumtype", (int)drvGroup.InstrumType));

                    if (drvGroup.GroupType == GroupType.DIGITAL_OUT || drvGroup.GroupType == GroupType.ANALOGUE_OUT)
                    {
                        nodeGroup.Add(new XElement("writeFrameRefreshTimer", drvGroup.WriteFrameRefreshTimer));
                        nodeGroup.Add(new XElement("writeFrameInitMode", (int)drvGroup.WriteFrameInitMode));
                    }

                    nodeGroup.Add(new XElement("isgrouptemplate", drvGroup.IsGroupTemplate ? 1 : 0));
                    nodeGroup.Add(new XElement("istemplateoffset", drvGroup.IsTemplateOffset ? 1 : 0));
                    nodeGroup.Add(new XElement("templateoffset", drvGroup.TemplateOffset));
                    nodeGroup.Add(new XElement("usestrictframes", drvGroup.UseStrictFrames ? 1 : 0));
                    //*************** SUBGROUPS (OPTIONAL)
                    nodeGroup.Add(PrepareDriverSubGroupData(nodeGroup, drvGroup));
                   
                    // Each subgroup is yielded in list order and added inside its parent's
                    // element.
                    yield return nodeGroup;
                }
            }
        }

        private XElement PrepareDriverGroupDependencies(XElement nodeGroups, DriverGroup drvGroup)
        {
            // Stays null when there are no dependencies, so the group gets no dependences element.
            XElement nodeDependencies = null;

            if (drvGroup.Dependencies != null && drvGroup.Dependencies.Any())
            {
                nodeDependencies = new XElement("dependences");
                foreach (var depGroup in drvGroup.Dependencies)
                {
                    // Each dependency is written as a plain group id under the element name
                    // idDrvGroup.
                    nodeDependencies.Add(new XElement("idDrvGroup", depGroup));
                }
            }

            return nodeDependencies;
        }

        private XElement PrepareDriverSuperFrameData(XElement nodeConfig, DriverConfiguration drvConfig)
        {
            // Stays null when the configuration has no superframes, so the element is left out.
            XElement nodeSuperFrame = null;

            if (drvConfig.SuperFrameLst != null && drvConfig.SuperFrameLst.Any())
            {
                nodeSuperFrame = new XElement("superframes");
                foreach (var superName in drvConfig.SuperFrameLst)
                {
                    var nodeFrame = new XElement("frame");
                    // The stored superframe id is kept. Frames point back to it through their own
                    // superframeid element.
                    nodeFrame.Add(new XElement("superframeid", superName.IdDrvSuperFrame));
                    nodeFrame.Add(new XElement("framename", superName.Name));
                    // The start address comes from StartAddressHexGet, which frames also use, so
                    // superframes and frames write addresses the same way.
                    nodeFrame.Add(new XElement("startadd", superName.StartAddressHexGet()));
                    nodeFrame.Add(new XElement("framelen", superName.Length));

                    nodeSuperFrame.Add(nodeFrame);
                }
            }

            return nodeSuperFrame;
        }

        /// <summary>
        /// Frames are written in one "frames" block per phase, from TRIPHASE (0) through L3 (3)
        /// inclusive. A frame whose PhaseId lies outside that range is never written. Phases with
        /// no frames produce no block.
        /// </summary>
        private IEnumerable<XElement> PrepareDriverGroupFrameData(XElement nodeGroups, DriverGroup drvGroup)
        {
            if (drvGroup.FrameList != null && drvGroup.FrameList.Any())
            {
                // Walks the phases in ascending order, so the frames blocks always come out in
                // that order, whatever the order of FrameList.
                for (var phaseId = (int)PhaseIdEnum.TRIPHASE; phaseId <= (int)PhaseIdEnum.L3; phaseId++)
                {
                    // PhaseId is compared with the integer loop value. The filter is lazy and runs
                    // again for the Any check and for the loop below.
                    var drvFrameList = drvGroup.FrameList.Where(v => v.PhaseId == phaseId);

                    // Skipping phases with no frames means a missing phase never gives an empty
                    // frames block.
                    if (drvFrameList.Any())
                    {
                        var nodeVar = new XElement("frames");
                        // phaseid is written as a number, the integer value of the phase.
                        nodeVar.Add(new XElement("phaseid", phaseId));

                        if (drvGroup.FrameList != null)
                        {
                            foreach (var drvFrame in drvFrameList)
                            {
                                var variable = new XElement("frame");
                                variable.Add(new XElement("framename", drvFrame.Name));
                                // The frame type is written as eight upper-case hex digits with
                                // zero padding. For example, 255 becomes "000000FF".
                                variable.Add(new XElement("frametype", $"{drvFrame.FrameType:X8}"));
                                // VarsStr is copied as one text value, not split into separate
                                // elements.
                                variable.Add(new XElement("vars", drvFrame.VarsStr));
                                variable.Add(new XElement("startadd", drvFrame.StartAddressHexGet()));
                                variable.Add(new XElement("priority", drvFrame.Priority));

                                // superframeid appears only for frames linked to a superframe. An
                                // id of zero or less means no link, and the element is left out.
                                if (drvFrame.IdDrvSuperFrame > 0)
                                    variable.Add(new XElement("superframeid", drvFrame.IdDrvSuperFrame));

                                nodeVar.Add(variable);
                            }
                        }

                        // The block is yielded after all frames of this phase have been added to
                        // it.
                        yield return nodeVar;
                    }
                }
            };
        }
        //*************************************************************************
        // Method to export the group variables, grouped by polling phase
        // Inputs:
        //---------
        // nodeGroups     : group xml node
        // drvGroup       : driver group object
        // 
        // Output
        // --------
        // variables xml nodes
        //*************************************************************************
        private IEnumerable<XElement> PrepareDriverGroupVariableData(XElement nodeGroups, DriverGroup drvGroup)
        {
            // This uses the same per-phase layout as the frames: one "variables" block per phase
            // from TRIPHASE to L3. A phase with no variables is skipped, and so is any variable
            // outside that range.
            if (drvGroup.VarList != null && drvGroup.VarList.Any())
            {
                // The phase loop runs in ascending order, like the frame export, so the variables
                // blocks always come out in phase order.
                for (var phaseId = (int)PhaseIdEnum.TRIPHASE; phaseId <= (int)PhaseIdEnum.L3; phaseId++)
                {
                    var varList = drvGroup.VarList.Where(v => v.PhaseId == phaseId);

                    if (varList.Any())
                    {
                        var nodeVar = new XElement("variables");
                        // Each block starts with its phase number, followed by its var elements in
                        // list order.
                        nodeVar.Add(new XElement("phaseid", phaseId));

                        foreach(var drvVariable in varList)
                        {
                            var variable = new XElement("var");

                            // For names with one of four known prefixes, varname holds only the
                            // prefix and varnameCtrl holds the full name. For example, "ctrlvar3"
                            // gives varname "ctrlvar" and varnameCtrl "ctrlvar3". The checks run
                            // in order, and a null Name throws here, which makes ExportDriver
                            // return null.
                            if (drvVariable.Name.StartsWith("ctrlvar"))
                            {
                                variable.Add(new XElement("varname", "ctrlvar"));
                                variable.Add(new XElement("varnameCtrl", drvVariable.Name));
                            }
                            else if (drvVariable.Name.StartsWith("infovar"))
                            {
                                variable.Add(new XElement("varname", "infovar"));
                                variable.Add(new XElement("varnameCtrl", drvVariable.Name));
                            }
                            else if (drvVariable.Name.StartsWith("digitvar"))
                            {
                                variable.Add(new XElement("varname", "digitvar"));
                                variable.Add(new XElement("varnameCtrl", drvVariable.Name));
                            }
                            else if (drvVariable.Name.StartsWith("multivar"))
                            {
                                variable.Add(new XElement("varname", "multivar"));
                                variable.Add(new XElement("varnameCtrl", drvVariable.Name));
                            }
                            else
                            {
                                // Any other name is written whole into varname, with no
                                // varnameCtrl element.
                                variable.Add(new XElement("varname", drvVariable.Name));
                            }

                            // The label is always written. clonedfrom follows only when the
                            // variable was cloned from a named one.
                            variable.Add(new XElement("label", drvVariable.Label));
                            //*************** cloned from name (optional)
                            if (!string.IsNullOrEmpty(drvVariable.ClonedFromName))
                                variable.Add(new XElement("clonedfrom", drvVariable.ClonedFromName));
                            variable.Add(new XElement("unit", drvVariable.Unit));
                            // Type, operation type and the read and write protocol functions are
                            // all written as integers.
                            variable.Add(new XElement("vartype", (int)drvVariable.VarType));
                            variable.Add(new XElement("varoptype", (int)drvVariable.VarOpType));
                            // The address is written in the hex form given by AddressHexGet, the
                            // same helper used for frames.
                            variable.Add(new XElement("varadd", drvVariable.AddressHexGet()));
                            variable.Add(new XElement("length", drvVariable.LengthInByte));
                            variable.Add(new XElement("funcProtocolR", (int)drvVariable.FuncR));
                            variable.Add(new XElement("funcProtocolW", (int)drvVariable.FuncW));

                            // twinmode is always present as 1 or 0. twingroup and twinvar follow
                            // only when it is 1.
                            variable.Add(new XElement("twinmode", drvVariable.TwinMode ? 1 : 0));
                            if (drvVariable.TwinMode)
                            {
                                variable.Add(new XElement("twingroup", drvVariable.TwinGroup));
                                variable.Add(new XElement("twinvar", drvVariable.TwinVar));
                            }

                            // Each default name tag is written only when it has text, so any of
                            // the three may be missing.
                            if (drvVariable.DefaultNameTags.VarName.IsNotNullOrEmpty())
                                variable.Add(new XElement("tag_varname", drvVariable.DefaultNameTags.VarName));
                            if (drvVariable.DefaultNameTags.VarType.IsNotNullOrEmpty())
                                variable.Add(new XElement("tag_vartype", drvVariable.DefaultNameTags.VarType));
                            if (drvVariable.DefaultNameTags.VarIndex.IsNotNullOrEmpty())
                                variable.Add(new XElement("tag_varindex", drvVariable.DefaultNameTags.VarIndex));

                            //*************** swapType
                            if (drvVariable.SwapComb != SwapTypeBit.NONE)
                            {
                                // Each set swap flag becomes one swapComb child: 0 for 16-bit, 1
                                // for 32-bit, 2 for 64-bit. For example, SWAP16 together with
                                // SWAP64 gives swapComb 0 and swapComb 2.
                                var nodeComb = new List<XElement>();
                                if (drvVariable.SwapComb.HasFlag(SwapTypeBit.SWAP16))
                                    nodeComb.Add(new XElement("swapComb", 0));
                                if (drvVariable.SwapComb.HasFlag(SwapTypeBit.SWAP32))
                                    nodeComb.Add(new XElement("swapComb", 1));
                                if (drvVariable.SwapComb.HasFlag(SwapTypeBit.SWAP64))
                                    nodeComb.Add(new XElement("swapComb", 2));

                                // The swap element is written only when a flag is set, because
                                // NONE skips the whole block.
                                variable.Add(new XElement("swap", nodeComb));
                            }

                            //*************** formula control variable
                            if (!string.IsNullOrEmpty(drvVariable.ControlVariableName))
                                variable.Add(new XElement("ctrlVarname", drvVariable.ControlVariableName));

                            //*************** formula
                            variable.Add(new XElement("scale"));
                            // Only one scale element is added, so Element("scale") always finds
                            // this same node. Each of its seven terms gets a numeric value and,
                            // when set, a scaleVarname naming a variable that supplies the term.
                            variable.Element("scale").Add(new XElement("offset"));
                            // Formula and FormulaVar must both be non-null, or the export fails
                            // and ExportDriver returns null.
                            variable.Element("scale").Element("offset").Add(new XElement("value", drvVariable.Formula.Offset));
                            if (!string.IsNullOrEmpty(drvVariable.FormulaVar.Offset))
                                variable.Element("scale").Element("offset").Add(new XElement("scaleVarname", drvVariable.FormulaVar.Offset));

                            // offset2 follows the same pattern: the value is always written, and
                            // scaleVarname only when a name is set.
                            variable.Element("scale").Add(new XElement("offset2"));
                            variable.Element("scale").Element("offset2").Add(new XElement("value", drvVariable.Formula.Offset2));
                            if (!string.IsNullOrEmpty(drvVariable.FormulaVar.Offset2))
                                variable.Element("scale").Element("offset2").Add(new XElement("scaleVarname", drvVariable.FormulaVar.Offset2));

                            // The multipliers m1 and m2 use the same value and optional
                            // scaleVarname pattern.
                            variable.Element("scale").Add(new XElement("m1"));
                            variable.Element("scale").Element("m1").Add(new XElement("value", drvVariable.Formula.Multiplier1));
                            if (!string.IsNullOrEmpty(drvVariable.FormulaVar.Multiplier1))
                                variable.Element("scale").Element("m1").Add(new XElement("scaleVarname", drvVariable.FormulaVar.Multiplier1));

                            variable.Element("scale").Add(new XElement("m2"));
                            variable.Element("scale").Element("m2").Add(new XElement("value", drvVariable.Formula.Multiplier2));
                            if (!string.IsNullOrEmpty(drvVariable.FormulaVar.Multiplier2))
                                variable.Element("scale").Element("m2").Add(new XElement("scaleVarname", drvVariable.FormulaVar.Multiplier2));

                            // The divisors d1 and d2 are stored as given. Nothing here checks them
                            // for zero.
                            variable.Element("scale").Add(new XElement("d1"));
                            variable.Element("scale").Element("d1").Add(new XElement("value", drvVariable.Formula.Divisor1));
                            if (!string.IsNullOrEmpty(drvVariable.FormulaVar.Divisor1))
                                variable.Element("scale").Element("d1").Add(new XElement("scaleVarname", drvVariable.FormulaVar.Divisor1));

                            variable.Element("scale").Add(new XElement("d2"));
                            variable.Element("scale").Element("d2").Add(new XElement("value", drvVariable.Formula.Divisor2));
                            if (!string.IsNullOrEmpty(drvVariable.FormulaVar.Divisor2))
                                variable.Element("scale").Element("d2").Add(new XElement("scaleVarname", drvVariable.FormulaVar.Divisor2));

                            // exp closes the scale block. All seven terms are always present, even
                            // when they hold default values.
                            variable.Element("scale").Add(new XElement("exp"));
                            variable.Element("scale").Element("exp").Add(new XElement("value", drvVariable.Formula.Exponent));
                            if (!string.IsNullOrEmpty(drvVariable.FormulaVar.Exponent))
                                variable.Element("scale").Element("exp").Add(new XElement("scaleVarname", drvVariable.FormulaVar.Exponent));

                            // The cfgValue element is left out when the variable has no rules,
                            // because the helper returns null.
                            variable.Add(PrepareDriverGroupVariableCfgValueData(variable, drvVariable));

                            variable.Add(new XElement("system", (int)drvVariable.System));
                            variable.Add(new XElement("priority", (int)drvVariable.Priority));

                            // A timer of zero or less gives an empty timer element, so the element
                            // is always present even when unset.
                            if (drvVariable.Timer > 0)
                                variable.Add(new XElement("timer", drvVariable.Timer));
                            else
                                variable.Add(new XElement("timer"));

                            // These five values are always written, with storage and bind type as
                            // integers.
                            variable.Add(new XElement("defuse", drvVariable.Defuse));
                            variable.Add(new XElement("blockadd", drvVariable.BlockAddress));
                            variable.Add(new XElement("storage", (int)drvVariable.Storage));
                            variable.Add(new XElement("weight", drvVariable.Weight));
                            variable.Add(new XElement("bindtype", (int)drvVariable.BindType));

                            // Overflow, underflow, max, error and rollover limits are written only
                            // when greater than zero, so a limit of zero or below is left out.
                            if (drvVariable.Limits.Overflow > 0)
                                variable.Add(new XElement("overflow", drvVariable.Limits.Overflow));
                            if (drvVariable.Limits.Underflow > 0)
                                variable.Add(new XElement("underflow", drvVariable.Limits.Underflow));
                            if (drvVariable.Limits.MaxValue > 0)
                                variable.Add(new XElement("maxvalue", drvVariable.Limits.MaxValue));
                            // The minimum is checked for null, not for being positive, so a
                            // minimum of 0 or a negative one is still written. For example,
                            // MinValue 0 is written but MaxValue 0 is not.
                            if (drvVariable.Limits.MinValue != null)
                                variable.Add(new XElement("minvalue", drvVariable.Limits.MinValue));
                            if (drvVariable.Limits.ErrValue > 0)
                                variable.Add(new XElement("errvalue", drvVariable.Limits.ErrValue));
                            if (drvVariable.Limits.Rollover > 0)
                                variable.Add(new XElement("rollover", drvVariable.Limits.Rollover));

                            // initValue is written only when the initial value has text.
                            if (!string.IsNullOrEmpty(drvVariable.InitialValue))
                            {
                                variable.Add(new XElement("initValue", drvVariable.InitialValue));
                            }

                            // The bitMode block appears only for bit-mode variables.
                            if (drvVariable.IsBitMode)
                            {
                                variable.Add(PrepareDriverGroupVariableBitModeData(variable, drvVariable));
                            }

                            if (drvVariable.IsStateMode)
                            {
                                // This flag is written as the text "true", unlike the 1 or 0 used
                                // for most other flags.
                                variable.Add(new XElement("isStateMode", drvVariable.IsStateMode));
                                // The state warnings go right after the flag, and only for
                                // state-mode variables.
                                variable.Add(PrepareDriverGroupVariableMultistateWarningsData(variable, drvVariable));
                            }

                            nodeVar.Add(variable);
                        }

                        // The block is yielded with every variable of this phase in it.
                        yield return nodeVar;
                    }
                }
            };
        }

        //*************************************************************************
        // Method to export the variable bit mode data
        // Inputs:
        //---------
        // nodeVar        : variable xml node
        // drvVariable    : driver variable object
        // 
        // Output
        // --------
        // bit mode xml node
        //*************************************************************************
        private object PrepareDriverGroupVariableBitModeData(XElement nodeVar, DriverVar drvVariable)
        {
            // Always returns an element. The caller adds it only for bit-mode variables.
            var nodeBitMode = new XElement("bitMode");
            // isBitMode holds the boolean as "true" or "false" text, not 1 or 0.
            nodeBitMode.Add(new XElement("isBitMode", drvVariable.IsBitMode));

            // Collects the rows first, so they can all go into bitModeList at once.
            var bitList = new List<XElement>();

            if (drvVariable.BitModeList != null && drvVariable.BitModeList.Any())
            {
                foreach (var bit in drvVariable.BitModeList)
                {
                    // Each row holds the bit index, name, off and on labels and the make-signal
                    // value.
                    bitList.Add(new XElement("bitModeRow",
                        new XElement("bit", bit.Bit),
                        new XElement("name", bit.Name),
                        new XElement("labelOff", bit.LabelOff),
                        new XElement("labelOn", bit.LabelOn),
                        new XElement("makeSignal", bit.MakeSignal)
                        )
                    );
                }
            }

            // bitModeList is always written, even when there are no rows, so the bitMode element
            // keeps the same shape.
            nodeBitMode.Add(new XElement("bitModeList", bitList));

            return nodeBitMode;
        }

        //*************************************************************************
        // Method to export the variable digital warnings
        // Inputs:
        //---------
        // nodeVar        : variable xml node
        // drvVariable    : driver variable object
        // 
        // Output
        // --------
        // digital warnings xml node
        //*************************************************************************
        private object PrepareDriverGroupVariableDigitalWarningsData(XElement nodeVar, DriverVar drvVariable)
        {
            // Always returns a digitWarns element, which is empty when the variable has no
            // warnings.
            var nodeWarnings = new XElement("digitWarns");

            if (drvVariable.DigitalWarnings != null && drvVariable.DigitalWarnings.Any())
            {
                foreach (var warn in drvVariable.DigitalWarnings)
                {
                    // Each warning becomes one warn element with its language id and description.
                    // Nothing is grouped or sorted.
                    nodeWarnings.Add(new XElement("warn",
                        new XElement("langid", warn.Lang),
                        new XElement("langDesc", warn.Desc)
                        )
                    );
                }
            }

            return nodeWarnings;
        }

        //*************************************************************************
        // Method to export the variable multistate warnings
        // Inputs:
        //---------
        // nodeVar        : variable xml node
        // drvVariable    : driver variable object
        // 
        // Output
        // --------
        // multistate warnings xml node
        //*************************************************************************
        private object PrepareDriverGroupVariableMultistateWarningsData(XElement nodeVar, DriverVar drvVariable)
        {
            // Always returns the multistateWarns element, empty when there are no warnings.
            var nodeWarnings = new XElement("multistateWarns");

            if (drvVariable.DigitalWarnings != null && drvVariable.DigitalWarnings.Any())
            {
                //get the distincted list
                var warningss = drvVariable.DigitalWarnings.GroupBy(w => w.Value).ToList();

                foreach (var warns in warningss)
                {
                    var nodeWarns = new XElement("multiWarn");
                    var nodeLstWarns = new XElement("warns");
                    // The warns list is added before value and isdefault, so in the output it
                    // comes first inside multiWarn.
                    nodeWarns.Add(nodeLstWarns);
                    nodeWarnings.Add(nodeWarns);

                    nodeWarns.Add(new XElement("value", warns.Key));
                    // isdefault comes from the first warning in the group. Any later warnings with
                    // the same value and a different flag are not reflected.
                    nodeWarns.Add(new XElement("isdefault", warns.First().IsDefault));

                    foreach (var warn in warns)
                    {
                        // Every warning in the group is listed, each with its language id and
                        // description.
                        nodeLstWarns.Add(new XElement("warn",
                            new XElement("langid", warn.Lang),
                            new XElement("langDesc", warn.Desc)
                            )
                        );
                    }
                }
            }

            return nodeWarnings;
        }

        //*************************************************************************
        // Method to export the variable configuration rules
        // Inputs:
        //---------
        // nodeVar        : variable xml node
        // drvVariable    : driver variable object
        // 
        // Output
        // --------
        // configuration rules xml node (null if no rules)
        //*************************************************************************
        private object PrepareDriverGroupVariableCfgValueData(XElement nodeVar, DriverVar drvVariable)
        {
            // Stays null when there are no rules, so the variable gets no cfgValue element.
            XElement nodeCfg = null;

            if (drvVariable.Rules != null && drvVariable.Rules.Any())
            {
                nodeCfg = new XElement("cfgValue");
                foreach (var cfg in drvVariable.Rules)
                {
                    // Each rule becomes its own rules element, in list order.
                    var nodeCfgVal = new XElement("rules");
                    nodeCfgVal.Add(new XElement("type", cfg.CfgType));
                    nodeCfgVal.Add(new XElement("value", cfg.Value));

                    // type2 is always written, but value2 only when it is greater than zero.
                    nodeCfgVal.Add(new XElement("type2", cfg.CfgType2));
                    if (cfg.Value2 > 0)
                        nodeCfgVal.Add(new XElement("value2", cfg.Value2));

                    // value_VMUC appears only when the nullable value is set, so zero is written
                    // while null is left out.
                    if (cfg.VmucValue.HasValue)
                        nodeCfgVal.Add(new XElement("value_VMUC", cfg.VmucValue.Value));

                    // postformula is always written, and so closes every rules element.
                    nodeCfgVal.Add(new XElement("postformula", cfg.PostFormula));

                    nodeCfg.Add(nodeCfgVal);
                }
            }

            return nodeCfg;
        }

        //*************************************************************************
        // Method to export the group device labels
        // Inputs:
        //---------
        // nodeGroups     : group xml node
        // drvGroup       : driver group object
        // 
        // Output
        // --------
        // device labels xml node
        //*************************************************************************
        private XElement PrepareDriverGroupLabels(XElement nodeGroups, DriverGroup drvGroup)
        {
            // Always returned, and empty when there are no labels, so every group has a
            // labelDevice element.
            var nodeLabels = new XElement("labelDevice");

            if (drvGroup.DeviceLabels != null && drvGroup.DeviceLabels.Any())
            {
                foreach (var label in drvGroup.DeviceLabels)
                {
                    // Each label becomes a lang element holding its language id and description.
                    nodeLabels.Add(new XElement("lang",
                        new XElement("langid", label.Lang),
                            new XElement("langDesc", label.Desc)
                        )
                    );
                }
            }

            return nodeLabels;
        }

        //*************************************************************************
        // Method to export the driver general data
        // Inputs:
        //---------
        // driverItem     : driver item object
        // 
        // Output
        // --------
        // general data xml node
        //*************************************************************************
        private XElement PrepareDriverGeneralData(DriverItem driverItem)
        {
            // The children come out in this fixed order, and each one is always present, even when
            // empty.
            var nodeGeneral = new XElement("general");
            nodeGeneral.Add(new XElement("driver_id", driverItem.IdDriver));
            nodeGeneral.Add(new XElement("name", driverItem.Name));
            nodeGeneral.Add(new XElement("brand", driverItem.Brand));
            nodeGeneral.Add(new XElement("driver_version", driverItem.Version));
            nodeGeneral.Add(new XElement("protocol", (int)driverItem.Protocol));
            // instrum is filled from Name, so it always matches the name element.
            nodeGeneral.Add(new XElement("instrum", driverItem.Name));
            nodeGeneral.Add(new XElement("instrum_code", driverItem.InstrumCode));
            nodeGeneral.Add(new XElement("data_max_size", driverItem.DataMaxSize));
            // A null or empty option gives an empty element. The conditional does not remove the
            // element itself.
            nodeGeneral.Add(new XElement("extraoption1", !string.IsNullOrEmpty(driverItem.ExtraOption1_Guid) ? driverItem.ExtraOption1_Guid : null));
            nodeGeneral.Add(new XElement("extraoption2", !string.IsNullOrEmpty(driverItem.ExtraOption2) ? driverItem.ExtraOption2 : null));
            // notes follows the same rule: the element is kept, and its text is empty when there
            // are no notes.
            nodeGeneral.Add(new XElement("notes", !string.IsNullOrEmpty(driverItem.Notes) ? driverItem.Notes : null));
            nodeGeneral.Add(new XElement("imgsmall", driverItem.ImageSmallName));
            nodeGeneral.Add(new XElement("imgbig", driverItem.ImageBigName));
            nodeGeneral.Add(new XElement("autoscan", driverItem.Autoscan));
            nodeGeneral.Add(new XElement("code_address", driverItem.CodeAddress));
            nodeGeneral.Add(new XElement("errskipthres", driverItem.ErrSkipThres));
            nodeGeneral.Add(new XElement("errskipcount", driverItem.ErrSkipCount));
            nodeGeneral.Add(new XElement("driver_date", driverItem.DriverDate));
            // The type label, address map size and slave address type are written as integers.
            nodeGeneral.Add(new XElement("idtypelabel", (int)driverItem.IdTypeLabel));
            nodeGeneral.Add(new XElement("addresstype", (int)driverItem.AddressMapSize));
            nodeGeneral.Add(new XElement("slvaddrtype", (int)driverItem.SlaveAddressType));
            // The source is written as its string form, not as a number like the other enum values
            // here.
            nodeGeneral.Add(new XElement("source", driverItem.Source.ToString()));

            return nodeGeneral;
        }
    }
}
