/*
 * Declares a memberless marker attribute usable once per property and not inherited.
 */
using System;
using UnityEngine;

namespace PELTARO
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class BaseManagerGlobalConfig : Attribute
    {
    }
}
