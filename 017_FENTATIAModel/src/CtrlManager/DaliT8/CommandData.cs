/*
 * Holds the parameters of one command for a module: the constructor takes the module, a command
 * string and up to four optional integers (address, level, Tc, index). It sets every other integer
 * property to -1 and leaves GroupMap unassigned.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Model.Core.Modules;

namespace FENTATIA.Model.CtrlManager.DaliT8
{
    public class CommandData
    {
        public CommandData(IModule iMod, String cmd, int add = -1, int level = -1, int tc = -1, int index = -1)
        {
            Module = iMod;
            Command = cmd;
            Add = add;
            Level = level;
            Tc = tc;
            Index = index;

            // -1 marks a value as not set, the same default the optional parameters use, so any
            // property still at -1 was never given a value.
            Groups = -1;
            Min = -1;
            Max = -1;
            PowerOn = -1;
            System = -1;
            FadeTime = -1;
            FadeRate = -1;

            TcMin = -1;
            TcMax = -1;
            TcPowerOn = -1;
            TcSystem = -1;

        }
        public IModule Module { get; set; }
        public String Command { get; set; }
        public int Add { get; set; }
        public int Level { get; set; }
        public int Tc { get; set; }
        public int Index { get; set; }
        public int Groups { get; set; }
        public int Min { get; set; }
        public int Max { get; set; }
        public int PowerOn { get; set; }
        public int System { get; set; }
        public int FadeTime { get; set; }
        public int FadeRate { get; set; }
        public int TcMin { get; set; }
        public int TcMax { get; set; }
        public int TcPowerOn { get; set; }
        public int TcSystem { get; set; }
        /// <summary>
        /// Not set by the constructor, so it stays null until a caller assigns it; readers must
        /// allow for null.
        /// </summary>
        public Dictionary<int, int> GroupMap { get; set; }

    }
}
