/*
 * An empty attribute that carries no data and is visible only inside this assembly.
 */
using System;

namespace BalancePubLib.Model
{
    class SignPropertyAttribute : Attribute
    {
    }
}
