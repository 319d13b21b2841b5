/*
 * Holds a fixed palette of static colours, each with a brighter variant, read through the class
 * without any instance.
 */
using UnityEngine;

//=============Colors===================//
// Used to store colors and increase performance by
// preventing the creation of multiple Color objects.
public class ColorsCustom : MonoBehaviour {
	/// <summary>
	/// Fields are static and not readonly, so a change made anywhere is seen everywhere. Bright
	/// variants lighten the weaker channels, such as orange (1, 0.3, 0) to (1, 0.5, 0); blueBright
	/// also lowers blue from 1 to 0.85.
	/// </summary>
	public static Color orange = new Color(1f, 0.3f, 0f);
	public static Color orangeBright = new Color(1f, 0.5f, 0f);
	public static Color red = new Color(1f, 0.1f, 0.1f);
	public static Color redBright = new Color(1f, 0.2f, 0.2f);
	public static Color cyan = new Color(0f, 0.7f, 1f);
	public static Color cyanBright = new Color(0.3f, 0.8f, 1f);
	public static Color blue = new Color(0f, 0.35f, 1f);
	public static Color blueBright = new Color(0.3f, 0.5f, 0.85f);
	public static Color green = new Color(0.2f, 1f, 0.2f);
	public static Color greenBright = new Color(0.3f, 1f, 0.3f);
	public static Color magenta = new Color(0.75f, 0.39f, 1f);
	public static Color magentaBright = new Color(0.8f, 0.62f, 1f);
}
