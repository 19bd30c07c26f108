/*
 * Client registration details: the POS and warehouse it belongs to, its client code, the bill date
 * and time, a maximum bill number, and limits given as strings.
 */
namespace BalancePubLib.Model.Response
{
    public class ClientInfoResponse : ApiResponse
    {
        public long PosId { get; set; }
        public long WarehouseId { get; set; }
        public string WarehouseName { get; set; }
        public string ClientCode { get; set; }
        public string BillDate { get; set; }
        public string Time { get; set; }
        public int BillMaxNo { get; set; }
        public string HasMemberSavingGrant { get; set; }
        public string OffTimeLimit { get; set; }
        public string Name { get; set; }
    }
}
