using System.Drawing;
using System.Windows.Forms;

namespace Pcp01
{
	// Finds a claim row from findPosition to lastClaim and leaves the hit in findPosition. That is
	// -1 from the start, so Cancel, Escape and the close box all leave "not found".
	internal class AllClaimFind : Form
	{
		internal readonly TextBox text = new TextBox { Text = Module1.findText, Bounds = new Rectangle(10, 10, 200, 20) };
		private readonly int start = Module1.findPosition;

		public AllClaimFind()
		{
			Module1.findPosition = -1;
			Text = "Find";
			ClientSize = new Size(220, 75);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Button find = new Button { Text = "Find", Bounds = new Rectangle(50, 40, 75, 25) };
			Button cancel = new Button { Text = "Cancel", Bounds = new Rectangle(135, 40, 75, 25), DialogResult = DialogResult.Cancel };
			find.Click += delegate { Find(); };
			Controls.AddRange(new Control[] { text, find, cancel });
			AcceptButton = find;
			CancelButton = cancel;
		}

		internal unsafe void Find()
		{
			Module1.findText = text.Text;
			Module1.findPosition = Module1.FindClaim(Module1.theDoc, text.Text, start);
			if (Module1.findPosition == -1)
			{
				Module1.NotFound(text.Text);
			}
			Close();
		}
	}
}
