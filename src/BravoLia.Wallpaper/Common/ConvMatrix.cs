namespace BravoLia.Wallpaper.Common
{
	/// <summary>
	/// The 3x3 weights of ChangersCommon.Conv3x3: each result is the weighted sum of the pixel and
	/// its eight neighbours, divided by Factor, plus Offset.
	/// </summary>
	public class ConvMatrix
	{
		public int TopLeft = 0, TopMid = 0, TopRight = 0;
		public int MidLeft = 0, Pixel = 1, MidRight = 0;
		public int BottomLeft = 0, BottomMid = 0, BottomRight = 0;
		public int Factor = 1;
		public int Offset = 0;

		public void Set(int topLeft, int topMid, int topRight, int midLeft, int pixel, int midRight, int bottomLeft, int bottomMid, int bottomRight, int factor, int offset)
		{
			TopLeft = topLeft; TopMid = topMid; TopRight = topRight;
			MidLeft = midLeft; Pixel = pixel; MidRight = midRight;
			BottomLeft = bottomLeft; BottomMid = bottomMid; BottomRight = bottomRight;
			Factor = factor;
			Offset = offset;
		}
	}
}
