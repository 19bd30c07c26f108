/*
 * Marker attribute with no members, carrying no data beyond its presence.
 */
using System;

namespace BalancePubLib.Model
{
    public class IsCharValueAttribute : Attribute
    {
    }
}
