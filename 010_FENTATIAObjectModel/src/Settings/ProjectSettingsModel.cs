/*
 * Builds the in-memory tree of settings: ProjectSettingsModel holds ten SettingsElements for
 * projects 1 to 10, and ToolSettingsModel holds a single one numbered 0. Each SettingsElements
 * fills its list with one new default object per settings type, stamping each with its project
 * number and DataType.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.Settings.Data;

namespace FENTATIA.ObjectModel.Settings
{
    public class ProjectSettingsModel
    {
        #region Constructors

        /// <summary>
        /// Project[i] has Number i + 1, so index 0 is project 1 and index 9 is project 10.
        /// </summary>
        public ProjectSettingsModel()
        {
            this.Project = new List<SettingsElements>();
            this.Project.Add( new SettingsElements( 1 ) );
            this.Project.Add( new SettingsElements( 2 ) );
            this.Project.Add( new SettingsElements( 3 ) );
            this.Project.Add( new SettingsElements( 4 ) );
            this.Project.Add( new SettingsElements( 5 ) );
            this.Project.Add( new SettingsElements( 6 ) );
            this.Project.Add( new SettingsElements( 7 ) );
            this.Project.Add( new SettingsElements( 8 ) );
            this.Project.Add( new SettingsElements( 9 ) );
            this.Project.Add( new SettingsElements( 10 ) );
        }

        #endregion Constructors

        #region Properties

        public IList<SettingsElements> Project { get; set; }


        #endregion Properties
    }

    public class SettingsElements
    {
        #region Constructors

        /// <summary>
        /// Twelve objects are added, one for each DataType except Free1 and Free2, in an order that
        /// differs from the enum's, so find an element by its DataType rather than by its position
        /// in the list.
        /// </summary>
        public SettingsElements( int pNum )
        {
            this.Number   = pNum;

            this.Elements = new List<BaseData>();
            // ProjectNum and DataType have internal setters, and they are set here in the object
            // initializer so each element knows its project and slot.
            this.Elements.Add( new DataGlobal(){ ProjectNum = pNum, DataType = DataEnum.DataType.Global } );
            this.Elements.Add( new DataIde(){ ProjectNum = pNum, DataType = DataEnum.DataType.Ide } );
            this.Elements.Add( new DataApp(){ ProjectNum = pNum, DataType = DataEnum.DataType.App } );
            this.Elements.Add( new DataInfo(){ ProjectNum = pNum, DataType = DataEnum.DataType.Info } );
            this.Elements.Add( new DataCntrl(){ ProjectNum = pNum, DataType = DataEnum.DataType.Cntrl } );
            this.Elements.Add( new DataModem(){ ProjectNum = pNum, DataType = DataEnum.DataType.Modem } );
            this.Elements.Add( new DataMail(){ ProjectNum = pNum, DataType = DataEnum.DataType.Mail } );
            this.Elements.Add( new DataModbus(){ ProjectNum = pNum, DataType = DataEnum.DataType.Modbus } );
            this.Elements.Add( new DataBacnet(){ ProjectNum = pNum, DataType = DataEnum.DataType.Bacnet } );
            this.Elements.Add( new DataSentilo(){ ProjectNum = pNum, DataType = DataEnum.DataType.Sentilo } );
            this.Elements.Add( new DataRecovery(){ ProjectNum = pNum, DataType = DataEnum.DataType.Recovery } );
            this.Elements.Add( new DataTool(){ ProjectNum = pNum, DataType = DataEnum.DataType.Tool } );
        }
 
        #endregion Constructors

        #region Properties

        public int Number { get; set; }

        public IList<BaseData> Elements { get; set; }


        #endregion Properties
    }

    public class ToolSettingsModel
    {
        #region Constructors

        public ToolSettingsModel()
        {
            // Number 0 keeps tool settings apart from project numbers 1 to 10; its element list
            // still holds all twelve settings types.
            this.Tool = new SettingsElements( 0 ); 
        }

        #endregion Constructors

        #region Properties

        public SettingsElements Tool { get; set; }


        #endregion Properties
    }
}
