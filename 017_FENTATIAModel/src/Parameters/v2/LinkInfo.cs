/*
 * Holder linking a function id to a group by id and system name, all set in the constructor and
 * writable afterward.
 */
namespace FENTATIA.Model.Parameters.v2
{
    public class LinkInfo
    {
        public LinkInfo(int grpId, string grpSysName, int funId)
        {
            GroupId = grpId;
            GroupSysName = grpSysName;
            FunctionId = funId;
        }


        public int GroupId { get; set; }
        public string GroupSysName { get; set; }
        public int FunctionId { get; set; }
    }
}
