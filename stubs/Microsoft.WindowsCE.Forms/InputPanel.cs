// Stand-in for the Windows CE soft input panel (Microsoft.WindowsCE.Forms.InputPanel). A desktop
// has a keyboard and no soft one, so it only keeps whether the program asked for it.
namespace Microsoft.WindowsCE.Forms
{
	public class InputPanel
	{
		public bool Enabled { get; set; }
	}
}
