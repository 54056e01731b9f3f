/*
 * Wraps an ISignal for binding, exposing its id, name, description, location and image paths, and
 * raises PropertyChanged for them. The constructor assigns the signal through the IModel setter,
 * which announces every wrapped property, and then subscribes to the signal's own change events.
 * OnIModelPropertyChanged forwards selected names and then passes every event to the overridable
 * OnCustomIModelPropertyChanged. Equality is decided by hash code, which is derived from the
 * wrapped signal.
 */
using System.ComponentModel;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Helpers;

namespace FENTATIA.UI.Wizards.AddModule
{
    public class SignalModuleViewModel : INotifyPropertyChanged
    {
        public SignalModuleViewModel(ISignal iSignal)
        {
            IModel = iSignal;
            // Only the signal passed in here is subscribed to, because the IModel setter does not
            // move the handler; a null iSignal throws at this line.
            IModel.PropertyChanged += OnIModelPropertyChanged;
        }

        ISignal beh;
        public ISignal IModel
        {
            get { return beh; }
            set
            {
                // Setting the same signal again, by Equals, raises no notifications.
                if (Equals(beh, value)) return;

                beh = value;

                // Every derived property reads from the wrapped signal, so all of them are
                // announced when it is replaced.
                OnPropertyChanged("UidKey");
                OnPropertyChanged("Name");
                OnPropertyChanged("Description");
                OnPropertyChanged("LocationName");
                OnPropertyChanged("WorkModeImagePathSignal");
                OnPropertyChanged("ModuleImagePath");
                OnPropertyChanged("IModel");
            }
        }

        public int UidKey => IModel.UId;

        public string Name
        {
            get => IModel.Name;

            set
            {
                if (IModel.Name == value) return;

                IModel.Name = value;
                OnPropertyChanged("Name");
            }
        }

        public string Description => IModel.Description;

        public virtual string LocationName
        {
            get
            {
                // Falls back to an empty string when the signal has no provider or the provider
                // has no current location.
                if (IModel.Provider != null && IModel.Provider.CurrentLocation != null)
                    return IModel.Provider.CurrentLocation.Name;

                return string.Empty;
            }
        }
       
        public string WorkModeImagePathSignal => ImageLoaderHelper.GetImageFileInfo(IModel);

        public string ModuleImagePath => IModel.Provider.Informations.ImageFileInfo.FullName;
        public override bool Equals(object obj)
        {
            // Two view models are equal when their hash codes match; for example, two wrappers of
            // the same signal both give 11 times that signal's hash.
            return obj != null && GetHashCode() == obj.GetHashCode();
        }

        public override int GetHashCode()
        {
            return 11 * IModel.GetHashCode();
        }

        #region NotifyProperty

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void OnIModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Name":
                case "Description":
                    OnPropertyChanged(e.PropertyName);
                    break;
                // A change in available modes also changes the work-mode image path, so both names
                // are raised.
                case "AvailableModes":
                    OnPropertyChanged("WorkModeImagePathSignal");
                    OnPropertyChanged(e.PropertyName);
                    break;
            }
            // Runs for every property name, including ones not matched above, so subclasses can
            // react to the others.
            OnCustomIModelPropertyChanged(e);
        }

        public virtual void OnCustomIModelPropertyChanged(PropertyChangedEventArgs e)
        { }
        #endregion
    }
}
