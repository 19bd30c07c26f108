/*
 * Marker attribute for properties and fields, allowed once per member.
 */
using System;

namespace BalancePubLib.Model
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class JsonIgnoreAttribute : Attribute
    {
    }
}
