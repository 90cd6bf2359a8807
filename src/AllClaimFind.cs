using System;
using System.Windows.Forms;

namespace Pcp01
{
	internal class AllClaimFind : Form
	{
		public AllClaimFind() { throw new NotImplementedException("issue 7"); }
	}
}
