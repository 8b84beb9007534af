/// <summary>
/// Camera state holder whose shared instance starts at Normal, the only defined type.
/// </summary>
public class CameraData
{
    public enum Type
    {
        Normal,
    }
}

public class CameraControl
{
    public static readonly CameraControl instance = new CameraControl();
    public CameraData.Type type = CameraData.Type.Normal;
}
