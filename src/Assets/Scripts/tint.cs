/*
 * On start, gives this renderer's material the chosen emission and specular colour.
 */
using UnityEngine;

[System.Serializable]
public class tint : MonoBehaviour
{
    public Color color = Color.blue;

    void Start()
    {
        renderer.material.SetColor("_Emission", color);
        renderer.material.SetColor("_SpecColor", color);
    }
}
