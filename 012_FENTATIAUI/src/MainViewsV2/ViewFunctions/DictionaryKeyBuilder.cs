namespace FENTATIA.UI.MainViewsV2.ViewFunctions
{
    using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.Options;
    using FENTATIA.ObjectModel.OptionModels.Functions;
    using FENTATIA.Assets;

    /// <summary>
    /// Class to centralize all keys used to store and query column dictionary
    /// </summary>
    internal static class DictionaryKeyBuilder
    {
        /// <summary>
        /// Build dictionary key prefix for row function
        /// </summary>
        /// <param name="fxId"></param>
        /// <returns></returns>
        public static string GetKeyFxPrefix(int fxId)
        {
            // This prefix is also the whole key of a function row, so every key derived from a
            // function starts with it; for id 12 it gives "Fx[FxId:12]".
            return string.Format("Fx[FxId:{0}]", fxId);
        }

        /// <summary>
        /// Build dictionary key for row function
        /// </summary>
        /// <param name="iFx"></param>
        /// <returns></returns>
        public static string GetKey(IFunction iFx)
        {
            // Goes through the prefix builder so a function row key and a search by prefix always
            // agree.
            return GetKeyFxPrefix(iFx.UId);
        }

        /// <summary>
        /// Build dictionary key for row module
        /// </summary>
        /// <param name="iMd"></param>
        /// <returns></returns>
        public static string GetKey(IModule iMd)
        {
            // Modules use their own "Md" tag, so a module and a function with the same id never
            // share a key; id 12 gives "Md[MdId:12]".
            return string.Format("Md[MdId:{0}]", iMd.UId);
        }

        /// <summary>
        /// Build dictionary key for row parameter (inside a function), this method cannot be used for other type of parameters
        /// </summary>
        /// <param name="iPar"></param>
        /// <returns></returns>
        public static string GetKey(IParameter iPar)
        {
            // Holds only the parameter id, so two parameters with the same id in different groups
            // would collide; the overload with group and subgroup covers that case.
            return string.Format("Par[ParId:{0}]", iPar.UId);
        }

        /// <summary>
        /// Build dictionary key for row parameter (inside a function), this method that must be used for other type of parameters
        /// </summary>
        /// <param name="iPar"></param>
        /// <param name="groupCategory"></param>
        /// <param name="subgroupCategory"></param>
        /// <returns></returns>
        public static string GetKey(IParameter iPar, string groupCategory, string subgroupCategory)
        {
            // The group and subgroup are written in as given, so a null is formatted as an empty
            // text and still gives a key. For id 5, group "A" and subgroup "B" the key is
            // "Par[ParId:5]|GroupCategory[GroupCategoryId:A|SubgroupCategory[SubgroupCategoryId:B|".
            return string.Format("Par[ParId:{0}]|GroupCategory[GroupCategoryId:{1}|SubgroupCategory[SubgroupCategoryId:{2}|", iPar.UId, groupCategory, subgroupCategory);
        }

        /// <summary>
        /// Build dictionary key for a signal provider (a function or a module)
        /// </summary>
        /// <param name="iSp">Signal Provider</param>
        /// <returns></returns>
        public static string GetKey(ISignalProvider iSp)
        {
            // The module check runs first, so a provider that is both a module and a function gets
            // the module key.
            if (iSp is IModule) return GetKey(iSp as IModule);
            else if (iSp is IFunction) return GetKey(iSp as IFunction);

            // A provider that is neither kind, or a null one, yields an empty text, so every such
            // signal key starts with "|" and carries no owner.
            return "";
        }

        /// <summary>
        /// Build Dictionary Key for row signal (parameter)
        /// </summary>
        /// <param name="iSig"></param>
        /// <returns></returns>
        public static string GetKey(ISignal iSig, bool isAdditional = false)
        {
           // The flag is part of the key, so the normal and the additional row of one signal are
           // stored apart; signal 7 of function 3 gives "Fx[FxId:3]|Sig[SigId:7|add:False]".
           return  GetKey(iSig.Provider) + "|" + string.Format("Sig[SigId:{0}|add:{1}]", iSig.UId,isAdditional);
        }

        /// <summary>
        /// Build Dictionary Key for row signal (parameter)
        /// </summary>
        /// <param name="fob"></param>
        /// <returns></returns>
        public static string GetKey(FunctionOptionBase fob)
        {
            // The asset part is fixed to "Content", so this key matches the asset overload only
            // for an asset named that way.
            return string.Format("Fx[FxId:{0}]|Param[ParamId:{1}|Asset:{2}]", fob.Identifier.OwnerId, fob.ParameterId.Value,"Content");
        }

        /// <summary>
        /// Build Dictionary Key for row signal (parameter)
        /// </summary>
        /// <param name="fob"></param>
        /// <returns></returns>
        public static string GetKey(FunctionOptionBase fob, Asset ast)
        {
            // Each asset of one parameter gets its own row key; owner 3, parameter 9 and asset
            // "Icon" give "Fx[FxId:3]|Param[ParamId:9|Asset:Icon]".
            return string.Format("Fx[FxId:{0}]|Param[ParamId:{1}|Asset:{2}]", fob.Identifier.OwnerId, fob.ParameterId.Value, ast.Name);
        }

        /// <summary>
        /// Build Dictionary Key for row signal (parameter)
        /// </summary>
        /// <param name="opt"></param>
        /// <returns></returns>
        public static string GetKey(Option opt, IFunction fx)
        {
            // The system name sits beside the option id inside the key, so both must stay stable
            // for a cached row to be found again.
            return GetKey(fx) + "|" + string.Format("Opt[OptId:{0}|Name:{1}]", opt.UId, opt.ParameterSystemName);
        }

        /// <summary>
        /// Build Dictionary Key for row consumed signal
        /// </summary>
        /// <param name="cs"></param>
        /// <returns></returns>
        public static string GetKey(ConsumedSignalObject cs, IFunction fx)
        {
            // The ordinal tells apart repeated uses of one signal by the same item; signal 4, item
            // "In", ordinal 2 in function 3 give "Fx[FxId:3]|Cs[CsId:4|Name:In|Ordinal:2]".
            return GetKey(fx) + "|" + string.Format("Cs[CsId:{0}|Name:{1}|Ordinal:{2}]", cs.SignalId, cs.FunctionItemName, cs.Ordinal);
        }

        /// <summary>
        /// Build Dictionary Key for row consumed signal use for livedata
        /// </summary>
        /// <param name="sgnId"></param>
        /// <returns></returns>
        public static string GetKeyLiveConsumedSignal(int sgnId)
        {
            // This is a fragment, not a whole key: its bracket is left open so it can be found
            // inside a full consumed-signal key; signal 4 gives "|Cs[CsId:4|".
            return "|" + string.Format("Cs[CsId:{0}|", sgnId);
        }

        /// <summary>
        /// Build Dictionary Key for row smartlight rtc
        /// </summary>
        /// <returns></returns>
        public static string SmartLightRtc(int fxId)
        {
            // Uses the same "Cs" tag as consumed signals, with the function id in the id slot and
            // an "RTC" tail, so a fragment for signal 4 also sits at the start of the RTC fragment
            // for function 4.
            return "|" + string.Format("Cs[CsId:{0}|RTC", fxId);
        }
    }
}
