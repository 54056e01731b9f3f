namespace FENTATIA.Model.Options
{
    public class OptionRollerblindWindowWorkMode : Option
    {
        public OptionRollerblindWindowWorkMode() : base(FENTATIA.Model.Common.OptionFamilies.Undefined) { }
        public override void Reset() { }
        public override string GetAsTag() { return null; }
    }
}
