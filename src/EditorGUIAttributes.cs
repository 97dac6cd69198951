/*
 * Three member-less marker attributes; Conditional drops their uses unless UNITY_EDITOR is
 * defined.
 */
using System;
using System.Diagnostics;

[Conditional("UNITY_EDITOR")]
public class EGUIspace : Attribute
{
}

[Conditional("UNITY_EDITOR")]
public class EGUIline : Attribute
{
}

[Conditional("UNITY_EDITOR")]
[AttributeUsage(AttributeTargets.Field)]
public class EGUIobj : Attribute
{
}
