/*
 * Class attribute, repeatable and not inherited, recording one symbol string per use.
 */
using System;

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
public class MacroDependencyAttribute : Attribute
{
	public string Symbol;

	public MacroDependencyAttribute(string symbol)
	{
		Symbol = symbol;
	}
}
