/*
 * While drawRange is set, draws a 3D circle of radius range each frame, centred on the collider's
 * bounds or on the position when there is no collider.
 */
using UnityEngine;
using Vectrosity;

public class DisplayRange : MSObject
{
	public bool drawRange = false;
	public float range;
	public Color lineColor;
	Vector3[] linePoints;
	private	VectorLine poligono;
	protected Vector3 center;
	private Transform trans;


	void OnEnable()
	{
		trans = transform;
		// 31 points hold the 30 segments drawn in Update plus the closing point.
		linePoints = new Vector3[31];
		if(poligono != null)
			VectorLine.Destroy(ref poligono);
		poligono = new VectorLine("Poligono", linePoints, lineColor, null, 2.0f, LineType.Continuous);
	}

	void Update()
	{
		if(drawRange)
		{
			if(trans.collider)
				center = trans.collider.bounds.center;
			else
				center = trans.position;

			poligono.MakeCircle(center, range, 30, 0);
			poligono.SetColor(lineColor);
			poligono.Draw3D();
		}
	}
}
