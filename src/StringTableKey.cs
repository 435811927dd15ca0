/// <summary>
/// String ids named after their number.
/// </summary>
public class StringTableKey
{
	/// <summary>
	/// The suffix of each name is its own value. A different id needs a new constant rather than a
	/// new value under the same name.
	/// </summary>
	public const uint E_220240 = 220240;
	public const uint E_220247 = 220247;
	public const uint E_220248 = 220248;
	public const uint E_220331 = 220331;
	public const uint E_220369 = 220369;
	public const uint E_220370 = 220370;
	public const uint E_220371 = 220371;
	public const uint E_220377 = 220377;
	public const uint E_220379 = 220379;
	public const uint E_220465 = 220465;
	public const uint E_220508 = 220508;
	/// <summary>
	/// This is the same id that the battle result scene passes as a literal for its popup title.
	/// </summary>
	public const uint E_220567 = 220567;
	public const uint E_220805 = 220805;
	public const uint E_1015104 = 1015104;
	public const uint E_1015105 = 1015105;
	public const uint E_1015111 = 1015111;
	public const uint E_1015134 = 1015134;
	public const uint E_1090501 = 1090501;
	public const uint E_1095098 = 1095098;
	public const uint E_7000200 = 7000200;
	public const uint E_7000873 = 7000873;
	public const uint E_7001042 = 7001042;
	public const uint E_7001328 = 7001328;
	public const uint E_7001400 = 7001400;
	public const uint E_7001489 = 7001489;
	public const uint E_7001557 = 7001557;
}
