// Stand-in for MFC's dialog data exchange (CDataExchange: +0 saving, +4 dialog).
using System.Windows.Forms;

internal partial class Module1
{
	private static Control ddxControl;

	internal static unsafe void DDX_Text(CDataExchange* pDX, int nIDC, ATL.ce* value)
	{
		ddxControl = GetDlgItem((CWnd*)*(int*)((byte*)pDX + 4), nIDC);
		if (*(int*)pDX != 0)
		{
			SetString(value, ddxControl.Text);
		}
		else
		{
			ddxControl.Text = GetString(value);
		}
	}

	internal static unsafe void DDV_MaxChars(CDataExchange* pDX, ATL.ce* value, int nChars)
	{
		if (*(int*)pDX == 0)
		{
			((TextBox)ddxControl).MaxLength = nChars;
		}
		else if (cpw((ATL.cf*)value) > nChars)
		{
			MessageBox.Show("Please enter no more than " + nChars + " characters.", "Pcp01");
			*(int*)(*(int*)((byte*)pDX + 4) + 124) = 0;
			// Unlike MFC, the failing control is not refocused nor its text selected.
			throw new DataExchangeFailed();
		}
	}
}
