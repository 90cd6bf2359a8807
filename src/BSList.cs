using System;
using System.Windows.Forms;

namespace Pcp01
{
	internal class BSList : Form
	{
		public BSList() { throw new NotImplementedException("issue 8"); }
	}
}
