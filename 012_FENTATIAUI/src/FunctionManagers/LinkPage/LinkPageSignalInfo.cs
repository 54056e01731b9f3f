/*
 * Carries one signal's identifier and ordinal together with a test boolean and test double, all
 * set by the constructor and changeable afterwards.
 */
using System;

namespace FENTATIA.UI.FunctionManagers.LinkPage
{
    public class LinkPageSignalInfo
    {

        public LinkPageSignalInfo(int id, int ordinal, bool testValue, double testDouble)
        {
            Id = id;
            Ordinal = ordinal;
            TestValue = testValue;
            TestDouble = testDouble;
        }

        public int Id { get; set; }
        public int Ordinal { get; set; }
        public Boolean TestValue { get; set; }
        public Double TestDouble { get; set; }  


    }
}
