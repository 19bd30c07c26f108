/*
 * Exception subtype that adds nothing beyond the two base constructors it forwards to.
 */
using System;

namespace BalancePubLib.Common
{
    public class CustomException : Exception
    {
        public CustomException() : base() { }
        public CustomException(string msg) : base(msg) { }
    }
}
