/// <summary>
/// Colour numbers as Global_move.global_color holds them.
/// </summary>
public static class GlobalColor
{
		public const int none = 0;
		public const int red = 2;
}
