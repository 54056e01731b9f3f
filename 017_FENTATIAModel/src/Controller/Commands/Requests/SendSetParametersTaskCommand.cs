/*
 * Request with the fixed command "Dali8_WriteData" that carries one index plus values for a
 * module: six Byte values and three Tc values as int. All properties have public setters, so
 * Json.NET can both write and fill each one.
 */
using System;
using FENTATIA.IO.RemoteCommands;

namespace FENTATIA.Model.Controller.Commands.Requests
{
    internal class SendSetParametersTaskCommand : BaseRequest
    {
        /// <summary>
        /// Six of these parameters are Byte, so callers holding int values must narrow them first,
        /// for example (byte)200. The Tc values stay int.
        /// </summary>
        public SendSetParametersTaskCommand(int moduleSin0, int moduleSin1, int moduleSin2, int subNet, int index, Byte min, Byte max, Byte powerOn, Byte system, Byte fadeTime, Byte fadeRate, int tcMin, int tcMax, int tcPowerOn)
        {
            SystemName = SystemNameDali8;
            Command = "Dali8_WriteData";
            Sin0 = moduleSin0;
            Sin1 = moduleSin1;
            Sin2 = moduleSin2;
            SubNet = subNet;
            Index = index;
            Min = min;
            Max = max;
            PowerOn = powerOn;
            System = system;
            FadeTime = fadeTime;
            FadeRate = fadeRate;
            TcMin = tcMin;
            TcMax = tcMax;
            TcPowerOn = tcPowerOn;
        }

        public int Index { get; set; }
        /// <summary>
        /// Byte holds 0 to 255 and is written to JSON as a plain number, for example "Min":10.
        /// </summary>
        public Byte Min { get; set; }
        public Byte Max { get; set; }
        public Byte PowerOn { get; set; }
        public Byte System { get; set; }
        public Byte FadeTime { get; set; }
        public Byte FadeRate { get; set; }
        public int TcMin { get; set; }
        public int TcMax { get; set; }
        public int TcPowerOn { get; set; }
        public override string GetSerializedObject()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Parses the JSON text into this request's properties.
        /// </summary>
        public override void UpdateFromSerializedObject(string jSonText)
        {
            // Every property here has a public setter, so PopulateObject alone restores all of
            // them. The requests with private setters have to assign those values by hand.
            Newtonsoft.Json.JsonConvert.PopulateObject(jSonText, this);
        }
    }
}
