/// <summary>
/// One element of a play scene's UI, as HDLSceneUI lists them.
/// </summary>
public class GameUIElement
{
}
