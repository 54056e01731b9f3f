/*
 * Event carrying one record's full set of values, one int per field, under the same property names
 * as Tab3recordStatus and WriteRecordTaskCommand. Unlike the other events here, every property has
 * a public setter, so a handler can change values after construction. The constructor copies each
 * argument into the property of the same name and passes the class's static Name to
 * ManagerEventModel.
 */
using FENTATIA.IO.Events;

namespace FENTATIA.Model.Controller.Commands.Events
{
    public class Tab3RecordStatusNotifyEvent:ManagerEventModel
    {
        /// <summary>
        /// All values are plain int with no range checks; whatever the constructor or a setter
        /// receives is stored as it is.
        /// </summary>
        public int Index { get; set; }
        public int Status { get; set; }
        public int Rdn0 { get; set; }
        public int Rdn1 { get; set; }
        public int Rdn2 { get; set; }
        public int Sa { get; set; }
        public int OldSa { get; set; }
        public int Cnterr { get; set; }
        public int Groups { get; set; }
        public int Type0 { get; set; }
        public int Type1 { get; set; }
        public int Type2 { get; set; }
        public int Type3 { get; set; }
        public int PhyMin { get; set; }
        public int Min { get; set; }
        public int Max { get; set; }
        public int PowerOn { get; set; }
        public int System { get; set; }
        public int FadeTime { get; set; }
        public int FadeRate { get; set; }
        public int TcPhyMin { get; set; }
        public int TcPhyMax { get; set; }
        public int TcMin { get; set; }
        public int TcMax { get; set; }
        public int TcPowerOn { get; set; }
        public int TcSystem { get; set; }

        /// <summary>
        /// The parameters are positional and all int, so swapping two arguments still compiles.
        /// Keep the order in step with the property list; for example, the ninth argument lands in
        /// Groups.
        /// </summary>
        public Tab3RecordStatusNotifyEvent(int index, 
            int status,
            int rdn0,
            int rdn1,
            int rdn2,
            int sa,
            int oldSa,
            int cnterr,
            int groups,
            int type0,
            int type1,
            int type2,
            int type3,
            int phyMin,
            int min,
            int max,
            int powerOn,
            int system,
            int fadeTime,
            int fadeRate,
            int tcPhyMin,
            int tcPhyMax,
            int tcMin,
            int tcMax,
            int tcPowerOn,
            int tcSystem)
            : base(Name)
        {
            this.Index = index;       
            this.Status = status;    
            this.Rdn0 = rdn0;      
            this.Rdn1 = rdn1;      
            this.Rdn2 = rdn2;      
            this.Sa = sa;        
            this.OldSa = oldSa;   
            this.Cnterr = cnterr;    
            this.Groups = groups;    
            this.Type0 = type0;     
            this.Type1 = type1;     
            this.Type2 = type2;     
            this.Type3 = type3;     
            this.PhyMin = phyMin;    
            this.Min = min;        
            this.Max = max;        
            this.PowerOn = powerOn;    
            this.System = system;     
            this.FadeTime = fadeTime;  
            this.FadeRate = fadeRate;  
            this.TcPhyMin = tcPhyMin;  
            this.TcPhyMax = tcPhyMax;  
            this.TcMin = tcMin;      
            this.TcMax = tcMax;      
            this.TcPowerOn = tcPowerOn;  
            this.TcSystem = tcSystem;   
        }

        /// <summary>
        /// Hides the inherited Name and is the value that base(Name) passes. Being static, it is
        /// shared by every instance.
        /// </summary>
        public static new string Name =
            "Model.Controller.Commands.Events.Tab3RecordStatusNotifyEvent";
    }
}
