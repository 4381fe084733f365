// Stand-in for Infragistics.Win (the commercial Infragistics WinForms shared types, not to be had):
// Appearance, ValueListItem(s), UIElement and the enums that clsReference, Torvero.Print and SmartUpdate call. Only those members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum DefaultableBoolean { Default, True, False }
	public enum UIElementBorderStyle { Default, None, RaisedSoft }
	public enum UIElementButtonStyle { Default, Office2003Button }
	public enum DropDownStyle { Default, DropDown }
	public enum HAlign { Default, Center, Right }
	public enum VAlign { Default, Middle }
	public enum GradientStyle { Default, Vertical }

	/// <summary>Colours, image and text alignment that are carried onto every control the appearance is given to.</summary>
	public class Appearance
	{
		private Color cBackColor = Color.Empty;
		private Color cBackColor2 = Color.Empty;
		private GradientStyle eGradient = GradientStyle.Default;
		private Image imgBackground;
		private HAlign eHAlign = HAlign.Default;
		private VAlign eVAlign = VAlign.Default;
		private readonly List<Control> lstOwners = new List<Control>();

		public Color BackColor { get { return cBackColor; } set { cBackColor = value; Changed(); } }
		public Color BackColor2 { get { return cBackColor2; } set { cBackColor2 = value; Changed(); } }
		public GradientStyle BackGradientStyle { get { return eGradient; } set { eGradient = value; Changed(); } }
		public Image ImageBackground { get { return imgBackground; } set { imgBackground = value; Changed(); } }
		public HAlign TextHAlign { get { return eHAlign; } set { eHAlign = value; Changed(); } }
		public VAlign TextVAlign { get { return eVAlign; } set { eVAlign = value; Changed(); } }

		private void Changed()
		{
			foreach (Control c in lstOwners) ApplyTo(c);
		}

		/// <summary>Binds the appearance to a control: it is applied now and again whenever it changes.</summary>
		internal void Attach(Control c)
		{
			if (!lstOwners.Contains(c)) lstOwners.Add(c);
			ApplyTo(c);
		}

		internal void Detach(Control c)
		{
			lstOwners.Remove(c);
		}

		internal void ApplyTo(Control c)
		{
			if (!cBackColor.IsEmpty)
			{
				try { c.BackColor = cBackColor; }
				catch (ArgumentException) { } // controls that cannot be transparent keep their colour
			}
			Image img = imgBackground ?? GradientImage();
			if (img != null)
			{
				c.BackgroundImage = img;
				c.BackgroundImageLayout = ImageLayout.Stretch;
			}
			ContentAlignment align = ToContentAlignment();
			if (c is Label) { if (eHAlign != HAlign.Default || eVAlign != VAlign.Default) ((Label)c).TextAlign = align; }
			else if (c is ButtonBase) { if (eHAlign != HAlign.Default || eVAlign != VAlign.Default) ((ButtonBase)c).TextAlign = align; }
			else if (c is TextBox && eHAlign != HAlign.Default)
				((TextBox)c).TextAlign = eHAlign == HAlign.Right ? HorizontalAlignment.Right : eHAlign == HAlign.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
			c.Invalidate();
		}

		private ContentAlignment ToContentAlignment()
		{
			int h = eHAlign == HAlign.Center ? 1 : eHAlign == HAlign.Right ? 2 : 0;
			return (ContentAlignment)((1 << h) << 4);	// text is always vertically centred (Middle)
		}

		/// <summary>The BackColor..BackColor2 gradient as an image stretched over the control, or null when none is set.</summary>
		private Image GradientImage()
		{
			if (eGradient != GradientStyle.Vertical) return null;
			if (cBackColor2.IsEmpty) return null;
			Color c1 = cBackColor.IsEmpty ? Color.Transparent : cBackColor;
			Bitmap bmp = new Bitmap(32, 32);
			Rectangle rc = new Rectangle(0, 0, 32, 32);
			using (Graphics g = Graphics.FromImage(bmp))
			using (LinearGradientBrush br = new LinearGradientBrush(rc, c1, cBackColor2, LinearGradientMode.Vertical))
			{
				g.FillRectangle(br, rc);
			}
			return bmp;
		}

		/// <summary>Sets a control's appearance slot: detaches the old one and attaches the new one.</summary>
		internal static Appearance Swap(Control owner, Appearance oldApp, Appearance newApp)
		{
			if (oldApp != null) oldApp.Detach(owner);
			if (newApp == null) newApp = new Appearance();
			newApp.Attach(owner);
			return newApp;
		}
	}

	/// <summary>An item of a value list: a data value shown by its display text.</summary>
	public class ValueListItem
	{
		public object DataValue;
		public string DisplayText;

		public ValueListItem() { }
		public ValueListItem(object dataValue, string displayText) { DataValue = dataValue; DisplayText = displayText; }

		public override string ToString() { return DisplayText ?? Convert.ToString(DataValue); }
	}

	/// <summary>The items of a combo editor or option set; each added item is handed to its owner control.</summary>
	public class ValueListItemsCollection : IEnumerable
	{
		private readonly List<ValueListItem> lstItems = new List<ValueListItem>();
		private readonly Action<ValueListItem> fnAdded;

		internal ValueListItemsCollection(Action<ValueListItem> added) { fnAdded = added; }

		public ValueListItem this[int index] { get { return lstItems[index]; } }

		public ValueListItem Add(ValueListItem item)
		{
			lstItems.Add(item);
			fnAdded(item);
			return item;
		}

		public ValueListItem Add(object dataValue, string displayText)
		{
			return Add(new ValueListItem(dataValue, displayText));
		}

		public IEnumerator GetEnumerator() { return lstItems.GetEnumerator(); }
	}

	/// <summary>An element of a control's drawn surface; elements nest (cell in row in grid).</summary>
	public class UIElement
	{
		private readonly UIElement parent;
		private readonly object context;
		internal readonly Control control;

		internal UIElement(Control control, UIElement parent, object context)
		{
			this.control = control;
			this.parent = parent;
			this.context = context;
		}

		/// <summary>The nearest enclosing element (this one included) of the given type, or null.</summary>
		public UIElement GetAncestor(Type type)
		{
			for (UIElement e = this; e != null; e = e.parent)
				if (type.IsInstanceOfType(e)) return e;
			return null;
		}

		/// <summary>The object of the given type this element (or an enclosing one) stands for, or null.</summary>
		public object GetContext(Type type)
		{
			for (UIElement e = this; e != null; e = e.parent)
				if (e.context != null && type.IsInstanceOfType(e.context)) return e.context;
			return null;
		}

		/// <summary>The element that can be resized by dragging at the point (control client coordinates), or null.</summary>
		public virtual UIElement AdjustableElementFromPoint(Point point)
		{
			IAdjustableHost host = control as IAdjustableHost;
			return host == null ? null : host.AdjustableElementFromPoint(point);
		}
	}

	/// <summary>A control that can tell which of its element borders lies under a point.</summary>
	internal interface IAdjustableHost
	{
		UIElement AdjustableElementFromPoint(Point point);
	}
}
