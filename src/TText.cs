/*
 * A Text whose ChangeGray(1) sets the gray material; any other value restores the default
 * material.
 */
using UnityEngine.UI;

public class TText : Text, IGrayable
{
    public void ChangeGray(int gray)
    {
        material = gray == 1 ? UPanelGray.imageMat : null;
    }
}
