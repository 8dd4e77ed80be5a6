/*
 * Tints one material of this renderer with one of eight preset colours when the object wakes. A
 * nonzero r set beforehand forces that colour; otherwise r is drawn at random.
 */
using UnityEngine;

[System.Serializable]
public class driverTint : MonoBehaviour {
	public Color cRed = new Color(0.84f, 0.05f, 0.01f,1);
	public Color cViol = new Color(0.49f, 0.16f, 0.91f,1);
	public Color cBlue = new Color(0.06f, 0.3f, 1.0f,1);
	public Color cGreen = new Color(0.02f, 0.68f, 0.04f,1);
	public Color cYellow = new Color(1.0f, 0.79f, 0.04f,1);
	public Color cOrange = new Color(1.0f, 0.35f, 0.0f,1);
	public Color cBlack = new Color(0.16f, 0.16f, 0.16f,1);
	public Color cWhite = new Color(0.44f, 0.46f, 0.49f,1);
	
	
	/// <summary>
	/// Index into renderer.materials; it must be below the number of materials on the renderer.
	/// </summary>
	public int i = 3;
	public int r;
	private int rndLast = 1;
	public void Awake () {
		if( r == 0 ) {
			// Integer Random.Range excludes its upper bound, so r falls in 1..8; 1 to 7 pick named
			// colours and 8 falls through to white.
			r = Random.Range( 1,9 );
			while( r == rndLast ) r = Random.Range( 1,9 );
			rndLast = r;
		}
		if( r == 1 ) renderer.materials[i].SetColor("_Color", cRed);
		else if( r == 2 ) renderer.materials[i].SetColor("_Color", cViol);
		else if( r == 3 ) renderer.materials[i].SetColor("_Color", cBlue);
		else if( r == 4 ) renderer.materials[i].SetColor("_Color", cGreen);
		else if( r == 5 ) renderer.materials[i].SetColor("_Color", cYellow);
		else if( r == 6 ) renderer.materials[i].SetColor("_Color", cOrange);
		else if( r == 7 ) renderer.materials[i].SetColor("_Color", cBlack);
		else renderer.materials[i].SetColor("_Color", cWhite);
	}
}
