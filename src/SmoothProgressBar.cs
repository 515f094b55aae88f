using System.Drawing;
using System.Windows.Forms;

namespace SmoothProgressBar
{
	/// <summary>
	/// A flat progress bar: paints the part from Minimum to Value filled.
	/// </summary>
	public class SmoothProgressBar : UserControl
	{
		int val;
		public int Minimum { get; set; }
		public int Maximum { get; set; } = 100;
		public int Value { get { return val; } set { val = value; Invalidate(); } }

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.FillRectangle(Brushes.SteelBlue, 0, 0, Width * (val - Minimum) / (Maximum - Minimum), Height);
		}
	}
}
