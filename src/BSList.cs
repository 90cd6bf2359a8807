/*
 * A fixed dialog that edits reason-code lists kept in the Pcp01/CARC settings section, one setting
 * for each list name, with the picker choosing which list is edited. Stored reads the picked list,
 * falling back to "EMPTY". Its setter writes the list back and refills the code box, so each Add
 * or Remove is saved at once. Subclasses pass other list names to the protected constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace Pcp01
{
	// Edits the stored CARC lists BS1..BS4. A list is "EMPTY" or "~code#~code#..." and is saved
	// after each change.
	internal class BSList : Form
	{
		internal readonly ComboBox picker = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle(10, 10, 150, 21) };
		internal readonly ListBox codes = new ListBox { Bounds = new Rectangle(10, 40, 150, 160) };
		internal readonly TextBox code = new TextBox { Bounds = new Rectangle(170, 40, 80, 20) };

		public BSList() : this("BS1", "BS2", "BS3", "BS4")
		{
			Text = "BS lists";
		}

		protected BSList(params string[] names)
		{
			ClientSize = new Size(260, 210);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Controls.AddRange(new Control[] { picker, codes, code });
			// As AcceptButton, Add also runs on Enter; the box is cleared after the code is added.
			AcceptButton = Button("Add", 70, delegate { AddCode(code.Text); code.Clear(); });
			Button("Remove", 100, delegate { RemoveCode(codes.SelectedIndex); });
			// A null handler makes Close a Cancel button, so Escape and the close box also dismiss
			// the dialog.
			CancelButton = Button("Close", 175, null);
			// The handler is attached before the items are added and index 0 is selected, so the
			// change from -1 to 0 fires it and fills the first list. If the order were reversed,
			// the box would start empty.
			picker.SelectedIndexChanged += delegate { Fill(Stored); };
			picker.Items.AddRange(names);
			picker.SelectedIndex = 0;
		}

		internal string Current => (string)picker.SelectedItem;

		// Reads the current list; setting it saves it and shows its codes.
		internal string Stored
		{
			get { return Interaction.GetSetting("Pcp01", "CARC", Current, "EMPTY"); }
			set
			{
				Interaction.SaveSetting("Pcp01", "CARC", Current, value);
				Fill(value);
			}
		}

		private void Fill(string list)
		{
			codes.Items.Clear();
			// For example, "~CO45#~PR1#" gives CO45 and PR1. "EMPTY" splits to the one item
			// "EMPTY", which the next line removes.
			codes.Items.AddRange(list.Split(new[] { '~', '#' }, StringSplitOptions.RemoveEmptyEntries));
			codes.Items.Remove("EMPTY");
		}

		internal void AddCode(string text)
		{
			// Blank or whitespace-only text is ignored; the trimmed code is what InsertCARC
			// receives.
			if (text.Trim() != "")
			{
				Stored = Module1.InsertCARC(Stored, text.Trim());
			}
		}

		internal void RemoveCode(int index)
		{
			// SelectedIndex is -1 when no code is selected, and then nothing changes.
			if (index >= 0)
			{
				// Removes every "~code#" entry for the selected code. For example, "~A#~B#"
				// without B becomes "~A#", and removing the last code leaves "", which is stored
				// as "EMPTY".
				string rest = Stored.Replace("~" + codes.Items[index] + "#", "");
				Stored = rest == "" ? "EMPTY" : rest;
			}
		}

		/// <summary>
		/// Places each button in the right-hand column at height y; a null click handler is what
		/// makes it the cancel button.
		/// </summary>
		private Button Button(string text, int y, EventHandler click)
		{
			Button button = new Button { Text = text, Bounds = new Rectangle(170, y, 80, 25) };
			if (click == null)
			{
				button.DialogResult = DialogResult.Cancel;
			}
			else
			{
				button.Click += click;
			}
			Controls.Add(button);
			return button;
		}
	}
}
