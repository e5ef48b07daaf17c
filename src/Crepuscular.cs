/*
 * Image effect for the attached camera. Each rendered frame passes through the assigned material,
 * which also gets a light position in viewport coordinates.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("Effects/Crepuscular Rays", -1)]
public class Crepuscular : MonoBehaviour
{

    public Material material;

    public GameObject light;
    // Use this for initialization
    void Start()
    {

    }

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        // The point one unit back along the light's forward from this camera is mapped to viewport
        // space, where x and y run 0 to 1 on screen.
        material.SetVector("_LightPos", GetComponent<Camera>().WorldToViewportPoint(transform.position - light.transform.forward));
        Graphics.Blit(source, destination, material);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
