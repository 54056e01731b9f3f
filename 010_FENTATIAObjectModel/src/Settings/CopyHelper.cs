/*
 * Copies settings from one project-settings object to another of the same type, with one static
 * method per settings type. Each method takes a source s and a destination d, overwrites d's
 * fields in place and returns nothing, so callers keep the instance they already hold. The mail
 * and modem copies rebuild d's receiver list from new element objects instead of reusing the ones
 * in s. ProjectNum and DataType from BaseData are never assigned here, so d keeps its own project
 * number and type.
 */
using System;
using FENTATIA.ObjectModel.Settings.Data;
using FENTATIA.ObjectModel.Settings.Data.Objects.Mail;
using FENTATIA.ObjectModel.Settings.Data.Objects.Sms;

namespace FENTATIA.ObjectModel.Settings
{
    public static class CopyHelper
    {
        #region Methods

        /// <summary>
        /// Assigns all nine DataApp settings one by one; a null s or d throws
        /// NullReferenceException at the first assignment.
        /// </summary>
        public static void CopyAppFromTo(DataApp s, DataApp d)
        {
            d.UnitTemperature = s.UnitTemperature;
            d.WeekStartDay = s.WeekStartDay;
            d.ShutdownTime = s.ShutdownTime;
            d.EnableCo2Cal = s.EnableCo2Cal;
            d.Co2Period = s.Co2Period;
            d.Co2MinLevel = s.Co2MinLevel;
            d.Co2MinSamples = s.Co2MinSamples;
            d.FilterFastInput = s.FilterFastInput;
            d.RelayDelayPatchTime = s.RelayDelayPatchTime;
        }

        /// <summary>
        /// Copies every BACnet setting, including BinaryValue, along with the three BBMD address
        /// and mask strings.
        /// </summary>
        public static   void    CopyBacnetFromTo( DataBacnet  s, DataBacnet d )
        {
            d.Enable          = s.Enable        ;
            d.Identifier      = s.Identifier    ;
            d.DeviceName      = s.DeviceName    ;
            d.Password        = s.Password      ;
            d.Port            = s.Port          ;
            
            d.EnableBbmd      = s.EnableBbmd    ;
            d.Bbmd1           = s.Bbmd1         ;
            d.Bbmd2           = s.Bbmd2         ;
            d.Bbmd3           = s.Bbmd3         ;
            d.MaskBbmd1       = s.MaskBbmd1     ;
            d.MaskBbmd2       = s.MaskBbmd2     ;
            d.MaskBbmd3       = s.MaskBbmd3     ;

            d.BinaryInput     = s.BinaryInput   ;
            d.BinaryOutput    = s.BinaryOutput  ;
            d.BinaryValue     = s.BinaryValue   ;
            d.AnalogInput     = s.AnalogInput   ;
            d.AnalogOutput    = s.AnalogOutput  ;
            d.MultistateInput = s.MultistateInput;
            d.MultistateOutput= s.MultistateOutput;
            d.BitStringInput  = s.BitStringInput;
            d.AnalogueValue   = s.AnalogueValue ;
        }

        /// <summary>
        /// Copies all eleven IDE settings; the filter options are plain int bit masks, so they
        /// carry over unchanged.
        /// </summary>
        public   static   void    CopyIdeFromTo( DataIde  s, DataIde d )
        {
            d.AppEnergy       = s.AppEnergy;
            d.AppBuilding     = s.AppBuilding;
            d.PrefixLoc       = s.PrefixLoc  ;
            d.PrefixMod       = s.PrefixMod  ;
            d.PrefixFun       = s.PrefixFun  ;
            d.FilterModePrj   = s.FilterModePrj;
            d.FilterOptPrj    = s.FilterOptPrj ;
            d.FilterModeMod   = s.FilterModeMod;
            d.FilterOptMod    = s.FilterOptMod ;
            d.FilterModeFun   = s.FilterModeFun;
            d.FilterOptFun    = s.FilterOptFun ;
        }

        /// <summary>
        /// Copies the twelve descriptive text fields; CompileTime, CompileVersion and
        /// CreationVersion are not assigned, so d keeps its own values for them.
        /// </summary>
        public   static   void    CopyInfoFromTo( DataInfo  s, DataInfo d )
        {
            d.Title        = s.Title       ;
            d.Customer     = s.Customer    ;
            d.Address      = s.Address     ;
            d.Postal       = s.Postal      ;
            d.City         = s.City        ;
            d.Country      = s.Country     ;
            d.Phone        = s.Phone       ;
            d.Email        = s.Email       ;
            d.WebPage      = s.WebPage     ;
            d.Contact      = s.Contact     ;
            d.OrderInfo    = s.OrderInfo   ;
            d.Notes        = s.Notes       ;
        }

