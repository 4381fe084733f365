// Stand-in for Infragistics.Win.UltraWinEditors (the commercial Infragistics editor controls, not to be had):
// UltraTextEditor, UltraComboEditor, UltraFontNameEditor, UltraCheckEditor and UltraOptionSet as the
// WinForms controls they act as (TextBox, ComboBox, CheckBox, a panel of radio buttons).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>A TextBox with an Appearance; AfterEnterEditMode is raised when it gets the focus.</summary>
	public class UltraTextEditor : TextBox, ISupportInitialize
	{
		private Appearance appearance;

		public event EventHandler AfterEnterEditMode;

		public UltraTextEditor()
		{
			appearance = Appearance.Swap(this, null, null);
		}

		public Appearance Appearance
		{
			get { return appearance; }
			set { appearance = Appearance.Swap(this, appearance, value); }
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			if (AfterEnterEditMode != null) AfterEnterEditMode(this, EventArgs.Empty);
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>A ComboBox whose items are ValueListItems (data value shown by its display text).</summary>
	public class UltraComboEditor : ComboBox, ISupportInitialize
	{
		private ValueListItemsCollection items;

		public UltraComboEditor()
		{
			items = new ValueListItemsCollection(item => base.Items.Add(item));
		}

		public new ValueListItemsCollection Items { get { return items; } }

		/// <summary>Only DropDown is set, which is the ComboBox's own style.</summary>
		public new Infragistics.Win.DropDownStyle DropDownStyle { get; set; }

		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>A ComboBox listing the installed font families; Value is the chosen font name.</summary>
	public class UltraFontNameEditor : ComboBox, ISupportInitialize
	{
		public UltraFontNameEditor()
		{
			foreach (FontFamily family in FontFamily.Families)
				base.Items.Add(family.Name);
		}

		public object Value
		{
			get { return Text; }
			set { Text = Convert.ToString(value); }
		}

		/// <summary>Only DropDown is set, which is the ComboBox's own style.</summary>
		public new Infragistics.Win.DropDownStyle DropDownStyle { get; set; }

		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>A CheckBox with an Appearance.</summary>
	public class UltraCheckEditor : CheckBox
	{
		private Appearance appearance;

		public UltraCheckEditor()
		{
			appearance = Appearance.Swap(this, null, null);
		}

		public Appearance Appearance
		{
			get { return appearance; }
			set { appearance = Appearance.Swap(this, appearance, value); }
		}
	}

	/// <summary>A panel holding one radio button per item, stacked downwards; one item is checked at a time.</summary>
	public class UltraOptionSet : Panel, ISupportInitialize
	{
		private ValueListItemsCollection items;
		private UIElementBorderStyle eBorderStyle = UIElementBorderStyle.Default;
		private int nTextIndentation;
		private int nItemSpacingVertical;

		public UltraOptionSet()
		{
			items = new ValueListItemsCollection(AddRadio);
		}

		public ValueListItemsCollection Items { get { return items; } }

		public new UIElementBorderStyle BorderStyle
		{
			get { return eBorderStyle; }
			set
			{
				eBorderStyle = value;
				base.BorderStyle = value == UIElementBorderStyle.RaisedSoft ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.None;
			}
		}

		/// <summary>Space between the radio glyph and its text.</summary>
		public int TextIndentation
		{
			get { return nTextIndentation; }
			set { nTextIndentation = value; LayoutItems(); }
		}

		/// <summary>Vertical space between items.</summary>
		public int ItemSpacingVertical
		{
			get { return nItemSpacingVertical; }
			set { nItemSpacingVertical = value; LayoutItems(); }
		}

		/// <summary>Index of the checked item, -1 when none is.</summary>
		public int CheckedIndex
		{
			get
			{
				for (int i = 0; i < Controls.Count; i++)
					if (((RadioButton)Controls[i]).Checked) return i;
				return -1;
			}
			set
			{
				for (int i = 0; i < Controls.Count; i++)
					((RadioButton)Controls[i]).Checked = (i == value);
			}
		}

		public ValueListItem CheckedItem
		{
			get
			{
				int i = CheckedIndex;
				return i < 0 ? null : items[i];
			}
		}

		private void AddRadio(ValueListItem item)
		{
			RadioButton rb = new RadioButton();
			rb.Text = item.ToString();
			rb.AutoSize = false;
			rb.BackColor = Color.Transparent;
			Controls.Add(rb);
			LayoutItems();
		}

		private void LayoutItems()
		{
			int nTop = 0;
			foreach (Control c in Controls)
			{
				RadioButton rb = (RadioButton)c;
				rb.Padding = new Padding(nTextIndentation, 0, 0, 0);
				rb.SetBounds(0, nTop, Math.Max(ClientSize.Width, 10), 16);
				nTop += 16 + nItemSpacingVertical;
			}
		}

		protected override void OnResize(EventArgs eventargs)
		{
			base.OnResize(eventargs);
			LayoutItems();
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}
