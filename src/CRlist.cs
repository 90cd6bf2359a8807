namespace Pcp01
{
	// The CR list: BSList on the one list "CR", without the picker.
	internal class CRlist : BSList
	{
		public CRlist() : base("CR")
		{
			Text = "CR list";
			picker.Visible = false;
		}
	}
}
