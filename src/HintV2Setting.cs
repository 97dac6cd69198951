/*
 * Serializable empty subclass fixing EnumObjectTemplate's type arguments to EnumHintV2State and
 * float.
 */
using System;
using SolvoVik.Utilities.Templates;

[Serializable]
public class HintV2Setting : EnumObjectTemplate<EnumHintV2State, float>
{

}
