/*
 * Builds, through static methods, the request objects that drive BACnet operations. Most attach a
 * UIOption set that GetUpdateUserOptions builds fresh from the current installation's document and
 * tool version at the time of the call. GetBacnetObjectListByOwnerId, ValidateBacnetObjects,
 * GetBacnetObjectList, GetUsedInstallationIdTokenRequest and ExportTex return their request
 * without setting one. Each method returns a new request, and the class keeps no state of its own.
 */
using FENTATIA.Model.Management.Tokens;
using System;
using System.Collections.Generic;
using System.Text;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Bacnet.Providers;
using FENTATIA.Model.Management.Bacnet.Tokens.Request;
using FENTATIA.Model.Serializations;
using FENTATIA.ObjectModel.CommonReference;

namespace FENTATIA.Model.Management.Bacnet
{
    public class TokenFactory
    {
        /// <summary>
        /// Reads the per-type instance start values and the analogue-value switch from the document
        /// on every call. IsSBToolorIsSBPTool is true for any of three tool types: SBTOOL, SBPTOOL
        /// and SBPLus.
        /// </summary>
        private static UserInterfaceOption GetUpdateUserOptions()
        {
            // Some names differ between the two sides: MultistateOutput takes
            // MultistateOutputInstanceStart, and BitStringValue takes BitStringInputStart.
            return new UserInterfaceOption()
            {
                AnalogueInputStart = CurrInstallation.Document.AnalogInputInstanceStart,
                BinaryInputStart = CurrInstallation.Document.BinaryInputInstanceStart,
                BinaryOutputStart = CurrInstallation.Document.BinaryOutputInstanceStart,
                AnalogueOutputStart = CurrInstallation.Document.AnalogOutputInstanceStart,
                MultistateOutput = CurrInstallation.Document.MultistateOutputInstanceStart,
                MultistateInput = CurrInstallation.Document.MultistateInputInstanceStart,
                BitStringValue = CurrInstallation.Document.BitStringInputStart,
                AnalogueValue = CurrInstallation.Document.AnalogueValueStart,
                UseAnalogueValueInsteadAnalogueInput = CurrInstallation.Document.UseAnalogueValueInsteadAnalogueInput,
                IsSBToolorIsSBPTool = CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.SBTOOL
                    || CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.SBPTOOL
                    || CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.SBPLus
            };
        }

        /// <summary>
        /// Resolved on each access, so building one option set calls GetInstance up to twelve
        /// times.
        /// </summary>
        private static Installation.Installation CurrInstallation
        {
            get
            {
                return Installation.Installation.GetInstance();
            }
        }

        #region Reset

        public static TokenRequest Reset(IList<BacnetObject> bacnetObjectListToUpdate)
        {
            // The caller's list goes to the request as the set of objects to update, together with
            // current options.
            return new ResetRequest(bacnetObjectListToUpdate) { UIOption = GetUpdateUserOptions() };
        }

        #endregion Reset

        #region Compile

        public static TokenRequest Compile(IList<BacnetObject> bacnetObjectListToUpdate)
        {
            return new CompileRequest(bacnetObjectListToUpdate) { UIOption = GetUpdateUserOptions() };
        }

        /// <summary>
        /// This overload gives the request a template provider instead of an object list. The
        /// options are attached the same way.
        /// </summary>
        public static TokenRequest Compile(IBacnetMapTemplatesProvider mapTemplateProvider)
        {
            return new CompileRequest(mapTemplateProvider) { UIOption = GetUpdateUserOptions() };
        }

        #endregion Compile

        #region EditInstanceNumber

        /// <summary>
        /// Both EditInstanceNumber forms build the same request type, and both get a UIOption.
        /// </summary>
        public static TokenRequest EditInstanceNumber()
        {
            return new EditInstanceNumberRequest() { UIOption = GetUpdateUserOptions() };
        }

        public static TokenRequest EditInstanceNumber(int uid, int instanceNumber)
        {
            return new EditInstanceNumberRequest(uid, instanceNumber) { UIOption = GetUpdateUserOptions() };
        }

        #endregion EditInstanceNumber

        #region GetBacnetObjectByInstallationId

        public static TokenRequest GetBacnetObjectByInstallationId(int? uid)
        {
            return new GetBacnetObjectByInstallationIdRequest(uid) { UIOption = GetUpdateUserOptions() };
        }

        #endregion GetBacnetObjectByInstallationId

        #region GetBacnetObjectListByOwnerId

        public static TokenRequest GetBacnetObjectListByOwnerId(int? uid)
        {
            // No UIOption is set here, unlike the GetBacnetObjectByInstallationId request above.
            return new GetBacnetObjectListByOwnerIdRequest(uid);
        }
        #endregion GetBacnetObjectListByOwnerId

        #region EditPublishing

        public static TokenRequest EditPublishing()
        {
            return new EditPublishingRequest() { UIOption = GetUpdateUserOptions() };
        }

        /// <summary>
        /// The uid and the publish flag go straight to the request constructor.
        /// </summary>
        public static TokenRequest EditPublishing(int uid, bool isPublished)
        {
            return new EditPublishingRequest(uid, isPublished) { UIOption = GetUpdateUserOptions() };
        }

        #endregion EditPublishing

        #region ValidateBacnetObjects

        public static TokenRequest ValidateBacnetObjects(List<BacnetObject> bacnetObjectList)
        {
            // Takes a concrete List rather than IList and sets no options.
            return new ValidateBacnetObjectsRequest(bacnetObjectList);
        }

        #endregion ValidateBacnetObjects

        #region Save

        public static TokenRequest Save(IList<BacnetObject> bacnetObjectList)
        {
            return new SaveRequest(bacnetObjectList) { UIOption = GetUpdateUserOptions() };
        }

        #endregion Save

        #region GetBacnetObjectList

        public static TokenRequest GetBacnetObjectList()
        {
            return new GetBacnetObjectListRequest();
        }

        #endregion GetBacnetObjectList

        #region Convert

        public static TokenRequest Convert(Dictionary<int, OldBacnetObjectMapReloadTemplate> oldObjectsDic, IList<BacnetObject> bacnetObjectListToUpdate)
        {
            // The dictionary of old templates keyed by int and the list to update both go to the
            // request unchanged.
            return new ConvertRequest(oldObjectsDic, bacnetObjectListToUpdate) { UIOption = GetUpdateUserOptions() };
        }

        #endregion Convert

        #region SerializationTokenRequest

        public static TokenRequest SerializationTokenRequest()
        {
            return new SerializationBacnetManagerTokenRequest() { UIOption = GetUpdateUserOptions() };
        }

        #endregion SerializationTokenRequest

        #region DeserializationTokenRequest

        /// <summary>
        /// The StringBuilder document is passed to the request together with the list it is to
        /// update.
        /// </summary>
        public static TokenRequest DeSerializationTokenRequest(StringBuilder theDoc, IList<BacnetObject> bacnetObjectListToUpdate)
        {
            return new DeSerializationBacnetManagerTokenRequest(theDoc, bacnetObjectListToUpdate) { UIOption = GetUpdateUserOptions() };
        }

        #endregion DeserializationTokenRequest

        #region GetUsedUidTokenRequest

        public static TokenRequest GetUsedInstallationIdTokenRequest()
        {
            return new GetUsedInstallationIdTokenRequest();
        }

        #endregion GetUsedUidTokenRequest
        
        #region ExportTex

        public static TokenRequest ExportTex(string fileName)
        {
            // The file name is passed through as given, and no options are attached.
            return new ExportTexRequest(fileName);
        }

        #endregion ExportTex
    }
}
