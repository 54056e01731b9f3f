/*
 * Edits a temperature zone's timer-disable value and its log enable flag, using the base editor's
 * load, reload, default, check and save hooks. OnLoad casts the function to FnTemperatureZone.
 * When that cast fails, every other hook returns at once. The timer value is held in TimerDisable
 * here, while the log flag is held by the base editor's Log object. Both values are saved through
 * SaveInt.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorBasic;

public class EditorBasicViewModel : BaseEditor.EditorVm
{
    private FnTemperatureZone fxModel;
    private int timerDisable;

    public EditorBasicViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0,
        bool functionManagerMode = true) : base(fun, fvm, type, functionManagerMode, false)
    {
    }

    public FnTemperatureZone FxModel
    {
        get => this.fxModel;
        set
        {
            if (Equals(this.fxModel, value))
            {
                return;
            }

            this.fxModel = value;
            this.OnPropertyChanged();
        }
    }

    // 加载参数
    protected override void OnLoad()
    {
        // as leaves FxModel null for any other function type, which turns the remaining hooks into
        // no-ops.
        this.FxModel = this.FxBase as FnTemperatureZone;
    }

    // 加载数据
    protected override void OnReload()
    {
        if (this.FxModel == null)
        {
            return;
        }
        // The timer edit comes from the model's CurrentValue, and the log flag is pushed into the
        // base editor's Log object rather than into a property of this class.
        this.TimerDisable = this.FxModel.TimerDisable.Content.CurrentValue;
        this.Log.SetEnable(this.FxModel.Printf.Content.CurrentValue);
    }

    // 加载默认数据
    protected override void OnDefault()
    {
        if (this.FxModel == null)
        {
            return;
        }

        this.TimerDisable = this.FxModel.TimerDisable.Content.Default;
        this.Log.SetEnable(this.FxModel.Printf.Content.Default);
    }


    // 检查修改
    protected override bool OnCheckData()
    {
        if (this.FxModel == null)
        {
            return false;
        }

        bool isChanged = false;
        // Edits are compared with each field's Content.Value; the result is true if either the
        // timer or the log flag differs.
        isChanged |= this.TimerDisable != this.FxModel.TimerDisable.Content.Value;
        isChanged |= this.Log.LogEnable != this.FxModel.Printf.Content.Value;
        return isChanged;
    }

    // 保存数据
    protected override void OnSave()
    {
        if (this.FxModel == null)
        {
            return;
        }
        // Both values are written through the base editor's SaveInt helper; the log flag is read
        // back from Log.LogEnable.
        this.SaveInt(FxModel.TimerDisable, this.TimerDisable);
        this.SaveInt(FxModel.Printf, this.Log.LogEnable);
    }


    #region Property

    public int TimerDisable
    {
        get => this.timerDisable;
        set
        {
            if (this.timerDisable == value)
            {
                return;
            }

            this.timerDisable = value;
            this.OnPropertyChanged();
        }
    }
    #endregion
}
