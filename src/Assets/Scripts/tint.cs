using UnityEngine;

[System.Serializable]
public class tint : MonoBehaviour
{
    public Color color = new Color(0f, 0f, 1f, 1f);

    void Start()
    {
        renderer.material.SetColor("_Emission", color);
        renderer.material.SetColor("_SpecColor", color);
    }
}
