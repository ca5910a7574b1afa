/// <summary>
/// One frame of one animator state; the motion matching database's key.
/// </summary>
public struct FrameId
{
    public string stateName;
    public int frameNumber;
}
