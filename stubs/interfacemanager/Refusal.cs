// Part of the stand-in for an Interface Manager: a request it refuses, answered with an error
// element that carries the reason (read by ct/IMExecutive as "error" and "display").
using System;

namespace stubs.interfacemanager
{
    public class Refusal : Exception
    {
        public string Code;

        public Refusal(string i_code, string i_format, params object[] i_args)
            : base(string.Format(i_format, i_args))
        {
            Code = i_code;
        }
    }
}
