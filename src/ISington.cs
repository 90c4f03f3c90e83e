/// <summary>
/// A singleton made by SingtonMng; SingtonInit runs once, right after it is made.
/// </summary>
public interface ISington
{
    void SingtonInit();
}
