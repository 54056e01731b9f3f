/*
 * Data holders for context menus: a parent carries a header, an icon and an untyped list of child
 * entries, and a leaf item carries a command with a string parameter. Both constructors set
 * KeyGesture to an empty string, so it starts non-null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Input;
using System.Collections;

namespace FENTATIA.UI.MainPanel.Components
{
    public class ContextMenuParent
    {
        public ContextMenuParent()
        {
            KeyGesture = "";
        }

        public string Header { get; set; }

        public ImageSource Icon { get; set; }

        public IList ContextMenuItems { get; set; }
        public string KeyGesture { get; set; }
    }

    public class ContextMenuItem
    {
        public ContextMenuItem()
        {
            KeyGesture = "";
        }

        public string Header { get; set; }

        public ImageSource Icon { get; set; }
        public ICommand Command { get; set; }

        public String CommandParameter { get; set; }
        public string Index { get; set; }
        public string KeyGesture { get; set; }
    }
}
