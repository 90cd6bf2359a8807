/*
 * Checks the reason-code list dialogs against the stored settings. Adding codes writes the sorted
 * list to the key of the dialog's current list, and removing writes it again. An emptied list is
 * stored as EMPTY. Each test saves the key first and restores it in finally.
 */
using System.Linq;
using Microsoft.VisualBasic;
using Xunit;

public class FormsTests
{
	[Fact]
	public void BSListAddKeepsInsertCARCOrderAndRemoveLastStoresEmpty()
	{
		string before = Interaction.GetSetting("Pcp01", "CARC", "BS1", "EMPTY");
		try
		{
			using (Pcp01.BSList dialog = new Pcp01.BSList())
			{
				Assert.Equal("BS1", dialog.Current);
				// Starting from EMPTY makes the expected strings independent of what was stored
				// before.
				dialog.Stored = "EMPTY";
				dialog.AddCode("45");
				dialog.AddCode("2");
				dialog.AddCode("CO");
				// what FindBSList reads to tell that 45 is on BS1
				Assert.Equal("~2#~45#~CO#", Interaction.GetSetting("Pcp01", "CARC", "BS1", "EMPTY"));
				Assert.Equal(new object[] { "2", "45", "CO" }, dialog.codes.Items.Cast<object>());
				// RemoveCode takes a list index, so removing 1 drops 45 and leaves 2 and CO.
				dialog.RemoveCode(1);
				Assert.Equal("~2#~CO#", Interaction.GetSetting("Pcp01", "CARC", "BS1", "EMPTY"));
				dialog.RemoveCode(0);
				dialog.RemoveCode(0);
				Assert.Equal("EMPTY", Interaction.GetSetting("Pcp01", "CARC", "BS1", "EMPTY"));
				Assert.Empty(dialog.codes.Items);
			}
		}
		finally
		{
			Interaction.SaveSetting("Pcp01", "CARC", "BS1", before);
		}
	}

	[Fact]
	public void CRlistEditsTheCRList()
	{
		string before = Interaction.GetSetting("Pcp01", "CARC", "CR", "EMPTY");
		try
		{
			using (Pcp01.CRlist dialog = new Pcp01.CRlist())
			{
				Assert.Equal("CR", dialog.Current);
				dialog.Stored = "EMPTY";
				dialog.AddCode("CO");
				Assert.Equal("~CO#", Interaction.GetSetting("Pcp01", "CARC", "CR", "EMPTY"));
			}
		}
		finally
		{
			Interaction.SaveSetting("Pcp01", "CARC", "CR", before);
		}
	}
}
