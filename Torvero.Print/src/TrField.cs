/*
 * Lays out report columns across a printed page. TrField holds one column's label, alignment,
 * total flags, font, measured size and left position. TrFieldList collects the columns, and its
 * first SetPosition call on a nonempty list measures each column and assigns every Left. Set the
 * paper fields before that call, because the positions stay fixed afterwards.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;

namespace Torvero
{
	internal class TrField
	{
		/// <summary>
		/// Number of characters the column is sized for: SetPosition measures a run of that many
		/// capital H letters in the column's font.
		/// </summary>
		private int _displaySize;
		private Font _font;

		public string DisplayName;
		public ContentAlignment TextAlign;
		public bool ExistSubTotal;
		public bool ExistTotal;
		public float Left;
		public SizeF SizeF;

		public TrField()
		{
			_displaySize=0;
			DisplayName="";
			TextAlign=ContentAlignment.MiddleLeft;
			ExistSubTotal=false;
			ExistTotal=false;
			Left=0;
			SizeF=new SizeF();
		}
		public Font Font
		{
			get{return _font;}
			set{_font=value;}
		}
		public int DisplaySize
		{
			get{return _displaySize;}
			set{_displaySize=value;}
		}
		

	}

	internal class TrFieldList : System.Collections.CollectionBase
	{
		/// <summary>
		/// Set once the layout has run and never cleared in this class, so later SetPosition calls
		/// leave positions unchanged, even after fields are added or with another font.
		/// </summary>
		private bool Recalcurated=false;
		public float PaperContextWidth;
		public float PaperLeftMargin;
		public float PaperRightMargin;
		public TrField this[int index]
		{
			get{ return((TrField) List[index]);}
			set{List[index]=value;}
		}
		public void SetPosition( Font pfont, PrintPageEventArgs e)
		{
			int i,j;
			
			float TotalWidth=0;
			float Width=0;
	
			if (List.Count==0) return;

			if (Recalcurated==false)
			{
				for (i=0;i<List.Count;i++)
				{
					TrField tf=(TrField)List[i];
            
					// Every column takes the font passed in, replacing any font it held before.
					tf.Font=pfont;
					string line="";

					for(j=1; j<=tf.DisplaySize;j++) line=line+"H";
					tf.SizeF=e.Graphics.MeasureString(line,pfont);
					TotalWidth=TotalWidth+tf.SizeF.Width;


				}

				TrField FirstTrField=(TrField) List[0];
				FirstTrField.Left= this.PaperLeftMargin *72/100;

				if (List.Count>=2)
				{
					// The space left after all column widths is split evenly into List.Count-1
					// gaps and then scaled by 72/100 like the other positions; if the columns are
					// wider than PaperContextWidth the gap is negative and columns overlap.
					// Example: widths 100, 150 and 50 with PaperContextWidth 500 give
					// (500-300)/2*0.72 = 72, and with PaperLeftMargin 100 the Lefts come out as
					// 72, 216 and 396.
					Width=(PaperContextWidth-TotalWidth)/(List.Count-1)*72/100 ;
					for (i=1;i<List.Count;i++)
					{
						TrField CrTableField=(TrField) List[i];
						TrField PreTableField=(TrField) List[i-1];

						CrTableField.Left=PreTableField.Left+PreTableField.SizeF.Width*72/100+Width;
					}
				}

				Recalcurated=true;
			}

		}


		public int Add(TrField value)
		{
			return(List.Add(value));
		}

		public int IndexOf(TrField value)
		{
			return(List.IndexOf(value));
		}

		public void Insert(int index, TrField value)
		{
			List.Insert(index,value);
		}

		public void Remove(TrField value)
		{
			List.Remove(value);
		}

		public bool Contains(TrField value) 
		{
			return(List.Contains(value));
		}

		protected override void OnInsert(int index, Object value)
		{
			if(value.GetType() != Type.GetType("Torvero.TrField")) {
				throw new ArgumentException("value must be of type Torvero.TrField.", "value");
			}		
		}
		protected override void OnRemove(int index, Object value)
		{
			if(value.GetType() != Type.GetType("Torvero.TrField")) {
				throw new ArgumentException("value must be of type Torvero.TrField.", "value");
			}		
		}
		protected override void OnSet(int index, Object oldValue, Object
			newValue)
		{
			if(newValue.GetType() != Type.GetType("Torvero.TrField")) {
				throw new ArgumentException("newValue must be of type Torvero.TrField.", "newValue");
			}		
		}
		protected override void OnValidate(Object value)
		{
			if(value.GetType() != Type.GetType("Torvero.TrField")) {
				throw new ArgumentException("value must be of type Torvero.TrField.");
			}		
		}
	}
}
