/*
 * Outlines a rectangle with the attached LineRenderer, taking child transforms minPoint and
 * maxPoint as opposite corners; Awake derives the other two corners once, then draws.
 */
using UnityEngine;


public class SectionTracer : MonoBehaviour
{
	public float blinkTime;
	LineRenderer secLine;
	Transform secMinPoint;
	Transform secMaxPoint;
	Vector3 secMinXPoint;
	Vector3 secMinYPoint;

	void Awake()
	{
		secLine = GetComponent<LineRenderer>();
		secMinPoint = transform.Find("minPoint");
		secMaxPoint = transform.Find("maxPoint");
		// Min X, max Y corner: min (1,2) and max (5,6) give (1,6,0).
		secMinXPoint = new Vector3(secMinPoint.position.x, secMaxPoint.position.y, 0);
		secMinYPoint = new Vector3(secMaxPoint.position.x, secMinPoint.position.y, 0);

		Trace();
	}

	void Trace()
	{
		if (null != secMinPoint)
		{
			secLine.SetPosition(0, secMinPoint.position);
			secLine.SetPosition(1, secMinXPoint);
			secLine.SetPosition(2, secMaxPoint.position);
			secLine.SetPosition(3, secMinYPoint);
			secLine.SetPosition(4, secMinPoint.position);
		}
	}
}
