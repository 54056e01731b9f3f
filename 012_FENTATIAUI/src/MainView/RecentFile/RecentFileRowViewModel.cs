/*
 * Presents one RecentElement as a bindable row. The constructor copies the number, names and pin
 * state from the element, and the pin icon follows IsPinned. The setters only raise change
 * notifications and never write back to the wrapped element.
 */
using System;
using System.Windows.Media;
using FENTATIA.ObjectModel.Settings.Data.Objects.Recent;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainView.RecentFile
{
    public class RecentFileRowViewModel : BaseViewModel
    {
        public RecentFileRowViewModel(RecentElement item)
        {
            RecentElement = item;
            IsPinned= item.IsPinned;
            FileName = item.FileName ;
            PathFileName = item.PathFileName ;
            Number = item.Number;

            // This line is needed because _isPinned starts false: assigning false for an unpinned
            // item skips the IsPinned setter, and ImagePin would otherwise stay null.
            ImagePin= IsPinned ? ImagePinOn:ImagePinOff;



        }

        public RecentElement RecentElement
        {
            get=>field;
            internal set
            {
                if (Equals(field, value)) { return; }

                field = value;

                OnPropertyChanged(nameof(RecentElement));
            }
        }


        public Int32 Number
        {
            get => field;
            set
            {
                if (field == value) return;

                field = value;

                OnPropertyChanged(nameof(Number));
            }
        }
        public String FileName
        {
            get => field;
            set
            {
                // The comparison is ordinal, so a name that differs only in letter case still
                // counts as a change and notifies.
                if (String.Equals(field, value, StringComparison.Ordinal)) { return; }

                field = value;

                OnPropertyChanged(nameof(FileName));
            }
        }

        public String PathFileName
        {
            get => field;
            set
            {
                if (String.Equals(field, value, StringComparison.Ordinal)) { return; }

                field = value;

                OnPropertyChanged(nameof(PathFileName));
            }
        }

        public Boolean IsPinned
        {
            get => _isPinned;
            set
            {
                if (value != _isPinned)
                {
                    _isPinned = value;
                    OnPropertyChanged(nameof(IsPinned));

                    // Keeps the icon in step with later pin toggles. It runs after IsPinned has
                    // notified, so bindings see two separate change events.
                    ImagePin = IsPinned? ImagePinOn :  ImagePinOff;
                }
            }
        }

        public ImageSource ImagePin
        {
            get => field;
            set
            {
                if (Equals(field, value)) { return; }

                field = value;

                OnPropertyChanged(nameof(ImagePin));
            }
        }


        /// <summary>
        /// Each read of these three properties calls SvgToImage again with size arguments 20, 20.
        /// ImagePin keeps whichever instance was read when it was assigned.
        /// </summary>
        public ImageSource ImagePinOff =>ResourceLoader.Images.ImageCache.SvgToImage("Command/RecentFilePinOff.svg",20,20);
        public ImageSource ImagePinOn => ResourceLoader.Images.ImageCache.SvgToImage("Command/RecentFilePinOn.svg",20,20);
        public ImageSource ImageDelete => ResourceLoader.Images.ImageCache.SvgToImage("Generic/Trash.svg",20,20);

        private Boolean _isPinned;
    }
}
