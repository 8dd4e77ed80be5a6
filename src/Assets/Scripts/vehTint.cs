/*
 * Paints one material slot of this renderer, chosen by index i, with a random colour from eight
 * inspector-editable presets. The paint is applied once in Awake, before any Start runs. The r
 * field keeps the roll so other code or the inspector can see which colour was picked.
 */
using UnityEngine;

[System.Serializable]
public class vehTint : MonoBehaviour
{
    public Color cRed = new Color(0.84f, 0.05f, 0.01f, 1f);
    public Color cViol = new Color(0.49f, 0.16f, 0.91f, 1f);
    public Color cBlue = new Color(0.06f, 0.3f, 1f, 1f);
    public Color cGreen = new Color(0.02f, 0.68f, 0.04f, 1f);
    public Color cYellow = new Color(1f, 0.79f, 0.04f, 1f);
    public Color cOrange = new Color(1f, 0.35f, 0f, 1f);
    public Color cBlack = new Color(0.16f, 0.16f, 0.16f, 1f);
    public Color cWhite = new Color(0.44f, 0.46f, 0.49f, 1f);
    public int i;
    public int r;
    int rndLast = 1;

    void Awake()
    {

        // Integer Random.Range excludes its upper bound, so r is 1 through 8 and exactly one
        // branch matches.
        r = Random.Range(1, 9);
        if (r == 1) renderer.materials[i].SetColor("_Color", cRed);
        if (r == 2) renderer.materials[i].SetColor("_Color", cViol);
        if (r == 3) renderer.materials[i].SetColor("_Color", cBlue);
        if (r == 4) renderer.materials[i].SetColor("_Color", cGreen);
        if (r == 5) renderer.materials[i].SetColor("_Color", cYellow);
        if (r == 6) renderer.materials[i].SetColor("_Color", cOrange);
        if (r == 7) renderer.materials[i].SetColor("_Color", cBlack);
        if (r == 8) renderer.materials[i].SetColor("_Color", cWhite);

    }

}
