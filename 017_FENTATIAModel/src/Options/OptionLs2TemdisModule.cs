namespace FENTATIA.Model.Options
{
    public class OptionLs2TemdisModule : Option
    {
        public OptionLs2TemdisModule() : base(FENTATIA.Model.Common.OptionFamilies.Undefined) { }
        public override void Reset() { }
        public override string GetAsTag() { return null; }
    }
}
