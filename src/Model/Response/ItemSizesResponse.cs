/*
 * The item size list from the server: a count, plus size records with a tenant, code, name and a
 * TypeId.
 */
using BalancePubLib.Model.Response;
using System.Collections.Generic;

namespace BalancePubLib.Model.Response
{
    public class ItemSizesResponse : ApiResponse
    {
        public int Count { get; set; }

        public List<ItemSize> ItemSizes { get; set; }
    }

    public class ItemSize
    {
        public long Id { get; set; }

        public long TenantId { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public long TypeId { get; set; }
    }
}
