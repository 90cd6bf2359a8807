using System;
using System.Windows.Forms;

namespace Pcp01
{
	internal class CRlist : Form
	{
		public CRlist() { throw new NotImplementedException("issue 8"); }
	}
}
