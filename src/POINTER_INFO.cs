/// <summary>
/// The pointer that raised a UI event, handed to MonoBehaviourExtend.OnUIEvent.
/// </summary>
public class POINTER_INFO
{
}
