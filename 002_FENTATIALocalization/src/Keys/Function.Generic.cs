// Keys of the function options (010) that the key files did not hold; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static class LogEnable
        {
            public static readonly Key Title = "Title";
            public static readonly Key Off = "Off";
            public static readonly Key On = "On";
        }

        public static class Generic
        {
            public static readonly Key PanelLocation = "PanelLocation";
            public static readonly Key PanelUserNote = "PanelUserNote";

            public static class Parameters
            {
                public static readonly Key Action = "Action";
                public static readonly Key Editor = "Editor";
                public static readonly Key ActionAction = "ActionAction";
                public static readonly Key Flags = "Flags";
                public static readonly Key Icon = "Icon";
                public static readonly Key LogEnable = "LogEnable";
                public static readonly Key RtcActivities = "RtcActivities";
                public static readonly Key State = "State";
                public static readonly Key Status = "Status";
                public static readonly Key UserNote = "UserNote";
            }

            // The live editors' command: sent to the controller while live, else saved to the project.
            public static readonly Key SendToCtrl = "SendToCtrl";
            public static readonly Key SaveToPrj = "SaveToPrj";
        }
    }
}
