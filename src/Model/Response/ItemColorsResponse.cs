/*
 * The item colour list from the server: a count, plus colour records with a tenant, code, name and
 * optional type byte.
 */
using BalancePubLib.Model.Response;
using System;
using System.Collections.Generic;

namespace BalancePubLib.Model.Response
{
    public class ItemColorsResponse : ApiResponse
    {
        public int Count { get; set; }

        public List<ItemColor> ItemColors { get; set; }
    }

    public class ItemColor
    {
        public long Id { get; set; }

        public long TenantId { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public byte? Type { get; set; }
    }
}
