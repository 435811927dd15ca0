/// <summary>
/// The kind of a tutorial step as TutoObject sorts them: explanation, speech balloon, touch prompt.
/// </summary>
public enum eTutorialType
{
	Label = 1,
	TouchBallon = 2,
	Touch = 3,
}
