/*
 * Turns a signed driver XML document into a DriverItem object tree; the document comes either from
 * a file on disk, decrypted first when needed, or from a manifest resource of UWP.Model.dll. Both
 * import entry points clear DriverNotificator and check that the signature on the document's last
 * line matches one calculated over the whole text. They then load the XML with whitespace
 * preserved and hand it to PrepareDriverData. From there PrepareDriverGeneralData fills the driver
 * and works down through options, addresses, configurations, groups, nested subgroups, variables,
 * frames, superframes and trends, setting Parent links where the model has them. While groups are
 * built, the instance field _wellFormedFrames records whether a group holds variables but no
 * frames, and the entry points read it once the tree is complete to keep, flag or drop the result.
 * An exception inside either import is caught, logged to the console and turned into an
 * InvalidFile notification, and null is returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using FENTATIA.DataAccess.DriverEditorEngine.Data;
using FENTATIA.DataAccess.DriverEditorEngine.Extensions;
using FENTATIA.DataAccess.DriverEditorEngine.Helpers;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.DataAccess.DriverEditorEngine.Engine
{
    public partial class DriverXmlImporter
    {
        /// <summary>
        /// Static, so one helper is shared by every importer in the process. It is created on first
        /// use with UTF-8, or replaced beforehand through SetTestingInstance. It carries the
        /// signature text reads and the write of the decrypted temporary file.
        /// </summary>
        private static IFileHelper _fileHelper;
        /// <summary>
        /// Cleared by the group and subgroup builders when a group has at least one variable but no
        /// frames. PrepareDriverData sets it back to true before each document is built, and the
        /// import methods read it after the tree is complete.
        /// </summary>
        private bool _wellFormedFrames = true;

        public DriverXmlImporter()
        {

        }

        /// <summary>
        /// Replaces the static helper for all importers, so it must run before the first file
        /// access that should use the replacement. Passing null makes the getter build the UTF-8
        /// default again on its next use.
        /// </summary>
        internal static void SetTestingInstance(IFileHelper newInstance) => _fileHelper = newInstance;

        private static IFileHelper FileHelper
        {
            get
            {
                // Lazy creation on first access; after that the same instance is returned until
                // SetTestingInstance changes it.
                if (_fileHelper == null)
                {
                    _fileHelper = new FileHelper(Encoding.UTF8);
                }
                return _fileHelper;
            }
        }

        /// <summary>
        /// Imports a driver stored as a manifest resource of UWP.Model.dll, named by embeddedPath.
        /// A blank path returns null with the notifications only cleared. A signature mismatch also
        /// returns null, and on this path no notification is added for it. The resource is opened
        /// again for loading because VerifyEmbeddedXmlSignature reads and disposes its own streams.
        /// </summary>
        public DriverItem ImportEmbeddedDriver(string embeddedPath)
        {
            // Drops notifications left by an earlier import, so after the call the notificator
            // holds only what this import reported.
            DriverNotificator.Instance.Clear();
            DriverItem drvItem = null;

            if (!string.IsNullOrWhiteSpace(embeddedPath))
            {
                try
                {
                    if (VerifyEmbeddedXmlSignature(embeddedPath))
                    {
                        XDocument doc;
                        using (Stream resourceStream = GetResourceStream(embeddedPath))
                        {
                            // If the stream here is null, XDocument.Load throws, and the catch
                            // below reports it as an invalid file.
                            doc = XDocument.Load(resourceStream, LoadOptions.PreserveWhitespace);
                        }
                        drvItem = PrepareDriverData(doc);
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("Exception caught importing the XML document");
                    Console.WriteLine(e.ToString());
                    // drvItem is assigned only as the last step of the try, so an exception thrown
                    // while reading or building leaves it null and the frame check below is
                    // skipped.
                    DriverNotificator.Instance.AddNotification(DriverNotifyEnum.InvalidFile, e.ToString());
                }

                // Runs only after the whole tree is built, because _wellFormedFrames is settled
                // only once every group and subgroup has been read. A driver whose
                // DriverSourceWithoutFrames is true is kept but marked INVALID_FRAME_FORMAT; any
                // other driver is dropped with an ImportErrorFrames notification. Example: one
                // group with three variables and no frames element clears the flag, so a driver
                // with DriverSourceWithoutFrames false comes back as null.
                if (!_wellFormedFrames && drvItem != null)
                {
                    if (drvItem.DriverSourceWithoutFrames == true)
                    {
                        drvItem.DriverStatus = StatusCodeEnum.INVALID_FRAME_FORMAT;
                    }
                    else
                    {
                        DriverNotificator.Instance.AddNotification(DriverNotifyEnum.ImportErrorFrames);
                        drvItem = null;
                    }
                }
            }

            return drvItem;
        }

        /// <summary>
        /// Imports a driver from a path, decrypting it first when DriverEncryptor recognises it as
        /// encrypted. Unlike the embedded import, a signature mismatch adds an InvalidFile
        /// notification with the text signature error. The exception handling and the post-build
        /// frame check work as in ImportEmbeddedDriver.
        /// </summary>
        public DriverItem ImportDriver(string filePath)
        {
            DriverNotificator.Instance.Clear();
            DriverItem drvItem = null;

            if (!string.IsNullOrWhiteSpace(filePath))
            {
                try
                {
                    var driverEncryptor = new DriverEncryptor();

                    if (driverEncryptor.IsAnEncryptedDriver(filePath))
                    {
                        // filePath is passed by ref, so from here on the signature check and
                        // XDocument.Load both read the decrypted temporary copy instead of the
                        // encrypted file.
                        DecryptXmlFile(ref filePath);
                    }

                    // GetSignatureFromFile returns a signature only for paths whose extension is
                    // exactly .xml. The decrypted copy keeps the source file's extension, so an
                    // encrypted .xml driver still passes that test.
                    if (VerifyXmlSignature(filePath))
                    {
                        XDocument doc = XDocument.Load(filePath, LoadOptions.PreserveWhitespace);
                        drvItem = PrepareDriverData(doc);
                    }
                    else
                    {
                        DriverNotificator.Instance.AddNotification(DriverNotifyEnum.InvalidFile, "signature error");
                        drvItem = null;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("Exception caught importing the XML document");
                    Console.WriteLine(e.ToString());
                    DriverNotificator.Instance.AddNotification(DriverNotifyEnum.InvalidFile, e.ToString());
                }

                if (!_wellFormedFrames && drvItem != null)
                {
                    if (drvItem.DriverSourceWithoutFrames == true)
                    {
                        drvItem.DriverStatus = StatusCodeEnum.INVALID_FRAME_FORMAT;
                    }
                    else
                    {
                        DriverNotificator.Instance.AddNotification(DriverNotifyEnum.ImportErrorFrames);
                        drvItem = null;
                    }
                }
            }

            return drvItem;
        }

        /// <summary>
        /// Writes the decrypted driver to a temporary file of the same extension and points filePath
        /// at it, so that the signature check and the load read plain XML; the encrypted file stays
        /// as it is.
        /// </summary>
        private void DecryptXmlFile(ref string filePath)
        {
            // GetRandomFileName yields a name with its own dot suffix, so appending the source
            // extension makes that extension the final one on the temporary file.
            var plainFilePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + Path.GetExtension(filePath));
            FileHelper.WriteFileAsText(plainFilePath, new DriverEncryptor().DecryptFile(filePath));
            filePath = plainFilePath;
        }

        private DriverItem PrepareDriverData(XDocument doc)
        {
            // Reset for every document because the importer can be reused, and a false value left
            // by an earlier driver would otherwise reject this one.
            _wellFormedFrames = true;
            var drivItem = PrepareDriverGeneralData(doc);
            return drivItem;
        }

        /// <summary>
        /// Builds one DriverConfiguration for each configuration element anywhere in the document.
        /// The method is lazy; PrepareDriverGeneralData forces it with ToList, and only then do the
        /// group builders run and possibly clear _wellFormedFrames. Each configuration's groups,
        /// trends and superframes are built eagerly through ToList before it is yielded.
        /// </summary>
        private IEnumerable<DriverConfiguration> PrepareDriverConfigurationData(DriverItem drvItem, XDocument doc)
        {
            // driver_id must exist under the first general element and parse as a long; otherwise
            // First, Value or long.Parse throws and the whole import fails. Each builder below
            // repeats this read.
            var idDriver = long.Parse(doc.Descendants("general").First().Element("driver_id").Value);
            var nodeConfigs = doc.Descendants("configuration");
            foreach (var nodeConfig in nodeConfigs)
            {
                var idDrvConfig = nodeConfig.GetIntOrDefault("idDrvConfig");
                var drvConfig = new DriverConfiguration()
                {
                    Parent = drvItem,
                    IdDriver = idDriver,
                    IdDrvConfig = idDrvConfig,
                    Name = nodeConfig.GetStringOrDefault("name"),
                    GroupNumber = nodeConfig.GetIntOrDefault("groupsnum")
                };

                // The DriverItem itself is passed down, not only the configuration, so the group
                // builder can check the driver's Source.
                drvConfig.GroupList = PrepareDriverGroupData(drvItem, drvConfig, nodeConfig, doc).ToList();
                drvConfig.TrendList = PrepareDriverTrendData(drvConfig, nodeConfig, doc).ToList();
                drvConfig.SuperFrameLst = PrepareDriverSuperFrameData(drvConfig, nodeConfig, doc).ToList();
                yield return drvConfig;
            }
        }

        /// <summary>
        /// Reads the frame elements directly under a configuration's superframes element; without
        /// that element the sequence is empty. These frames belong to the configuration rather than
        /// to a group. A superframe in any configuration makes PrepareDriverGeneralData switch on
        /// UseFrameOptimization.
        /// </summary>
        private IEnumerable<CalculationFrame> PrepareDriverSuperFrameData(DriverConfiguration drvConfig, XElement nodeConfig, XDocument doc)
        {
            var idDriver = long.Parse(doc.Descendants("general").First().Element("driver_id").Value);
            // Unlike the GetIntOrDefault read in PrepareDriverConfigurationData, int.Parse throws
            // on a missing or non-numeric idDrvConfig, which fails the import.
            var idDrvCongif = int.Parse(nodeConfig.Element("idDrvConfig").Value);
            var nodeSuperFrames = nodeConfig.Element("superframes");
            if (nodeSuperFrames != null)
            {
                var nodeFrames = nodeSuperFrames.Elements("frame");
                if (nodeFrames != null)
                {
                    foreach (var nodeFrame in nodeFrames)
                    {
                        var frame = new CalculationFrame()
                        {
                            Parent = drvConfig,
                            IdDriver = idDriver,
                            IdDrvConfig = idDrvCongif,
                            IdDrvSuperFrame = nodeFrame.GetIntOrDefault("superframeid"),
                            Name = nodeFrame.GetStringOrDefault("framename"),
                            Length = nodeFrame.GetIntOrDefault("framelen")
                        };
                        // startadd is handed to AddressHexSet as text, so its conversion rules
                        // live in that method.
                        frame.AddressHexSet(nodeFrame.GetStringOrDefault("startadd"));
                        yield return frame;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the groups of one configuration. Descendants takes group elements at any depth
        /// under the configuration, while subgroup elements are read separately by
        /// PrepareDriverSubGroupData. Results go into a list rather than being yielded. Each group
        /// is fully built, with its variables, frames and subgroups, before the filter that may
        /// leave it out.
        /// </summary>
        private IEnumerable<DriverGroup> PrepareDriverGroupData(DriverItem drvItem, DriverConfiguration drvConfig, XElement nodeConfig, XDocument doc)
        {
            List<DriverGroup> lstDriverGroup = new List<DriverGroup>();
            var idDriver = long.Parse(doc.Descendants("general").First().Element("driver_id").Value);
            var idDrvCongif = int.Parse(nodeConfig.Element("idDrvConfig").Value);
            var nodeGroup = nodeConfig.Descendants("group");
            if (nodeGroup != null)
            {
                foreach (var nodeGrp in nodeGroup)
                {

                    var drvGroup = new DriverGroup()
                    {
                        Parent = drvConfig,
                        IdDriver = idDriver,
                        IdDriverConfig = idDrvCongif,
                        IdDriverGroupParent = nodeGrp.GetIntOrDefault("idDrvGroupParent"),
                        IdDriverGroup = nodeGrp.GetIntOrDefault("idDrvGroup"),
                        Category = (CategoryType)nodeGrp.GetIntOrDefault("category"),
                        Enable = nodeGrp.GetIntOrDefault("groupEnable") == 1,
                        GroupType = (GroupType)nodeGrp.GetIntOrDefault("type"),
                        Contributive = nodeGrp.GetIntOrDefault("contributive") == 1,
                        Dependencies = PrepareDriverGroupDependencies(nodeGrp).ToList(),
                        DeviceLabels = PrepareDriverGroupLabels(nodeGrp).ToList(),
                        IsGroupTemplate = nodeGrp.GetIntOrDefault("isgrouptemplate") == 1,
                        IsTemplateOffset = nodeGrp.GetIntOrDefault("istemplateoffset") == 1,
                        TemplateOffset = nodeGrp.GetIntOrDefault("templateoffset"),
                        UseStrictFrames = nodeGrp.GetIntOrDefault("usestrictframes") == 1
                    };

                    // Top-level groups get a name from GetDefaultGroupName, whereas subgroups take
                    // the text of their first device label.
                    drvGroup.Name = drvGroup.GetDefaultGroupName();

                    // Only output groups read the write-frame refresh timer and init mode; other
                    // group types keep the values DriverGroup gives them.
                    if (drvGroup.GroupType == GroupType.DIGITAL_OUT ||
                        drvGroup.GroupType == GroupType.ANALOGUE_OUT)
                    {
                        drvGroup.WriteFrameRefreshTimer = nodeGrp.GetIntOrDefault("writeFrameRefreshTimer");
                        drvGroup.WriteFrameInitMode = (WriteFrameInitMode)nodeGrp.GetIntOrDefault("writeFrameInitMode");
                    }

                    drvGroup.VarList = PrepareDriverGroupVariableData(drvGroup, nodeGrp, doc).ToList();
                    drvGroup.FrameList = PrepareDriverGroupFrameData(drvGroup, nodeGrp, doc).ToList();

                    // A group with variables but no frames marks the whole document as badly
                    // framed, while a group with neither is accepted. Example: a VarList of 4 and
                    // a FrameList of 0 clears the flag; 0 and 0 leave it unchanged.
                    if (!drvGroup.FrameList.Any())
                    {
                        if (drvGroup.VarList.Any())
                        {
                            _wellFormedFrames = false;
                        }
                    }

                    // Subgroups are built after the parent's own variables and frames, and the
                    // recursion covers every subgroup level below.
                    drvGroup.SubGroupsList = PrepareDriverSubGroupData(nodeConfig, drvGroup, nodeGrp, doc).ToList();

                    // For ALD-source drivers, groups whose name starts with InputBits or
                    // OutputBits are left out of the result. They have already been built at this
                    // point, so their variables and frames still count toward the frame check
                    // above.
                    if (!(drvItem.Source == DriverSource.DRIVER_SOURCE_ALD && (drvGroup.Name.StartsWith("InputBits") || drvGroup.Name.StartsWith("OutputBits"))))
                    {
                        lstDriverGroup.Add(drvGroup);
                    }
                }
            }

            return lstDriverGroup;
        }

        /// <summary>
        /// Builds the subgroup elements that are direct children of a group and recurses into their
        /// own subgroups. The parent id is parsed from the parent group's idDrvGroup element rather
        /// than read from the subgroup, and Parent points to the parent DriverGroup. The results
        /// are yielded lazily, but the caller forces them with ToList at once.
        /// </summary>
        private IEnumerable<DriverGroup> PrepareDriverSubGroupData(XElement nodeConfig, DriverGroup drvGroupParent, XElement nodeGroupParent,
            XDocument doc)
        {
            var idDriver = long.Parse(doc.Descendants("general").First().Element("driver_id").Value);
            var idDrvCongif = int.Parse(nodeConfig.Element("idDrvConfig").Value);
            var idDrvGroupParent = int.Parse(nodeGroupParent.Element("idDrvGroup").Value);
            var nodeSubGroup = nodeGroupParent.Elements("subgroup");
            if (nodeSubGroup != null)
            {
                foreach (var nodeGrp in nodeSubGroup)
                {
                    var drvGroup = new DriverGroup()
                    {
                        Parent = drvGroupParent,
                        IdDriver = idDriver,
                        IdDriverConfig = idDrvCongif,
                        IdDriverGroupParent = idDrvGroupParent, //group parent
                        IdDriverGroup = nodeGrp.GetIntOrDefault("idDrvGroup"),
                        Category = (CategoryType)nodeGrp.GetIntOrDefault("category"),
                        Enable = nodeGrp.GetIntOrDefault("groupEnable") == 1,
                        GroupType = (GroupType)nodeGrp.GetIntOrDefault("type"),
                        Contributive = nodeGrp.GetIntOrDefault("contributive") == 1,
                        Dependencies = PrepareDriverGroupDependencies(nodeGrp).ToList(),
                        DeviceLabels = PrepareDriverGroupLabels(nodeGrp).ToList(),
                        IsGroupTemplate = nodeGrp.GetIntOrDefault("isgrouptemplate") == 1,
                        IsTemplateOffset = nodeGrp.GetIntOrDefault("istemplateoffset") == 1,
                        TemplateOffset = nodeGrp.GetIntOrDefault("templateoffset"),
                        UseStrictFrames = nodeGrp.GetIntOrDefault("usestrictframes") == 1
                    };

                    // A subgroup needs at least one lang entry under labelDevice; with none, First
                    // throws and the whole import fails.
                    drvGroup.Name = drvGroup.DeviceLabels.First().Desc;

                    if (drvGroup.GroupType == GroupType.DIGITAL_OUT ||
                         drvGroup.GroupType == GroupType.ANALOGUE_OUT)
                    {
                        drvGroup.WriteFrameRefreshTimer = nodeGrp.GetIntOrDefault("writeFrameRefreshTimer");
                        drvGroup.WriteFrameInitMode = (WriteFrameInitMode)nodeGrp.GetIntOrDefault("writeFrameInitMode");
                    }

                    drvGroup.VarList = PrepareDriverGroupVariableData(drvGroup, nodeGrp, doc).ToList();
                    drvGroup.FrameList = PrepareDriverGroupFrameData(drvGroup, nodeGrp, doc).ToList();

                    // Same frame rule as for top-level groups: a subgroup at any depth with
                    // variables but no frames clears _wellFormedFrames.
                    if (!drvGroup.FrameList.Any())
                    {
                        if (drvGroup.VarList.Any())
                        {
                            _wellFormedFrames = false;
                        }

                    }

                    drvGroup.SubGroupsList = PrepareDriverSubGroupData(nodeConfig, drvGroup, nodeGrp, doc).ToList();
                    yield return drvGroup;
                }
            }
        }

        /// <summary>
        /// Builds the variables of one group from each variables element directly under it and each
        /// var element inside. A group can hold several variables blocks, and each block's phaseid
        /// goes to all of its variables. The configuration id comes from the DriverGroup already
        /// built, and the group id is parsed from the XML.
        /// </summary>
        private IEnumerable<DriverVar> PrepareDriverGroupVariableData(DriverGroup drvGroup, XElement nodeGrp, XDocument doc)

        {
            var idDriver = long.Parse(doc.Descendants("general").First().Element("driver_id").Value);
            var idDrvCongif = drvGroup.IdDriverConfig;
            var idDrvGroup = int.Parse(nodeGrp.Element("idDrvGroup").Value);
            var nodeVariables = nodeGrp.Elements("variables");
            if (nodeVariables != null)
            {
                foreach (var nodeVar in nodeVariables)
                {
                    var nodeVariable = nodeVar.Elements("var");
                    if (nodeVariable != null)
                    {
                        foreach (var nodeVarInner in nodeVariable)
                        {
                            var drvVar = new DriverVar()
                            {
                                Parent = drvGroup,
                                IdDriver = idDriver,
                                IdDriverConfig = idDrvCongif,
                                IdDriverGroup = idDrvGroup,
                                PhaseId = nodeVar.GetIntOrDefault("phaseid"),
                                Label = nodeVarInner.GetStringOrDefault("label"),
                                Unit = nodeVarInner.GetStringOrDefault("unit"),
                                VarType = (VARTYPE)nodeVarInner.GetIntOrDefault("vartype"),
                                VarOpType = (VAROPTYPE)nodeVarInner.GetIntOrDefault("varoptype"),
                                LengthInByte = nodeVarInner.GetIntOrDefault("length"),
                                FuncR = (MODBUS_READ_FN)nodeVarInner.GetIntOrDefault("funcProtocolR"),
                                FuncW = (MODBUS_WRITE_FN)nodeVarInner.GetIntOrDefault("funcProtocolW"),
                                System = (SystemApplicationType)nodeVarInner.GetIntOrDefault("system"),
                                Priority = (VariablePriorityLevelEnum)nodeVarInner.GetIntOrDefault("priority"),
                                Timer = nodeVarInner.GetIntOrDefault("timer"),
                                Defuse = nodeVarInner.GetIntOrDefault("defuse"),
                                BlockAddress = nodeVarInner.GetIntOrDefault("blockadd"),
                                Storage = (StorageEnum)nodeVarInner.GetIntOrDefault("storage"),
                                StringLen = nodeVarInner.GetIntOrDefault("strlen"),
                                ClonedFromName = nodeVarInner.GetStringOrDefault("clonedfrom"),
                                Weight = nodeVarInner.GetIntOrDefault("weight"),
                                InitialValue = nodeVarInner.GetStringOrDefault("initValue"),
                                TwinMode = nodeVarInner.GetIntOrDefault("twinmode") == 1,
                                TwinGroup = nodeVarInner.GetIntOrDefault("twingroup"),
                                TwinVar = nodeVarInner.GetStringOrDefault("twinvar")
                            };

                            // A missing or zero funcProtocolR defaults to READ_COILS.
                            if (drvVar.FuncR == MODBUS_READ_FN.NONE)
                            {
                                drvVar.FuncR = MODBUS_READ_FN.READ_COILS;
                            }

                            // Everything below, including the yield, runs only for variables that
                            // are not clones. A cloned variable is read up to this point and then
                            // dropped, so it appears neither in VarList nor in the frame check.
                            if (!drvVar.IsAClonedVariable())
                            {
                                drvVar.DefaultNameTags.VarName = nodeVarInner.GetStringOrDefault("tag_varname");
                                drvVar.DefaultNameTags.VarType = nodeVarInner.GetStringOrDefault("tag_vartype");
                                drvVar.DefaultNameTags.VarIndex = nodeVarInner.GetStringOrDefault("tag_varindex");

                                // bindtype and ctrlVarname are assigned only when their elements
                                // exist; otherwise the variable keeps the values DriverVar gives
                                // it.
                                if (nodeVarInner.Element("bindtype") != null)
                                {
                                    drvVar.BindType = (VARIABLE_BIND_TYPE)nodeVarInner.GetIntOrDefault("bindtype");
                                }
                                if (nodeVarInner.Element("swap") != null)
                                {
                                    // A present swap element rebuilds SwapComb from zero as an OR
                                    // of flags. Each swapComb child that parses to 0 adds SWAP16,
                                    // 1 adds SWAP32 and 2 adds SWAP64; other numbers and
                                    // non-numeric text are skipped. Example: children 0 and 2 give
                                    // SWAP16 | SWAP64, and a swap element with no children gives
                                    // 0x00.
                                    drvVar.SwapComb = 0x00;
                                    foreach (var nodeSwapComb in nodeVarInner.Element("swap").Elements("swapComb"))
                                    {
                                        int swapIndex = 0;
                                        if (Int32.TryParse(nodeSwapComb.Value, out swapIndex))
                                        {
                                            if (swapIndex == 0) /*SWAP_BYTES_ON_WORD*/
                                            {
                                                drvVar.SwapComb |= SwapTypeBit.SWAP16;
                                            }
                                            else if (0x01 == swapIndex) /*SWAP_WORDS_ON_DWORD*/
                                            {
                                                drvVar.SwapComb |= SwapTypeBit.SWAP32;
                                            }
                                            else if (0x02 == swapIndex) /*SWAP_BYTES_ON_DWORD*/
                                            {
                                                drvVar.SwapComb |= SwapTypeBit.SWAP64;
                                            }
                                        }
                                    }
                                }
                                if (nodeVarInner.Element("ctrlVarname") != null)
                                {
                                    drvVar.ControlVariableName = nodeVarInner.GetStringOrDefault("ctrlVarname");
                                }



                                // varadd is handed to AddressHexSet as text, so its conversion
                                // rules live in that method.
                                drvVar.AddressHexSet(nodeVarInner.GetStringOrDefault("varadd"));

                                // When varname begins with ctrlvar, infovar, digitvar or multivar,
                                // Name comes from the varnameCtrl element; any other varname is
                                // kept as written. Example: varname ctrlvar_3 with varnameCtrl
                                // Pump gives Name Pump.
                                if (nodeVarInner.GetStringOrDefault("varname").StartsWith("ctrlvar")
                                    || nodeVarInner.GetStringOrDefault("varname").StartsWith("infovar")
                                    || nodeVarInner.GetStringOrDefault("varname").StartsWith("digitvar")
                                    || nodeVarInner.GetStringOrDefault("varname").StartsWith("multivar"))
                                {
                                    drvVar.Name = nodeVarInner.GetStringOrDefault("varnameCtrl");
                                }
                                else
                                {
                                    drvVar.Name = nodeVarInner.GetStringOrDefault("varname");
                                }

                                // Every non-cloned variable reads the scale element's offset,
                                // offset2, m1, m2, d1, d2 and exp children. Each child supplies a
                                // decimal value to Formula and, in the block below, a scaleVarname
                                // string to FormulaVar.
                                drvVar.Formula.Offset = nodeVarInner.Element("scale").Element("offset").GetDecimalOrDefault("value");
                                drvVar.Formula.Offset2 = nodeVarInner.Element("scale").Element("offset2").GetDecimalOrDefault("value");
                                drvVar.Formula.Multiplier1 = nodeVarInner.Element("scale").Element("m1").GetDecimalOrDefault("value");
                                drvVar.Formula.Multiplier2 = nodeVarInner.Element("scale").Element("m2").GetDecimalOrDefault("value");
                                drvVar.Formula.Divisor1 = nodeVarInner.Element("scale").Element("d1").GetDecimalOrDefault("value");
                                drvVar.Formula.Divisor2 = nodeVarInner.Element("scale").Element("d2").GetDecimalOrDefault("value");
                                drvVar.Formula.Exponent = nodeVarInner.Element("scale").Element("exp").GetDecimalOrDefault("value");

                                drvVar.FormulaVar.Offset = nodeVarInner.Element("scale").Element("offset").GetStringOrDefault("scaleVarname");
                                drvVar.FormulaVar.Offset2 = nodeVarInner.Element("scale").Element("offset2").GetStringOrDefault("scaleVarname");
                                drvVar.FormulaVar.Multiplier1 = nodeVarInner.Element("scale").Element("m1").GetStringOrDefault("scaleVarname");
                                drvVar.FormulaVar.Multiplier2 = nodeVarInner.Element("scale").Element("m2").GetStringOrDefault("scaleVarname");
                                drvVar.FormulaVar.Divisor1 = nodeVarInner.Element("scale").Element("d1").GetStringOrDefault("scaleVarname");
                                drvVar.FormulaVar.Divisor2 = nodeVarInner.Element("scale").Element("d2").GetStringOrDefault("scaleVarname");
                                drvVar.FormulaVar.Exponent = nodeVarInner.Element("scale").Element("exp").GetStringOrDefault("scaleVarname");

                                drvVar.ComplexFormula = nodeVarInner.GetStringOrDefault("formula");

                                // Limits go through GetDecimalOrNullable into nullable fields,
                                // whereas the scale terms above use GetDecimalOrDefault.
                                drvVar.Limits.Overflow = nodeVarInner.GetDecimalOrNullable("overflow");
                                drvVar.Limits.Underflow = nodeVarInner.GetDecimalOrNullable("underflow");
                                drvVar.Limits.MaxValue = nodeVarInner.GetDecimalOrNullable("maxvalue");
                                drvVar.Limits.MinValue = nodeVarInner.GetDecimalOrNullable("minvalue");
                                drvVar.Limits.ErrValue = nodeVarInner.GetDecimalOrNullable("errvalue");
                                drvVar.Limits.Rollover = nodeVarInner.GetDecimalOrNullable("rollover");
                                // Rules must be built after Name is set above, because each rule
                                // copies drvVar.Name as its VarName. An empty rule list leaves
                                // Rules as DriverVar created it instead of replacing it with an
                                // empty list.
                                var lstRules = PrepareDriverGroupVariableCfgValueData(drvVar, nodeVarInner, doc).ToList();
                                if (lstRules.Any())
                                {
                                    drvVar.Rules = lstRules;
                                }

                                PrepareDriverGroupVariableBitModeData(drvVar, nodeVarInner);


                                drvVar.IsStateMode = nodeVarInner.GetBoolOrDefault("isStateMode");

                                // Multistate warnings are read only when isStateMode is true;
                                // otherwise DigitalWarnings keeps its initial value even if a
                                // multistateWarns element is present.
                                if (drvVar.IsStateMode)
                                {
                                    drvVar.DigitalWarnings = PrepareDriverGroupVariableMultistateWarnsData(nodeVarInner).ToList();
                                }

                                yield return drvVar;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the bit-mode settings from an optional bitMode element; without that element
        /// IsBitMode and BitModeList are left untouched. When bitModeList exists, BitModeList is
        /// replaced by a new list with one DriverBitMode for each bitModeRow at any depth below it,
        /// in document order. An empty bitModeList therefore gives an empty list.
        /// </summary>
        internal void PrepareDriverGroupVariableBitModeData(DriverVar drvVar, XElement nodeVar)
        {
            if (nodeVar.Element("bitMode") != null)
            {
                var nodeBitMode = nodeVar.Element("bitMode");
                drvVar.IsBitMode = nodeBitMode.GetBoolOrDefault("isBitMode");
                if (nodeBitMode.Element("bitModeList") != null)
                {
                    var nodeBitModeList = nodeBitMode.Element("bitModeList");
                    drvVar.BitModeList = new List<DriverBitMode>();
                    foreach (var nodeBitModeRow in nodeBitModeList.Descendants("bitModeRow"))
                    {
                        var bit = nodeBitModeRow.GetIntOrDefault("bit");
                        var name = nodeBitModeRow.GetStringOrDefault("name");
                        var labelOff = nodeBitModeRow.GetStringOrDefault("labelOff");
                        var labelOn = nodeBitModeRow.GetStringOrDefault("labelOn");
                        var makeSignal = nodeBitModeRow.GetBoolOrDefault("makeSignal");
                        drvVar.BitModeList.Add(new DriverBitMode(bit, name, labelOff, labelOn, makeSignal));
                    }
                }
            }
        }

        /// <summary>
        /// Yields one DriverLabel for each warns element of each multiWarn, and all of them share
        /// that multiWarn's value and isdefault flag. Only the first warn inside a warns element is
        /// read. A langid unknown to DbLanguage is replaced by the default language. Example: a
        /// multiWarn with value 2 and two warns children yields two labels with Value 2, one per
        /// language.
        /// </summary>
        private IEnumerable<DriverLabel> PrepareDriverGroupVariableMultistateWarnsData(XElement nodeVar)
        {
            var nodeMultistateWarns = nodeVar.Element("multistateWarns");
            if (nodeMultistateWarns != null)
            {
                foreach (var nodeMultiWarn in nodeMultistateWarns.Descendants("multiWarn"))
                {
                    var multiValue = nodeMultiWarn.GetIntOrDefault("value");
                    var multiIsDefault = nodeMultiWarn.GetBoolOrDefault("isdefault");
                    foreach (var nodeWarns in nodeMultiWarn.Elements("warns"))
                    {
                        string langid = nodeWarns.Element("warn").GetStringOrDefault("langid");
                        if (!DbLanguage.Exists(langid))
                        {
                            langid = DbLanguage.GetDefaultLang();
                        }
                        DriverLabel tmpDrvLabel = new DriverLabel()
                        {
                            Value = multiValue,
                            Lang = langid,
                            Desc = nodeWarns.Element("warn").GetStringOrDefault("langDesc"),
                            IsDefault = multiIsDefault
                        };
                        yield return tmpDrvLabel;
                    }
                }
            }
        }

        /// <summary>
        /// Yields one DriverVarRules for each rules element directly under cfgValue, tagged with
        /// the driver id, group id and variable name. The group id is read two levels up from the
        /// var element, which in the layout read here is var, then variables, then group. int.Parse
        /// throws if that element has no numeric idDrvGroup.
        /// </summary>
        private IEnumerable<DriverVarRules> PrepareDriverGroupVariableCfgValueData(DriverVar drvVar, XElement nodeVar, XDocument doc)
        {
            var idDriver = long.Parse(doc.Descendants("general").First().Element("driver_id").Value);
            var idDrvGroup = int.Parse(nodeVar.Parent.Parent.Element("idDrvGroup").Value);
            var varName = drvVar.Name;
            var nodeCfgRules = nodeVar.Element("cfgValue");
            if (nodeCfgRules != null)
            {
                var cfgElement = nodeCfgRules.Elements("rules");
                if (cfgElement != null)
                {
                    foreach (XElement nodeRule in cfgElement)
                    {
                        yield return new DriverVarRules
                        {
                            IdDriver = idDriver,
                            IdDrvGroup = idDrvGroup,
                            VarName = varName,
                            CfgType = nodeRule.GetIntOrDefault("type"),
                            CfgType2 = nodeRule.GetIntOrDefault("type2"),
                            Value = nodeRule.GetDecimalOrDefault("value"),
                            Value2 = nodeRule.GetDecimalOrDefault("value2"),
                            VmucValue = nodeRule.GetDecimalOrNullable("value_VMUC"),
                            PostFormula = nodeRule.GetIntOrDefault("postformula")
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Builds a group's frames from each frames element directly under it and each frame
        /// inside. As with variables, a group can have several frames blocks, and each block's
        /// phaseid is copied to its frames. VarsStr keeps the vars text unparsed.
        /// </summary>
        private IEnumerable<CalculationFrame> PrepareDriverGroupFrameData(DriverGroup drvGroup, XElement nodeGrp, XDocument doc)

        {
            var idDriver = long.Parse(doc.Descendants("general").First().Element("driver_id").Value);
            var idDrvCongif = drvGroup.IdDriverConfig;
            var idDrvGroup = int.Parse(nodeGrp.Element("idDrvGroup").Value);
            var nodeFrames = nodeGrp.Elements("frames");
            if (nodeFrames != null)
            {
                foreach (var nodeFrames1 in nodeFrames)
                {
                    var nodeFrame = nodeFrames1.Elements("frame");
                    if (nodeFrame != null)
                    {
                        foreach (var nodeFram in nodeFrame)
                        {
                            var frame = new CalculationFrame()
                            {
                                Parent = drvGroup,
                                IdDriver = idDriver,
                                IdDrvConfig = idDrvCongif,
                                IdDrvGroup = idDrvGroup,
                                PhaseId = nodeFrames1.GetIntOrDefault("phaseid"),
                                Name = nodeFram.GetStringOrDefault("framename"),
                                FrameType = nodeFram.GetIntOrDefault("frametype"),
                                VarsStr = nodeFram.GetStringOrDefault("vars"),
                                Priority = nodeFram.GetIntOrDefault("priority"),
                                IdDrvSuperFrame = nodeFram.GetIntOrDefault("superframeid")
                                
                            };
                            frame.AddressHexSet(nodeFram.GetStringOrDefault("startadd"));
                            yield return frame;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Yields one label for each lang element anywhere under labelDevice, in document order,
        /// replacing a langid that DbLanguage does not know with its default language. A subgroup
        /// is named after the first of these labels, so the order of lang elements matters there.
        /// </summary>
        private IEnumerable<DriverLabel> PrepareDriverGroupLabels(XElement nodeGrp)

        {
            var nodeLabels = nodeGrp.Element("labelDevice");
            if (nodeLabels != null)
            {
                foreach (XElement label in nodeLabels.Descendants("lang"))
                {
                    string langid = label.GetStringOrDefault("langid");
                    if (!DbLanguage.Exists(langid))
                    {
                        langid = DbLanguage.GetDefaultLang();
                    }
                    yield return new DriverLabel
                    {
                        Lang = langid,
                        Desc = label.GetStringOrDefault("langDesc")
                    };
                }
            }
        }

        /// <summary>
        /// Yields the ids listed as idDrvGroup elements under dependences, and none when
        /// dependences is absent. Each id goes through int.Parse, so a blank or non-numeric entry
        /// throws and fails the import.
        /// </summary>
        private IEnumerable<int> PrepareDriverGroupDependencies(XElement nodeGrp)
        {
            var nodeDependencies = nodeGrp.Element("dependences");
            if (nodeDependencies != null)
            {
                foreach (var nextDependenceElement in nodeDependencies.Descendants("idDrvGroup"))
                    yield return int.Parse(nextDependenceElement.Value);
            }
        }

        /// <summary>
        /// Builds a DriverTrend for every trend element at any depth under the configuration,
        /// reading each trend's variables eagerly. The Any check only skips the loop when there are
        /// no trends, and the loop alone would give the same empty result.
        /// </summary>
        private IEnumerable<DriverTrend> PrepareDriverTrendData(DriverConfiguration drvConfig, XElement nodeConfig, XDocument doc)

        {
            var idDriver = long.Parse(doc.Descendants("general").First().Element("driver_id").Value);
            var idDrvCongif = int.Parse(nodeConfig.Element("idDrvConfig").Value);
            var nodeTrends = nodeConfig.Descendants("trend");
            if (nodeTrends.Any())
            {
                foreach (var nodeTrn in nodeTrends)
                {
                    var drvTrend = new DriverTrend()
                    {
                        Parent = drvConfig,
                        IdDriver = idDriver,
                        IdDriverConfig = idDrvCongif,
                        IdDrvTrend = nodeTrn.GetIntOrDefault("trendid"),
                        Name = nodeTrn.GetStringOrDefault("name"),
                        Notes = nodeTrn.GetStringOrDefault("note"),
                        Enable = nodeTrn.GetIntOrDefault("enabled") == 1,
                        VarList = PrepareDriverTrendVarsData(nodeTrn, doc).ToList()
                    };
                    yield return drvTrend;
                }
            }
        }

        /// <summary>
        /// Collects every var element under a trend, each naming a group by idDrvGroup and a
        /// variable by varname, with a type and a color string. trendid is parsed with int.Parse,
        /// so a trend without a numeric trendid fails the import.
        /// </summary>
        private IEnumerable<DriverTrendVariables> PrepareDriverTrendVarsData(XElement nodeTrn, XDocument doc)

        {
            var idDriver = long.Parse(doc.Descendants("general").First().Element("driver_id").Value);
            var IdDrvTrend = int.Parse(nodeTrn.Element("trendid").Value);
            var nodeTrendVar = nodeTrn.Descendants("var");
            if (nodeTrendVar != null)
            {
                foreach (var nodeVar in nodeTrendVar)
                {
                    yield return new DriverTrendVariables
                    {

                        IdDriver = idDriver,
                        IdDrvTrend = IdDrvTrend,
                        IdDrvGroup = nodeVar.GetIntOrDefault("idDrvGroup"),
                        Name = nodeVar.GetStringOrDefault("varname"),
                        Type = nodeVar.GetIntOrDefault("type"),
                        Color = nodeVar.GetStringOrDefault("color")
                    };
                }
            }
        }

        /// <summary>
        /// Builds the DriverItem from the general, comPort, addresses, configsnum and options
        /// elements, then from its configurations. general, comPort, configsnum and options are
        /// required: First throws when one is missing and the import fails. addresses may be
        /// absent, in which case the address list is empty.
        /// </summary>
        private DriverItem PrepareDriverGeneralData(XDocument doc)
        {
            var nodeGeneral = doc.Descendants("general").First();
            var nodePort = doc.Descendants("comPort").First();
            var nodeAddress = doc.Descendants("addresses").FirstOrDefault();

            var idDriver = long.Parse(nodeGeneral.Element("driver_id").Value);
            var configsnum = int.Parse(doc.Descendants("configsnum").First().Value);

            DriverItem driverItem = new DriverItem
            {
                //General data for each driver
                IdDriver = idDriver,
                Name = nodeGeneral.GetStringOrDefault("name"),
                IsLocked = DriverIdGenerator.IdDriverIsCalmeto(idDriver),
                CodeAddress = nodeGeneral.GetStringOrDefault("code_address"),
                DataMaxSize = nodeGeneral.GetIntOrDefault("data_max_size"),
                Brand = nodeGeneral.GetStringOrDefault("brand"),
                Version = nodeGeneral.GetStringOrDefault("driver_version"),
                Protocol = (PROTOCOL_TYPE)nodeGeneral.GetIntOrDefault("protocol"),
                InstrumCode = nodeGeneral.GetIntOrDefault("instrum_code"),
                Notes = nodeGeneral.GetStringOrDefault("notes"),
                ExtraOption1_Guid = nodeGeneral.GetStringOrDefault("extraoption1"),
                ExtraOption2 = nodeGeneral.GetStringOrDefault("extraoption2"),
                IdTypeLabel = (IdTypeLabelEnum)nodeGeneral.GetIntOrDefault("idtypelabel"),
                Autoscan = nodeGeneral.GetIntOrDefault("autoscan"),
                ImageSmallName = nodeGeneral.GetStringOrDefault("imgsmall"),
                ImageBigName = nodeGeneral.GetStringOrDefault("imgbig"),
                DriverDate = nodeGeneral.GetIntOrDefault("driver_date"),
                ErrSkipThres = nodeGeneral.GetIntOrDefault("errskipthres"),
                ErrSkipCount = nodeGeneral.GetIntOrDefault("errskipcount"),
                AddressMapSize = (ADDRESS_MAPPING_MODE)nodeGeneral.GetIntOrDefault("addresstype"),
                SlaveAddressType = (SLAVE_ADDR_TYPE)nodeGeneral.GetIntOrDefault("slvaddrtype"),

                //Com port data
                PortType = (PORT_TYPE)nodePort.GetIntOrDefault("type"),
                TCPaddress = nodePort.GetStringOrDefault("ipaddress"),
                TCPport = nodePort.GetIntOrDefault("port"),
                BaudRate = nodePort.GetStringOrDefault("baud"),
                Parity = nodePort.GetStringOrDefault("parity"),
                DataBits = nodePort.GetStringOrDefault("data"),
                StopBit = nodePort.GetStringOrDefault("stop"),

                //Addresses data for each driver
                DriverAddessList = PrepareDriverAddressData(nodeAddress, doc).ToList(),

                //Data for each configuration
                ConfigsNum = configsnum,
                DriverOpt = PrepareDriverOptionData(doc),
                DriverStatus = StatusCodeEnum.SUCCESS
            };


            // IsNullOrEmpty covers both a missing and an empty code_address, so after import
            // CodeAddress is never null or empty.
            if (string.IsNullOrEmpty(driverItem.CodeAddress))
            {
                driverItem.CodeAddress = "0";
            }

            // Source must be set before the configurations below are built, because the group
            // builder reads it to drop the ALD bit groups.
            driverItem.Source = DriverItem.GetDriverSource(nodeGeneral.GetStringOrDefault("source"));

            // Frame optimisation is switched on for ALD drivers here and, below, for any driver
            // with a superframe; otherwise it keeps DriverItem's initial value.
            if (driverItem.Source == DriverSource.DRIVER_SOURCE_ALD)
            {
                driverItem.UseFrameOptimization = true;
            }

            // ToList runs every configuration and group builder here, so _wellFormedFrames has its
            // final value by the time this method returns.
            driverItem.ConfigurationList = PrepareDriverConfigurationData(driverItem, doc).ToList();

            foreach (var configuration in driverItem.ConfigurationList)
            {
                // One configuration with a superframe is enough, so the loop stops at the first.
                if (configuration.SuperFrameLst.Any())
                {
                    driverItem.UseFrameOptimization = true;
                    break;
                }
            }
            return driverItem;
        }

        /// <summary>
        /// Builds DriverOptions from the first options element. MaxFrameLen is assigned directly.
        /// Each timing and retry setting below is copied only when its element yields an int, so
        /// absent settings keep the defaults DriverOptions gives them. Most settings come in
        /// threes: a value plus its Min and Max bounds.
        /// </summary>
        private DriverOptions PrepareDriverOptionData(XDocument doc)
        {
            var nodeOptions = doc.Descendants("options").First();
            var idDriver = long.Parse(doc.Descendants("general").First().Element("driver_id").Value);
            var driverOption = new DriverOptions()
            {
                IdDriver = idDriver,
                MaxFrameLen = nodeOptions.GetIntOrDefault("maxframelen")
            };

            PrepareDriverOptionDataSetProperty(nodeOptions, "timeout", driverOption, nameof(DriverOptions.FrameTimeoutResponse));
            PrepareDriverOptionDataSetProperty(nodeOptions, "timeoutMin", driverOption, nameof(DriverOptions.FrameTimeoutResponseMin));
            PrepareDriverOptionDataSetProperty(nodeOptions, "timeoutMax", driverOption, nameof(DriverOptions.FrameTimeoutResponseMax));

            PrepareDriverOptionDataSetProperty(nodeOptions, "interframetime", driverOption, nameof(DriverOptions.DelayOnNextFrame));
            PrepareDriverOptionDataSetProperty(nodeOptions, "interframetimeMin", driverOption, nameof(DriverOptions.DelayOnNextFrameMin));
            PrepareDriverOptionDataSetProperty(nodeOptions, "interframetimeMax", driverOption, nameof(DriverOptions.DelayOnNextFrameMax));

            PrepareDriverOptionDataSetProperty(nodeOptions, "delayOnFrameReplay", driverOption, nameof(DriverOptions.DelayOnFrameReplay));
            PrepareDriverOptionDataSetProperty(nodeOptions, "delayOnFrameReplayMin", driverOption, nameof(DriverOptions.DelayOnFrameReplayMin));
            PrepareDriverOptionDataSetProperty(nodeOptions, "delayOnFrameReplayMax", driverOption, nameof(DriverOptions.DelayOnFrameReplayMax));

            PrepareDriverOptionDataSetProperty(nodeOptions, "delayOnSlaveChange", driverOption, nameof(DriverOptions.DelayOnSlaveChange));
            PrepareDriverOptionDataSetProperty(nodeOptions, "delayOnSlaveChangeMin", driverOption, nameof(DriverOptions.DelayOnSlaveChangeMin));
            PrepareDriverOptionDataSetProperty(nodeOptions, "delayOnSlaveChangeMax", driverOption, nameof(DriverOptions.DelayOnSlaveChangeMax));

            PrepareDriverOptionDataSetProperty(nodeOptions, "tcpConnectionTimeout", driverOption, nameof(DriverOptions.TcpConnectionTimeout));
            PrepareDriverOptionDataSetProperty(nodeOptions, "tcpConnectionTimeoutMin", driverOption, nameof(DriverOptions.TcpConnectionTimeoutMin));
            PrepareDriverOptionDataSetProperty(nodeOptions, "tcpConnectionTimeoutMax", driverOption, nameof(DriverOptions.TcpConnectionTimeoutMax));

            PrepareDriverOptionDataSetProperty(nodeOptions, "delayOnTcpReConnection", driverOption, nameof(DriverOptions.DelayOnTcpReConnection));
            PrepareDriverOptionDataSetProperty(nodeOptions, "delayOnTcpReConnectionMin", driverOption, nameof(DriverOptions.DelayOnTcpReConnectionMin));
            PrepareDriverOptionDataSetProperty(nodeOptions, "delayOnTcpReConnectionMax", driverOption, nameof(DriverOptions.DelayOnTcpReConnectionMax));

            PrepareDriverOptionDataSetProperty(nodeOptions, "frameRepetitionOnError", driverOption, nameof(DriverOptions.FrameRepetitionOnError));
            return driverOption;
        }

        /// <summary>
        /// Sets a DriverOptions property by name through reflection, and only when the element
        /// yields an int. The call sites pass nameof, which ties each name to an existing property
        /// at compile time. Example: elementName timeout with text 500 sets FrameTimeoutResponse to
        /// 500.
        /// </summary>
        private void PrepareDriverOptionDataSetProperty(XElement nodeOptions, string elementName, DriverOptions driverOption, string propertyName)
        {
            if (!string.IsNullOrEmpty(elementName))
            {
                if (nodeOptions.GetIntOrNullable(elementName) is int value)
                {
                    driverOption.GetType().GetProperty(propertyName).SetValue(driverOption, value);
                }
            }
        }

        /// <summary>
        /// Yields at most one DriverAddress and nothing when nodeAddresses is null. The address
        /// holds up to three slots, each with a value and its min and max, and NumAddr is kept as
        /// text.
        /// </summary>
        private IEnumerable<DriverAddress> PrepareDriverAddressData(XElement nodeAddresses, XDocument doc)

        {
            var idDriver = long.Parse(doc.Descendants("general").First().Element("driver_id").Value);
            if (nodeAddresses != null)
            {
                yield return new DriverAddress()
                {
                    IdDriver = idDriver,
                    Device = (DEVICE_SIDE)nodeAddresses.GetIntOrDefault("device"),
                    NumAddr = nodeAddresses.GetStringOrDefault("numaddr"),
                    Addr1 = nodeAddresses.Element("add1").GetIntOrDefault("value"),
                    Addr1Min = nodeAddresses.Element("add1").GetIntOrDefault("value_min"),
                    Addr1Max = nodeAddresses.Element("add1").GetIntOrDefault("value_max"),
                    Addr2 = nodeAddresses.Element("add2").GetIntOrDefault("value"),
                    Addr2Min = nodeAddresses.Element("add2").GetIntOrDefault("value_min"),
                    Addr2Max = nodeAddresses.Element("add2").GetIntOrDefault("value_max"),
                    Addr3 = nodeAddresses.Element("add3").GetIntOrDefault("value"),
                    Addr3Min = nodeAddresses.Element("add3").GetIntOrDefault("value_min"),
                    Addr3Max = nodeAddresses.Element("add3").GetIntOrDefault("value_max")
                };
            }
        }

        /// <summary>
        /// Validates the document against the schema set and returns false if the handler was
        /// called even once. Because a handler is supplied, validation problems reach it instead of
        /// being thrown, and since severity is not checked, warnings count as failures too.
        /// </summary>
        private bool ValidateSchema(XDocument doc, XmlSchemaSet schemas)
        {
            string exceptionString;
            var hasError = false;
            doc.Validate(schemas, (o, e) =>
            {
                hasError = true;
                exceptionString = e.Message;
            });

            return !hasError;
        }

        /// <summary>
        /// Reads the whole stream as text. Disposing the reader also closes driverStream, so the
        /// caller cannot read the stream again.
        /// </summary>
        private static string GetDriverContent(Stream driverStream)
        {
            var driverStreamContent = "";
            using (StreamReader driverReader = new StreamReader(driverStream))
            {
                driverStreamContent = driverReader.ReadToEnd();
            }

            return driverStreamContent;
        }

        /// <summary>
        /// Loads the driver XSD embedded in this assembly: the single manifest resource whose name
        /// begins with the assembly name followed by .DriverEditorEngine.Resources and ends with
        /// .xsd. SingleOrDefault throws if more than one resource matches. The schema is registered
        /// under the target namespace driver_schema.
        /// </summary>
        private static XmlSchemaSet GetDriverSchema()
        {
            var assembly = Assembly.GetExecutingAssembly();
            var folderName = $"{assembly.GetName().Name}.DriverEditorEngine.Resources";
            var resourceName = assembly
                .GetManifestResourceNames()
                .SingleOrDefault(r => r.StartsWith(folderName) && r.EndsWith(".xsd"));

            var schema = string.Empty;
            using (var resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                if (resourceStream != null)
                {
                    using (StreamReader resourceReader = new StreamReader(resourceStream))
                    {
                        schema = resourceReader.ReadToEnd();
                    }
                }
            }

            var schemaSet = new XmlSchemaSet();
            schemaSet.Add("driver_schema", XmlReader.Create(new StringReader(schema)));

            return schemaSet;
        }

        /// <summary>
        /// Verifies that the signature from a file is correct
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool VerifyXmlSignature(string filePath)
        {
            // The expected signature is decoded from the file's last line, and the comparison
            // value is calculated over the full file text read through FileHelper; the two are
            // compared as strings.
            var signatureFromFile = DriverSignature.Decode(GetSignatureFromFile(filePath));

            var calculatedSignature = DriverSignature.CalculateSignature(FileHelper.ReadFileAsText(filePath));
            if (signatureFromFile == calculatedSignature)
            {
                return true;
            }
            return false;
        }

        private Stream GetResourceStream(string embeddedPath)
        {
            // Resources are looked up in UWP.Model.dll next to the executing assembly, not in this
            // assembly. A name that is not found gives a null stream, which the readers below
            // check.
            var assembly = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "UWP.Model.dll"));
            var resourceStream = assembly.GetManifestResourceStream(embeddedPath);
            return resourceStream;
        }

        /// <summary>
        /// Verifies the signature from an encapsulated file into the exe/dll
        /// </summary>
        /// <param name="embeddedPath"></param>
        /// <returns></returns>
        public bool VerifyEmbeddedXmlSignature(string embeddedPath)
        {
            // The resource is opened twice because each StreamReader closes its stream. The first
            // read takes the whole text for the calculated signature, and the second reads line by
            // line to take the stored signature from the last line. Both reads use UTF-8.
            List<string> lines = new List<string>();

            var resourceString = string.Empty;
            using (var resourceStream = GetResourceStream(embeddedPath))
            {
                if (resourceStream != null)
                {
                    using (StreamReader resourceReader = new StreamReader(resourceStream, Encoding.UTF8))
                    {
                        resourceString = resourceReader.ReadToEnd();
                    }
                }
            }

            using (var resourceStream = GetResourceStream(embeddedPath))
            {
                if (resourceStream != null)
                {
                    using (StreamReader resourceReader = new StreamReader(resourceStream, Encoding.UTF8))
                    {
                        string nextLine = "";
                        while ((nextLine = resourceReader.ReadLine()) != null)
                        {
                            lines.Add(nextLine);
                        }
                    }
                }
            }
            var signatureFromFile = DriverSignature.Decode(GetSignatureFrom(lines));

            var calculatedSignature = DriverSignature.CalculateSignature(resourceString);
            if (signatureFromFile == calculatedSignature)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null for a blank path, a missing file or an extension other than exactly .xml.
        /// The comparison is case-sensitive, so .XML also gives null. Otherwise the last line's
        /// signature comes from GetSignatureFrom.
        /// </summary>
        public string GetSignatureFromFile(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
                return null;

            if (!File.Exists(filePath))
                return null;

            if (Path.GetExtension(filePath) != ".xml")
                return null;

            var lines = FileHelper.ReadFileAsLines(filePath);
            return GetSignatureFrom(lines);
        }

        /// <summary>
        /// Same last-line rule as VerifyEmbeddedXmlSignature, but the reader uses StreamReader's
        /// default encoding instead of naming UTF-8.
        /// </summary>
        public string GetSignatureFromEmbeddedResource(string embeddedPath)
        {
            List<string> lines = new List<string>();
            using (var resourceStream = GetResourceStream(embeddedPath))
            {
                if (resourceStream != null)
                {
                    using (StreamReader resourceReader = new StreamReader(resourceStream))
                    {
                        string nextLine = "";
                        while ((nextLine = resourceReader.ReadLine()) != null)
                        {
                            lines.Add(nextLine);
                        }
                    }
                }
            }
            return GetSignatureFrom(lines);
        }

        /// <summary>
        /// Given a set of lines from a XML document it gets the signature comment from the last line
        /// </summary>
        /// <param name="xmlLines"></param>
        /// <returns>Signature without its tag</returns>
        public string GetSignatureFrom(IEnumerable<string> xmlLines)
        {
            // Only the final line is read, so the signature comment must be the document's last
            // line. StreamReader.ReadLine yields no empty line for a single trailing newline, but
            // an extra blank line at the end would itself become the last line. Empty input gives
            // an empty string.
            if (xmlLines.Any())
            {
                var signatureComment = xmlLines.Last();
                return DriverSignature.RemoveTag(signatureComment);
            }
            return "";
        }
    }
}
