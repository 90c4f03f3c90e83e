/*
 * Turns the _GRAY shader keyword on or off on a MeshRenderer's material, using this object's
 * renderer when mr isn't assigned.
 */
using SLua;
using UnityEngine;

[CustomLuaClass]
public class U3DGray : MonoBehaviour
{
    public MeshRenderer mr;

    void Awake()
    {
        if (mr == null)
        {
            mr = gameObject.GetComponent<MeshRenderer>();
        }
    }

    public void SetGray(bool is_gray)
    {
        // Reading material gives this renderer its own material copy, so only this object changes.
        Material mat = mr.material;
        if (mat)
        {
            if (is_gray)
            {
                mat.EnableKeyword("_GRAY");
            }
            else
            {
                mat.DisableKeyword("_GRAY");
            }
        }
    }
}
