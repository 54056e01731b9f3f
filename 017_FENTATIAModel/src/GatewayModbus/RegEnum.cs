namespace FENTATIA.Model.GatewayModbus
{
    public static class RegEnum
    {
        public enum Fun { }
        public enum DType { }
        public enum NodeType { }
        public enum PublishMode { }
    }
}
