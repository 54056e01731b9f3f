/*
 * Editor view model that wraps one SceneViewModel for each of the scene slots S0, S2, S3, S4 and
 * S5 of an FnSmartLight model, and passes every editor lifecycle call on to them. OnLoad casts the
 * base function to FnSmartLight and builds the five scene models. OnReload, OnDefault, OnRefresh,
 * OnCheckData and OnSave then call the matching method on each scene. OnSave also sends each
 * changed scene's parameter to the controller when the editor is live. OnLoad has to run first,
 * because until it does every scene property is null. OnRefresh calls the scenes without null
 * checks, so it relies on OnLoad having built them.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorScenes.Scene;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorScenes
{
    /// <summary>
    /// Holds the five scene view models as separate bindable properties rather than a collection,
    /// so each slot is handled by hand in every method below.
    /// </summary>
    public class EditorScenesViewModel : EditorVm
        {
            #region Properties

            private FnSmartLight _fxModel = null;
            /// <summary>
            /// Typed view of FxBase, set in OnLoad; null when the function is not an FnSmartLight,
            /// in which case no scenes are built.
            /// </summary>
            public FnSmartLight FxModel
                    {
                get => this._fxModel;
                set
                        {
                    // object.Equals also returns true for two nulls, so clearing an already-null
                    // value raises no notification.
                    if (object.Equals(this._fxModel, value) == true)
                        {
                        return;
                        }

                    this._fxModel = value;
                    this.OnPropertyChanged(nameof(this.FxModel));
                    }
            }

            private SmartLightViewModel _functionSmartLightViewModel = null;
            /// <summary>
            /// Set in OnLoad from FunctionViewModel with an as-cast, so it is null when that view
            /// model is of another type.
            /// </summary>
            public SmartLightViewModel FunctionSmartLightViewModel
                {
                get => this._functionSmartLightViewModel;
                set
                        {
                    if (object.Equals(this._functionSmartLightViewModel, value) == true)
                        {
                        return;
                        }

                    this._functionSmartLightViewModel = value;
                    this.OnPropertyChanged(nameof(this.FunctionSmartLightViewModel));
                    }
            }


            #endregion


            #region Constructors

            /// <summary>
            /// Forwards every argument to EditorVm, adding false as the last base argument. No
            /// scene models exist until OnLoad runs.
            /// </summary>
            public EditorScenesViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = default, bool functionManagerMode = true):base(fun, fvm, type, functionManagerMode, false)
                {}

            #endregion


            #region Meihoid


            /// <summary>
            /// Both as-casts yield null on a type mismatch rather than throwing. The early return
            /// then leaves all five scene properties null, which the null-conditional calls in
            /// reload, default, check, save and panel commands tolerate.
            /// </summary>
            protected override void OnLoad()
                {
                this.FunctionSmartLightViewModel = this.FunctionViewModel as SmartLightViewModel;
                this.FxModel = this.FxBase as FnSmartLight;

                if (this.FxModel == null)
                    {
                    return;
                    }

                // S0 is the only slot built with customScene false, so its BusOnly and Name are
                // forced off and empty, hidden, and never saved. The other four use the default
                // true.
                this.SceneS0 = new SceneViewModel(this.FxModel.S0, this.FxModel, this, false);
                this.SceneS2 = new SceneViewModel(this.FxModel.S2, this.FxModel, this);
                this.SceneS3 = new SceneViewModel(this.FxModel.S3, this.FxModel, this);
                this.SceneS4 = new SceneViewModel(this.FxModel.S4, this.FxModel, this);
                this.SceneS5 = new SceneViewModel(this.FxModel.S5, this.FxModel, this);
                }

            /// <summary>
            /// Copies each scene's stored current values back into its editable fields, discarding
            /// unsaved edits.
            /// </summary>
            protected override void OnReload()
                {
                this.SceneS0?.Reload();
                this.SceneS2?.Reload();
                this.SceneS3?.Reload();
                this.SceneS4?.Reload();
                this.SceneS5?.Reload();
                }

            /// <summary>
            /// Loads each option's default values into the editable fields only; nothing reaches
            /// the model until OnSave.
            /// </summary>
            protected override void OnDefault()
                {
                this.SceneS0?.Default();
                this.SceneS2?.Default();
                this.SceneS3?.Default();
                this.SceneS4?.Default();
                this.SceneS5?.Default();
                }

            /// <summary>
            /// Updates each scene's Tc limits and field visibility from the current dynamic
            /// settings.
            /// </summary>
            protected override void OnRefresh()
                {
                this.SceneS0.Refresh();
                this.SceneS2.Refresh();
                this.SceneS3.Refresh();
                this.SceneS4.Refresh();
                this.SceneS5.Refresh();
                }

            /// <summary>
            /// The non-short-circuit |= asks every scene, and the result is true if any one
            /// differs. For example, S0 false, S2 false and S3 true give true whatever S4 and S5
            /// return.
            /// </summary>
            protected override bool OnCheckData()
                {
                bool isChanged = false;

                if (this.SceneS0 != null)
                    {
                    isChanged |= this.SceneS0.IsChanged();
                    }

                if (this.SceneS2 != null)
                    {
                    isChanged |= this.SceneS2.IsChanged();
                    }

                if (this.SceneS3 != null)
                    {
                    isChanged |= this.SceneS3.IsChanged();
                    }

                if (this.SceneS4 != null)
                    {
                    isChanged |= this.SceneS4.IsChanged();
                    }

                if (this.SceneS5 != null)
                    {
                    isChanged |= this.SceneS5.IsChanged();
                    }

                return isChanged;
                }

            /// <summary>
            /// For each scene the change flag is read before Save, so it reflects the edits as they
            /// stood before being written back. Only scenes that were changed, and only while
            /// IsLive, trigger a send to the controller.
            /// </summary>
            protected override void OnSave()
                {
                if (this.FxModel == null)
                    {
                    return;
                    }

                if (this.SceneS0 != null)
                    {
                    bool isChanged = this.SceneS0.IsChanged();
                    this.SceneS0.Save();

                    if (isChanged && this.IsLive)
                        {
                        // Sends the parameter by the id of the scene's own option, so each changed
                        // slot produces one send.
                        EditorVm.OptManager.SendParameterDataToController(this.FxModel.S0.ParameterId.Value);
                        }
                    }

                if (this.SceneS2 != null)
                    {
                    bool isChanged = this.SceneS2.IsChanged();
                    this.SceneS2.Save();

                    if (isChanged && this.IsLive)
                        {
                        EditorVm.OptManager.SendParameterDataToController(this.FxModel.S2.ParameterId.Value);
                        }
                    }

                if (this.SceneS3 != null)
                    {
                    bool isChanged = this.SceneS3.IsChanged();
                    this.SceneS3.Save();

                    if (isChanged && this.IsLive)
                        {
                        EditorVm.OptManager.SendParameterDataToController(this.FxModel.S3.ParameterId.Value);
                        }
                    }

                if (this.SceneS4 != null)
                    {
                    bool isChanged = this.SceneS4.IsChanged();
                    this.SceneS4.Save();

                    if (isChanged && this.IsLive)
                        {
                        EditorVm.OptManager.SendParameterDataToController(this.FxModel.S4.ParameterId.Value);
                        }
                    }

                if (this.SceneS5 != null)
                    {
                    bool isChanged = this.SceneS5.IsChanged();
                    this.SceneS5.Save();

                    if (isChanged && this.IsLive)
                        {
                        EditorVm.OptManager.SendParameterDataToController(this.FxModel.S5.ParameterId.Value);
                        }
                    }
                }

            /// <summary>
            /// Handles the per-scene panel buttons. Undo reloads stored values, and Default loads
            /// defaults; either is followed by Refresh so Tc limits and visibilities match the
            /// current settings. Unmatched command strings fall through the switch and do nothing.
            /// </summary>
            protected override void OnPanelCmdExecute(string cmd)
                {
                switch (cmd)
                    {
                    case "UndoS0":
                        this.SceneS0?.Reload();
                        this.SceneS0?.Refresh();
                        break;

                    case "UndoS2":
                        this.SceneS2?.Reload();
                        this.SceneS2?.Refresh();
                        break;

                    case "UndoS3":
                        this.SceneS3?.Reload();
                        this.SceneS3?.Refresh();
                        break;

                    case "UndoS4":
                        this.SceneS4?.Reload();
                        this.SceneS4?.Refresh();
                        break;

                    case "UndoS5":
                        this.SceneS5?.Reload();
                        this.SceneS5?.Refresh();
                        break;

                    case "DefaultS0":
                        this.SceneS0?.Default();
                        this.SceneS0?.Refresh();
                        break;

                    case "DefaultS2":
                        this.SceneS2?.Default();
                        this.SceneS2?.Refresh();
                        break;

                    case "DefaultS3":
                        this.SceneS3?.Default();
                        this.SceneS3?.Refresh();
                        break;

                    case "DefaultS4":
                        this.SceneS4?.Default();
                        this.SceneS4?.Refresh();
                        break;

                    case "DefaultS5":
                        this.SceneS5?.Default();
                        this.SceneS5?.Refresh();
                        break;
                    }
                }
            #endregion


            #region SceneS0


            private SceneViewModel _sceneS0 = null;
            /// <summary>
            /// Set once in OnLoad. The setter notifies only when the reference actually changes, so
            /// reassigning the same instance does not rebind the view.
            /// </summary>
            public SceneViewModel SceneS0
                {
                get => this._sceneS0;
                set
                        {
                    if (object.Equals(this._sceneS0, value) == true)
                        {
                        return;
                        }

                    this._sceneS0 = value;
                    this.OnPropertyChanged(nameof(this.SceneS0));
                    }
            }


            #endregion


            #region SceneS2


            private SceneViewModel _sceneS2 = null;
            /// <summary>
            /// Same change-notifying pattern as SceneS0, for slot S2.
            /// </summary>
            public SceneViewModel SceneS2
                {
                get => this._sceneS2;
                set
                        {
                    if (object.Equals(this._sceneS2, value) == true)
                        {
                        return;
                        }

                    this._sceneS2 = value;
                    this.OnPropertyChanged(nameof(this.SceneS2));
                    }
            }


            #endregion


            #region SceneS3


            private SceneViewModel _sceneS3 = null;
            /// <summary>
            /// Same change-notifying pattern as SceneS0, for slot S3.
            /// </summary>
            public SceneViewModel SceneS3
                {
                get => this._sceneS3;
                set
                        {
                    if (object.Equals(this._sceneS3, value) == true)
                        {
                        return;
                        }

                    this._sceneS3 = value;
                    this.OnPropertyChanged(nameof(this.SceneS3));
                    }
            }


            #endregion


            #region SceneS4


            private SceneViewModel _sceneS4 = null;
            /// <summary>
            /// Same change-notifying pattern as SceneS0, for slot S4.
            /// </summary>
            public SceneViewModel SceneS4
                {
                get => this._sceneS4;
                set
                        {
                    if (object.Equals(this._sceneS4, value) == true)
                        {
                        return;
                        }

                    this._sceneS4 = value;
                    this.OnPropertyChanged(nameof(this.SceneS4));
                    }
            }


            #endregion


            #region SceneS5


            private SceneViewModel _sceneS5 = null;
            /// <summary>
            /// Same change-notifying pattern as SceneS0, for slot S5.
            /// </summary>
            public SceneViewModel SceneS5
                {
                get => this._sceneS5;
                set
                        {
                    if (object.Equals(this._sceneS5, value) == true)
                        {
                        return;
                        }

                    this._sceneS5 = value;
                    this.OnPropertyChanged(nameof(this.SceneS5));
                    }
            }


            #endregion


        }
}
