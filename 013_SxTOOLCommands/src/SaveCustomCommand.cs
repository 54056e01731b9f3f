/*
 * Saves the current docking layout to a file in the project's default directory when the parameter
 * is a DockLayoutManager, creating that directory if it does not exist. Any other parameter does
 * nothing.
 */
using System.IO;
using FENTATIA.Model.Helpers;

namespace SxTOOL.Commands
{
    internal class SaveCustomCommand : MainViewCommand
    {
        public SaveCustomCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            if (parameter is DevExpress.Xpf.Docking.DockLayoutManager)
            {
                DevExpress.Xpf.Docking.DockLayoutManager manager =
                    parameter as DevExpress.Xpf.Docking.DockLayoutManager;

                MemoryStream stream = new MemoryStream();
                manager.SaveLayoutToStream(stream);
                // The layout is first written into memory, then the stream is rewound to the start
                // so the helper reads it from the beginning.
                stream.Seek(0, SeekOrigin.Begin);

                if (!Directory.Exists(CurrInstallation.Document.UserProjectDefaultDirectory))
                {
                    Directory.CreateDirectory(CurrInstallation.Document.UserProjectDefaultDirectory);
                }

                // File name comes from GetCustomLayoutName, which restore reads too.
                MainViewHelper.SaveStreamToFile(Path.Combine(CurrInstallation.Document.UserProjectDefaultDirectory, ToolVersionHelper.Instance.GetCustomLayoutName()), stream);
            }

        }
    }
}
