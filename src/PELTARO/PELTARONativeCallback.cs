/*
 * Declares a memberless marker attribute that can be placed on methods.
 */
using System;

namespace PELTARO
{
    [AttributeUsage(AttributeTargets.Method)]
    public class PELTARONativeCallback : Attribute
    {

    }
}
