/// <summary>
/// Plain holder of two string fields, one int and one float.
/// </summary>
public class V
{
	public string k;
	public string t;
	public int kk;
	public float vew;
}
