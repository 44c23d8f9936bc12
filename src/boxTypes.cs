namespace PolyWobble
{
	/// <summary>
	/// Box type of the tips box on each chase and ghost polyhedron. ScreenPrinter treats 3 as a
	/// flash box and 4 as the big box, so this one is drawn as a normal box with its buttons.
	/// </summary>
	public enum boxTypes
	{
		polyTips = 1
	}
}
