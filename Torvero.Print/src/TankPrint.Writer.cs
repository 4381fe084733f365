using System;
using System.Drawing;
using System.Drawing.Printing;

namespace Torvero
{
	public partial class TankPrint
	{
		/// <summary>
		/// 데이타 한 줄을 프린트 출력 (TrPrint.print_Writer와 같은 방식: nRow행에 그리고 tankPrintList에 보관)
		/// fCurrentHeight가 0보다 크면 줄이 하단여백과 페이지번호 줄 위에 들어가는지 먼저 보고, 들어가지 않으면
		/// 그리지 않고 false를 돌려준다(다음 페이지 첫 줄로 다시 그린다). 0이면 확인하지 않는다.
		/// </summary>
		private bool print_Writer(Graphics grfx, ref int nRow, TankLine tankLine, float fHeight, float fCurrentHeight, ref bool bSubTitleEvery, PrintPageEventArgs e)
		{
			int i;
			int nSubtitlecolumnNumber = 0;			// 소계/합계를 출력할 다음 컬럼
			int nLines = 0;							// 이 줄이 더 차지하는 행 수 (컬럼 제목이 여러 행이거나 여러 줄 출력)
			string[] s;
			float fLocation;
			float fStartHeight = fHeight * nRow + fStartTop;
			System.Drawing.Pen myPen;
			System.Drawing.Font bFont;

			// 컬럼 제목이 여러 행에 걸치면 FORMATTED/SUBTITLE 줄도 그만큼 행을 차지한다.
			if (tankLine.TankPrintType == TankPrintType.FORMATTED || tankLine.TankPrintType == TankPrintType.SUBTITLE)
			{
				for (i = 0; i < SubTitles.Count; i++)
					nLines = Math.Max(nLines, (int)SubTitles[i].Height);
			}

			// 하단여백, 페이지번호 줄 위에 들어가지 않으면 다음 페이지로
			if (fCurrentHeight > 0 && fStartHeight + fHeight * nLines + fCurrentHeight / 2 >= nPaperHeight * 72 / 100 - fHeight - PaperBottomMargin)
				return false;

			s = tankLine.Contents.Split('|');

			if (tankLine.Bold)
				bFont = new System.Drawing.Font(font.Name, font.Size, FontStyle.Bold);
			else
				bFont = font;

			switch (tankLine.TankPrintType)
			{
				case TankPrintType.TEXT:		// 단순 텍스트 출력
					grfx.DrawString(s[0], bFont, Brushes.Black, PaperLeftMargin * 72 / 100, fStartHeight);
					Print_Add(bFont, null, s[0], PaperLeftMargin * 72 / 100, 0, fStartHeight, 0, TankPrintType.TEXT);
					break;

				case TankPrintType.FORMATTED:	// 필드마다 해당 컬럼 위치와 정렬로 출력
				case TankPrintType.SUBTITLE:	// 컬럼 제목 출력
					int nCount = (tankLine.TankPrintType == TankPrintType.SUBTITLE) ? SubTitles.Count : s.Length;
					int nMulty = 0;
					for (i = 0; i < nCount; i++)
					{
						string sText = (tankLine.TankPrintType == TankPrintType.SUBTITLE) ? SubTitles[i].DisplayName : s[i];
						float fLine = fHeight * (nRow + SubTitles[i].Height) + fStartTop;

						// 여러 줄 출력(bMultyLine)은 줄바꿈마다 다음 행에 출력하고 늘어난 행 수를 센다
						string[] sParts = tankLine.bMultyLine ? sText.Replace("\r", "").Split('\n') : new string[] { sText };
						nMulty = Math.Max(nMulty, sParts.Length - 1);

						for (int k = 0; k < sParts.Length; k++)
						{
							if (SubTitles[i].TextAlign == ContentAlignment.MiddleRight)
								fLocation = SubTitles[i].Right - grfx.MeasureString(sParts[k].Replace(" ", "*"), bFont).ToSize().Width;
							else if (SubTitles[i].TextAlign == ContentAlignment.MiddleCenter)
								fLocation = SubTitles[i].Left + ((SubTitles[i].Right - SubTitles[i].Left) - grfx.MeasureString(sParts[k], bFont).ToSize().Width) / 2;
							else
								fLocation = SubTitles[i].Left;

							grfx.DrawString(sParts[k], bFont, Brushes.Black, fLocation, fLine + fHeight * k);
							Print_Add(bFont, null, sParts[k], fLocation, 0, fLine + fHeight * k, 0, TankPrintType.TEXT);
						}
					}
					nRow += nLines + nMulty;

					if (tankLine.TankPrintType == TankPrintType.SUBTITLE)
					{
						// 제목 아래 두 줄 라인
						myPen = new System.Drawing.Pen(System.Drawing.Color.Black, 0.5F);
						fLocation = fHeight * (nRow + 1) + fStartTop;
						print_Rule(grfx, font, myPen, fLocation - 3, TankPrintType.SINGLELINE);
						print_Rule(grfx, font, myPen, fLocation - 2, TankPrintType.SINGLELINE);
					}
					break;

				case TankPrintType.SUBTOTAL:	// 첫 필드는 0번 컬럼, 다음 필드부터 소계가 있는 컬럼에 차례로 출력
				case TankPrintType.TOTAL:		// 합계가 있는 컬럼에 차례로 출력
					for (i = 0; i < s.Length; i++)
					{
						if (i == 0)
						{
							grfx.DrawString(s[i], bFont, Brushes.Black, SubTitles[0].Left, fStartHeight);
							Print_Add(bFont, null, s[i], SubTitles[0].Left, 0, fStartHeight, 0, TankPrintType.TEXT);
							continue;
						}
						while (nSubtitlecolumnNumber < SubTitles.Count)
						{
							TankField field = SubTitles[nSubtitlecolumnNumber++];
							if (tankLine.TankPrintType == TankPrintType.SUBTOTAL ? field.ExistSubTotal : field.ExistTotal)
							{
								if (field.TextAlign == ContentAlignment.MiddleRight)
									fLocation = field.Right - grfx.MeasureString(s[i].Replace(" ", "*"), bFont).ToSize().Width;
								else
									fLocation = field.Left;

								grfx.DrawString(s[i], bFont, Brushes.Black, fLocation, fStartHeight + fHeight * field.Height);
								Print_Add(bFont, null, s[i], fLocation, 0, fStartHeight + fHeight * field.Height, 0, TankPrintType.TEXT);
								break;
							}
						}
					}
					break;

				case TankPrintType.SINGLELINE:	// 한줄 라인 (행을 차지하지 않는다)
				case TankPrintType.DASHEDLINE:	// 점선 라인
					myPen = new System.Drawing.Pen(System.Drawing.Color.Black, 0.5F);
					myPen.DashStyle = (tankLine.TankPrintType == TankPrintType.DASHEDLINE) ? System.Drawing.Drawing2D.DashStyle.Dash : System.Drawing.Drawing2D.DashStyle.Solid;
					print_Rule(grfx, bFont, myPen, fStartHeight - 2.5F, tankLine.TankPrintType);
					nRow -= 1;
					break;

				case TankPrintType.DOUBLELINE:	// 두줄 라인 (1포인트 간격, SINGLELINE 두 개로 보관)
					myPen = new System.Drawing.Pen(System.Drawing.Color.Black, 0.5F);
					print_Rule(grfx, bFont, myPen, fStartHeight - 3, TankPrintType.SINGLELINE);
					print_Rule(grfx, bFont, myPen, fStartHeight - 2, TankPrintType.SINGLELINE);
					nRow -= 1;
					break;

				case TankPrintType.SPLITTEXT:	// 왼쪽은 왼쪽정렬, 오른쪽은 우측정렬
					grfx.DrawString(s[0], bFont, Brushes.Black, PaperLeftMargin * 72 / 100, fStartHeight);
					Print_Add(bFont, null, s[0], PaperLeftMargin * 72 / 100, 0, fStartHeight, 0, TankPrintType.TEXT);

					fLocation = nContextWidth * 72 / 100 - grfx.MeasureString(s[1].Replace(" ", "*"), bFont).Width + PaperLeftMargin * 72 / 100;
					grfx.DrawString(s[1], bFont, Brushes.Black, fLocation, fStartHeight);
					Print_Add(bFont, null, s[1], fLocation, 0, fStartHeight, 0, TankPrintType.TEXT);
					break;

				case TankPrintType.BLANK:		// 공백 한행
				default:
					Print_Add(bFont, null, "", PaperLeftMargin * 72 / 100, 0, fStartHeight, 0, TankPrintType.BLANK);
					break;
			}

			// 다음 줄이 들어갈 위치
			fWorkLocation = fHeight * nRow + fStartTop;

			return true;
		}

		/// <summary>
		/// 좌우 여백 사이에 fY 높이로 가로 라인을 그리고 tankPrintList에 보관
		/// </summary>
		private void print_Rule(Graphics grfx, System.Drawing.Font lineFont, System.Drawing.Pen myPen, float fY, TankPrintType printType)
		{
			grfx.DrawLine(myPen, PaperLeftMargin * 72 / 100, fY, (PaperLeftMargin + nContextWidth) * 72 / 100, fY);
			Print_Add(lineFont, myPen, "", PaperLeftMargin * 72 / 100, (PaperLeftMargin + nContextWidth) * 72 / 100, fY, fY, printType);
		}
	}
}
