namespace FENTATIA.Model.Options
{
    public class OptionTemdisModule : Option
    {
        public OptionTemdisModule() : base(FENTATIA.Model.Common.OptionFamilies.Undefined) { }
        public override void Reset() { }
        public override string GetAsTag() { return null; }
    }
}
