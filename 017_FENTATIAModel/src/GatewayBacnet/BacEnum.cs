namespace FENTATIA.Model.GatewayBacnet
{
    public static class BacEnum
    {
        public enum Obj { }
        public enum NodeType { }
    }
}
