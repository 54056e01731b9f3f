/*
 * Defines the signal element contract. It covers an identifier, part number and modality, and a
 * signal property and an advanced property that can be snapshotted and restored. It exposes log
 * settings, unit label, resolution, minimum and maximum values, work mode index, and duplicate
 * channel and group numbers. It also carries live runtime values, an ordinal counter and a driver
 * variable.
 */
using static FENTATIA.Common.LogSignal;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;

namespace FENTATIA.Model.Core.Signals
{
    public interface ISignal : IElement
    {
        string UpdatePartNumber();
        void SetIdentifier(string ide);
        string GetIdentifier();

        string GetSignalModality();
        void CreateSnapshotProperties(bool force);
        void RestorProperties();

        LogSignalSettings LogSettings { get; set; }

        void SetSignalProperty(SignalProperty propSig);

        SignalProperty GetSignalProperty();

        string GetLabelUnit();
        int GetResolution();

        double GetValueMin();
        double GetValueMax();

        int GetWorkModeIndex();

        int GetDupChannel();
        void SetDupChannel(int val);
        int GetDupGroup();
        void SetDupGroup(int val);

        void SetSignalAdvanceProperty(ObjectModel.OptionModels.Signals.SignalOptionBase propAdvanceSig);
        ObjectModel.OptionModels.Signals.SignalOptionBase GetSignalAdvanceProperty();

        /// <summary>
        /// Live members come in pairs of a raw int or double and its text form, except LiveDiag and
        /// LiveTc, which have no text member.
        /// </summary>
        double LiveValue { get; set; }
        string LiveValueTxt { get; set; }
        int LiveState { get; set; }
        string LiveStateTxt { get; set; }
        int LiveTimeLastChange { get; set; }
        string LiveTimeLastChangeTxt { get; set; }
        int LiveTimeLastUpdate { get; set; }
        string LiveTimeLastUpdateTxt { get; set; }
        int LiveDiag { get; set; }
        int LiveTc { get; set; }
        int OrdinalCounter { get; }

        DriverVar DctVar { get; set; }
    }
}
