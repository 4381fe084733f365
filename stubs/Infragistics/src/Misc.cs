// Stand-in for Infragistics.Win.Misc (the commercial Infragistics WinForms controls, not to be had):
// UltraLabel, UltraButton and UltraExpandableGroupBoxPanel as the WinForms controls they act as.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>A Label whose Appearance (colours, gradient, alignment) and outer border are drawn on it.</summary>
	public class UltraLabel : Label
	{
		private Appearance appearance;
		private UIElementBorderStyle eBorderOuter = UIElementBorderStyle.Default;

		public UltraLabel()
		{
			appearance = Appearance.Swap(this, null, null);
		}

		public Appearance Appearance
		{
			get { return appearance; }
			set { appearance = Appearance.Swap(this, appearance, value); }
		}

		public UIElementBorderStyle BorderStyleOuter
		{
			get { return eBorderOuter; }
			set { eBorderOuter = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (eBorderOuter == UIElementBorderStyle.RaisedSoft)
				ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.RaisedInner);
		}
	}

	/// <summary>A Button that shows its Appearance, and its HotTrackAppearance while the mouse is over it.</summary>
	public class UltraButton : Button
	{
		private Appearance appearance;
		private Appearance hotTrackAppearance;
		private UIElementButtonStyle eButtonStyle = UIElementButtonStyle.Default;
		private DefaultableBoolean eUseOsThemes = DefaultableBoolean.Default;
		private bool bHot;

		public UltraButton()
		{
			appearance = Appearance.Swap(this, null, null);
		}

		public Appearance Appearance
		{
			get { return appearance; }
			set { appearance = Appearance.Swap(this, appearance, value); }
		}

		public Appearance HotTrackAppearance
		{
			get { if (hotTrackAppearance == null) hotTrackAppearance = new Appearance(); return hotTrackAppearance; }
			set { hotTrackAppearance = value; }
		}

		/// <summary>The back colour drawn under the appearance.</summary>
		public Color BackColorInternal
		{
			get { return BackColor; }
			set { BackColor = value; }
		}

		/// <summary>Office2003Button gives a flat button with a thin border; Default the system one.</summary>
		public UIElementButtonStyle ButtonStyle
		{
			get { return eButtonStyle; }
			set
			{
				eButtonStyle = value;
				FlatStyle = value == UIElementButtonStyle.Default ? FlatStyle.Standard : FlatStyle.Flat;
			}
		}

		/// <summary>False: the button is drawn from its own colours, not the visual style.</summary>
		public DefaultableBoolean UseOsThemes
		{
			get { return eUseOsThemes; }
			set { eUseOsThemes = value; UseVisualStyleBackColor = value != DefaultableBoolean.False; }
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			if (hotTrackAppearance != null && !bHot) { bHot = true; hotTrackAppearance.ApplyTo(this); }
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (bHot) { bHot = false; appearance.ApplyTo(this); }
		}

	}

	/// <summary>The client panel of an expandable group box.</summary>
	public class UltraExpandableGroupBoxPanel : Panel
	{
	}
}
