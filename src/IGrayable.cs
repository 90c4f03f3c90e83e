/// <summary>
/// A graphic that UPanelGray can draw in gray: 1 gray, 0 normal.
/// </summary>
public interface IGrayable
{
    void ChangeGray(int gray);
}