        public   static   void    CopyMailFromTo( DataMail  s, DataMail d )
        {
            d.EnableMail   = s.EnableMail;
            d.Subject      = s.Subject    ;
            d.Sender       = s.Sender     ;
            d.SenderMail   = s.SenderMail ;
            d.ServerSMTP   = s.ServerSMTP ;
            d.Username     = s.Username   ;
            d.Password     = s.Password   ;
            d.ServerPort   = s.ServerPort ;
            d.Timeout      = s.Timeout    ;
            d.EnableCert   = s.EnableCert ;

            // Clearing first makes d's list match s's exactly: receivers that d had and s lacks
            // are dropped instead of piling up, and a source with no receivers leaves d empty.
            d.Object.Receivers.Clear();

            foreach( var element in s.Object.Receivers )
            {
                // A new MailReceiverElement is built from Id, Name and Mail, so d holds its own
                // objects and later edits to one receiver list do not change the other.
                var key = new MailReceiverElement(){Id = element.Id, Name = element.Name, Mail = element.Mail};

                d.Object.Receivers.Add( key );
            }
        }

        public   static   void    CopyModbusFromTo( DataModbus s, DataModbus d )
        {
            d.SlaveAddress = s.SlaveAddress;
            d.EnableTcp    = s.EnableTcp   ;
            d.TcpPort      = s.TcpPort     ;
            d.TcpConnections= s.TcpConnections;
            d.TcpSwap16    = s.TcpSwap16    ;
            d.TcpSwap32    = s.TcpSwap32    ;
            d.TcpSwap64    = s.TcpSwap64    ;

            d.RtuPort      = s.RtuPort     ;
            d.RtuSwap16    = s.RtuSwap16   ;
            d.RtuSwap32    = s.RtuSwap32   ;
            d.RtuSwap64    = s.RtuSwap64   ;
            d.RtuBaudRate  = s.RtuBaudRate ;
            d.RtuDataBits  = s.RtuDataBits ;
            d.RtuParity    = s.RtuParity   ;
            d.RtuStopBit   = s.RtuStopBit  ;

            // CustomDrivers is assigned as one value, not rebuilt element by element as the
            // receiver lists are.
            d.CustomDrivers= s.CustomDrivers;
        }

        public   static   void    CopyModemFromTo( DataModem  s, DataModem d )
        {
            d.Mode          = s.Mode       ;
            d.Activation    = s.Activation ;
            d.PeriodicReset = s.PeriodicReset;
            d.PingReset     = s.PingReset  ;
            d.PingUrl       = s.PingUrl    ;
            d.Enable4G      = s.Enable4G   ;
            d.PppAuth       = s.PppAuth    ;
            d.Roaming       = s.Roaming    ;
            d.PdpContextt   = s.PdpContextt;
            d.APN           = s.APN        ;
            d.Username      = s.Username   ;
            d.Password      = s.Password   ;
            d.SmsPassword   = s.SmsPassword;

            // Same clear-then-rebuild pattern as the mail copy, so d's SMS receivers end up
            // matching s's in order and count.
            d.Object.Receivers.Clear();

            foreach( var element in s.Object.Receivers )
            {
                // Each SmsElement is recreated from Id, Name, Phone and Password, giving d its own
                // receiver objects.
                var key = new SmsElement(){Id = element.Id, Name = element.Name, Phone = element.Phone, Password = element.Password};

                d.Object.Receivers.Add( key );
            }
        }

        /// <summary>
        /// Copies the ten recovery settings, from the server address, port, directory and user to
        /// the scheduling fields and storage choice.
        /// </summary>
        public   static void CopyRecoveryFromTo( DataRecovery s, DataRecovery d )
        {
            d.RemoteServer = s.RemoteServer;
            d.Ip           = s.Ip          ;
            d.Port         = s.Port        ;
            d.Dir          = s.Dir         ;
            d.User         = s.User        ;
            d.Scheduler    = s.Scheduler   ;
            d.DayTime      = s.DayTime     ;
            d.DayOfWeek    = s.DayOfWeek   ;
            d.DayOfMonth   = s.DayOfMonth  ;
            d.Storage      = s.Storage     ;
        }

        /// <summary>
        /// Only the Enable flag is copied for Sentilo settings.
        /// </summary>
        public   static   void    CopySentiloFromTo( DataSentilo s, DataSentilo d )
        {
            d.Enable      = s.Enable ;
        }


        #endregion Methods
    }
}
