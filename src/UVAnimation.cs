/*
 * Scrolls a texture on this renderer's material by setting its offset to speed times the seconds
 * since Awake; for example, a uSpeed of 0.5 gives a U offset of 2 after 4 seconds.
 */
using SLua;
using UnityEngine;

[CustomLuaClass]
public class UVAnimation : MonoBehaviour
{
    public string property = "_MainTex";
    public float uSpeed;
    public float vSpeed;
    private float startTime;
    private Renderer rend;
    private Material mat;

    void Awake()
    {
        startTime = Time.time;
        rend = GetComponent<Renderer>();
        mat = rend.material;
    }

    void Update()
    {
        if (mat != null)
        {
            float offset = (Time.time - startTime);
            mat.SetTextureOffset(property, new Vector2(uSpeed * offset, vSpeed * offset));
        }
    }

    void OnDestroy()
    {
        // rend.material made a per-renderer copy in Awake, so that copy is destroyed along with
        // the component.
        Destroy(mat);
    }
}
