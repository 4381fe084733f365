using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Torvero
{
	/// <summary>
	/// 공통 함수 모음.
	/// 문자열 위치/길이는 C 함수처럼 1부터 세며, 고정길이 파일에 맞추어 Encoding.Default 바이트로 잰다.
	/// 범위를 벗어나면 예외 없이 있는 만큼만 돌려준다.
	/// </summary>
	public static class TrFuncs
	{
		#region 문자열 (바이트 단위)

		private static byte[] GetBytes(string s)
		{
			return Encoding.Default.GetBytes(s ?? "");
		}

		/// <summary>
		/// 바이트 배열의 nStart(1부터)에서 nLen 바이트를 문자열로.
		/// </summary>
		public static string MidX(byte[] bData, int nStart, int nLen)
		{
			if (bData == null) return "";
			int nIdx = nStart - 1;
			if (nIdx < 0) { nLen += nIdx; nIdx = 0; }
			if (nIdx >= bData.Length || nLen <= 0) return "";
			if (nIdx + nLen > bData.Length) nLen = bData.Length - nIdx;
			return Encoding.Default.GetString(bData, nIdx, nLen);
		}

		/// <summary>
		/// sData의 nStart(1부터)에서 nLen 바이트.
		/// </summary>
		public static string MidX(this string sData, int nStart, int nLen)
		{
			return MidX(GetBytes(sData), nStart, nLen);
		}

		/// <summary>
		/// sData의 nStart(1부터)에서 끝까지.
		/// </summary>
		public static string MidX(string sData, int nStart)
		{
			byte[] b = GetBytes(sData);
			return MidX(b, nStart, b.Length - nStart + 1);
		}

		/// <summary>
		/// 오른쪽에서 nStart(1부터)번째 바이트에서 끝나는 nLen 바이트. RMidX(s, 1, 2) = 끝 두 바이트.
		/// </summary>
		public static string RMidX(string sData, int nStart, int nLen)
		{
			byte[] b = GetBytes(sData);
			int nEnd = b.Length - nStart + 1;	// 1부터 센 끝 위치
			int nFrom = nEnd - nLen + 1;
			if (nFrom < 1) { nLen -= 1 - nFrom; nFrom = 1; }
			return MidX(b, nFrom, nLen);
		}

		public static int LenX(string sData)
		{
			return GetBytes(sData).Length;
		}

		/// <summary>
		/// 오른쪽 nLen 바이트를 잘라낸다.
		/// </summary>
		public static string RCutX(string sData, int nLen)
		{
			byte[] b = GetBytes(sData);
			return MidX(b, 1, b.Length - nLen);
		}

		/// <summary>
		/// nLen 바이트로 맞춤 (뒤에 공백, 길면 자름).
		/// </summary>
		public static string PadX(string sData, int nLen)
		{
			int n = LenX(sData);
			if (n >= nLen) return MidX(sData, 1, nLen);
			return sData + new string(' ', nLen - n);
		}

		/// <summary>
		/// nLen 바이트로 맞춤 (앞에 공백, 길면 자름).
		/// </summary>
		public static string PadLX(string sData, int nLen)
		{
			int n = LenX(sData);
			if (n >= nLen) return MidX(sData, 1, nLen);
			return new string(' ', nLen - n) + sData;
		}

		/// <summary>
		/// cDelim 뒤의 문자열 (없으면 "").
		/// </summary>
		public static string NextX(string sData, char cDelim)
		{
			int n = (sData ?? "").IndexOf(cDelim);
			return n < 0 ? "" : sData.Substring(n + 1);
		}

		/// <summary>
		/// nStart(1부터) 바이트부터 끝까지.
		/// </summary>
		public static string NextX(string sData, int nStart)
		{
			return MidX(sData, nStart);
		}

		/// <summary>
		/// cDelim 앞의 문자열 (없으면 전체).
		/// </summary>
		public static string FindX(string sData, char cDelim)
		{
			int n = (sData ?? "").IndexOf(cDelim);
			return n < 0 ? (sData ?? "") : sData.Substring(0, n);
		}

		private static int CmpBytes(byte[] a, byte[] b, int nLen, bool bIgnoreCase)
		{
			for (int i = 0; i < nLen; i++)
			{
				// 문자열 끝은 C 의 '\0' 처럼 0 으로 본다: 짧은 쪽이 작고, 둘 다 끝나면 같다.
				int x = i < a.Length ? a[i] : 0, y = i < b.Length ? b[i] : 0;
				if (bIgnoreCase)
				{
					if (x >= 'a' && x <= 'z') x -= 32;
					if (y >= 'a' && y <= 'z') y -= 32;
				}
				if (x != y) return x - y;
				if (x == 0) break;
			}
			return 0;
		}

		/// <summary>
		/// strncmp: 앞 nLen 바이트를 비교 (짧은 쪽 끝에서 멈춘다: 끝난 쪽이 작다). 음수/0/양수.
		/// </summary>
		public static int StrNCmp(string s1, string s2, int nLen)
		{
			return CmpBytes(GetBytes(s1), GetBytes(s2), nLen, false);
		}

		public static int StrNCaseCmp(string s1, string s2, int nLen)
		{
			return CmpBytes(GetBytes(s1), GetBytes(s2), nLen, true);
		}

		/// <summary>
		/// strcmp: 전체 비교.
		/// </summary>
		public static int StrCmp(string s1, string s2)
		{
			return string.CompareOrdinal(s1 ?? "", s2 ?? "");
		}

		public static void StrCpy(ref string sDest, string sSrc)
		{
			sDest = sSrc ?? "";
		}

		/// <summary>
		/// sSrc의 앞 nLen 바이트를 sDest에.
		/// </summary>
		public static void StrNCpy(ref string sDest, string sSrc, int nLen)
		{
			sDest = MidX(sSrc, 1, nLen);
		}

		public static void StrCat(ref string sDest, string sSrc)
		{
			sDest = (sDest ?? "") + sSrc;
		}

		public static void StrNCat(ref string sDest, string sSrc, int nLen)
		{
			sDest = (sDest ?? "") + MidX(sSrc, 1, nLen);
		}

		/// <summary>
		/// 7비트 인쇄 가능 문자 밖의 문자는 공백으로 바꾼다.
		/// </summary>
		public static string ValidASCIIStr(string sData)
		{
			if (sData == null) return "";
			char[] c = sData.ToCharArray();
			for (int i = 0; i < c.Length; i++)
				if (c[i] < ' ' || c[i] > '~') c[i] = ' ';
			return new string(c);
		}

		public static string SetSqlString(string sData)
		{
			return (sData ?? "").Replace("'", "''");
		}

		/// <summary>
		/// 정수부에 천 단위 쉼표.
		/// </summary>
		public static string InsertComma(string sData)
		{
			string s = (sData ?? "").Trim();
			string sSign = "";
			if (s.StartsWith("-") || s.StartsWith("+")) { sSign = s.Substring(0, 1); s = s.Substring(1); }
			int nDot = s.IndexOf('.');
			string sInt = nDot < 0 ? s : s.Substring(0, nDot);
			string sDec = nDot < 0 ? "" : s.Substring(nDot);
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < sInt.Length; i++)
			{
				if (i > 0 && (sInt.Length - i) % 3 == 0) sb.Append(',');
				sb.Append(sInt[i]);
			}
			return sSign + sb.ToString() + sDec;
		}

		#endregion

		#region 숫자 변환

		/// <summary>
		/// 숫자 검사. 0: 정수(숫자만), 1: 소수점이 있는 수, -1: 숫자 아님.
		/// </summary>
		public static int IsNumeric(string sData)
		{
			string s = (sData ?? "").Trim();
			if (s.StartsWith("-") || s.StartsWith("+")) s = s.Substring(1);
			if (s.Length == 0) return -1;
			int nDot = 0, nDigit = 0;
			foreach (char c in s)
			{
				if (c == '.') nDot++;
				else if (c >= '0' && c <= '9') nDigit++;
				else return -1;
			}
			if (nDigit == 0 || nDot > 1) return -1;
			return nDot == 0 ? 0 : 1;
		}

		/// <summary>
		/// 앞뒤 공백을 빼고 앞쪽 숫자를 읽는다 (atol). 숫자가 아니면 0.
		/// </summary>
		public static long StrToLong(string sData)
		{
			string s = (sData ?? "").Trim();
			int i = 0;
			bool bMinus = false;
			if (i < s.Length && (s[i] == '-' || s[i] == '+')) { bMinus = s[i] == '-'; i++; }
			long n = 0;
			for (; i < s.Length && s[i] >= '0' && s[i] <= '9'; i++)
				n = unchecked(n * 10 + (s[i] - '0'));
			return bMinus ? -n : n;
		}

		public static long StrToLong(string sData, bool bTrim)
		{
			return StrToLong(sData);
		}

		public static int StrToInt(this string sData)
		{
			return unchecked((int)StrToLong(sData));
		}

		public static int StrToInt(string sData, bool bTrim)
		{
			return StrToInt(sData);
		}

		/// <summary>
		/// 앞뒤 공백을 빼고 실수로 읽는다 (atof, "63,550" 처럼 콤마가 있어도). 숫자가 아니면 0.
		/// </summary>
		public static double StrToDouble(string sData)
		{
			string s = (sData ?? "").Trim();
			double d;
			if (double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out d)) return d;
			// 앞쪽의 숫자 부분만
			int i = 0;
			if (i < s.Length && (s[i] == '-' || s[i] == '+')) i++;
			bool bDot = false;
			for (; i < s.Length; i++)
			{
				if (s[i] == '.' && !bDot) bDot = true;
				else if (s[i] < '0' || s[i] > '9') break;
			}
			double.TryParse(s.Substring(0, i), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
			return d;
		}

		public static double StrToDouble(string sData, bool bTrim)
		{
			return StrToDouble(sData);
		}

		/// <summary>
		/// 소수점 없는 숫자열: 앞 nIntLen 자리가 정수부, 나머지가 소수부. ("00001234"+"50", 8) = 1234.5
		/// </summary>
		public static double StrToDouble(string sDigits, int nIntLen, bool bTrim)
		{
			string s = sDigits ?? "";
			if (s.Length <= nIntLen) return StrToDouble(s);
			return StrToDouble(s.Substring(0, nIntLen).Trim() + "." + s.Substring(nIntLen).Trim());
		}

		#endregion

		#region 반올림

		/// <summary>
		/// 소수점 이하 버림.
		/// </summary>
		public static long RoundTrunc(double dValue)
		{
			return (long)Math.Truncate(dValue);
		}

		/// <summary>
		/// 원 미만 사사오입.
		/// </summary>
		public static long RoundUp(double dValue)
		{
			return (long)RoundUp(dValue, 0);
		}

		/// <summary>
		/// 소수 nDigits 자리로 사사오입.
		/// </summary>
		public static double RoundUp(double dValue, int nDigits)
		{
			// decimal 로 바꾸어 2진 오차(1807.4999..)를 없앤다. decimal 범위 밖은 double 로.
			if (double.IsNaN(dValue) || Math.Abs(dValue) > 7.9e27) return Math.Round(dValue, nDigits, MidpointRounding.AwayFromZero);
			return (double)Math.Round((decimal)dValue, nDigits, MidpointRounding.AwayFromZero);
		}

		/// <summary>
		/// 10원 단위로 사사오입.
		/// </summary>
		public static double RoundUp10(double dValue)
		{
			return RoundUp(dValue / 10.0, 0) * 10.0;
		}

		#endregion

		#region 날짜 (yyyyMMdd)

		private static bool ToDate(string sYmd, out DateTime dt)
		{
			return DateTime.TryParseExact((sYmd ?? "").Trim(), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt);
		}

		public static bool IsValidDateTime(string sYmd)
		{
			DateTime dt;
			return ToDate(sYmd, out dt);
		}

		public static string ConvStrYMD(this DateTime dt)
		{
			return dt.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// 날짜에 nDay 일을 더한다. 잘못된 날짜는 "".
		/// </summary>
		public static string AddXDay(string sYmd, int nDay)
		{
			DateTime dt;
			if (!ToDate(sYmd, out dt)) return "";
			return ConvStrYMD(dt.AddDays(nDay));
		}

		public static string AddXYear(this string sYmd, int nYear)
		{
			DateTime dt;
			if (!ToDate(sYmd, out dt)) return "";
			return ConvStrYMD(dt.AddYears(nYear));
		}

		/// <summary>
		/// sFrom부터 sTo까지의 일수 (양 끝 포함). 잘못된 날짜는 0.
		/// </summary>
		public static int GetDayCnt(string sFrom, string sTo)
		{
			DateTime dtFrom, dtTo;
			if (!ToDate(sFrom, out dtFrom) || !ToDate(sTo, out dtTo)) return 0;
			return (int)(dtTo - dtFrom).TotalDays + 1;
		}

		public static int GetDayCnt(string sFrom, string sTo, ref int nDays)
		{
			nDays = GetDayCnt(sFrom, sTo);
			return nDays;
		}

		/// <summary>
		/// 만 나이: sDate 기준 sBirth(yyyyMMdd)의 나이.
		/// </summary>
		public static int GetAge(string sBirth, string sDate)
		{
			int nAge = StrToInt(MidX(sDate, 1, 4)) - StrToInt(MidX(sBirth, 1, 4));
			if (StrNCmp(MidX(sDate, 5, 4), MidX(sBirth, 5, 4), 4) < 0) nAge--;
			return nAge;
		}

		/// <summary>
		/// 주민번호로 sYmd 기준 만 나이. 7번째 자리: 1,2,5,6 = 1900년대, 3,4,7,8 = 2000년대, 9,0 = 1800년대.
		/// </summary>
		public static void GetAgeJuminNum(ref string sJumin, ref string sYmd, ref int nAge)
		{
			string sCentury;
			switch (MidX(sJumin, 7, 1))
			{
				case "3": case "4": case "7": case "8": sCentury = "20"; break;
				case "9": case "0": sCentury = "18"; break;
				default: sCentury = "19"; break;
			}
			nAge = GetAge(sCentury + MidX(sJumin, 1, 6), sYmd);
		}

		#endregion

		#region 바이트/파일

		/// <summary>
		/// bSource의 nStart(0부터) 이후에서 bFind가 처음 나오는 위치, 없으면 -1.
		/// </summary>
		public static int IndexOf(byte[] bSource, byte[] bFind, int nStart)
		{
			if (nStart < 0) nStart = 0;
			for (int i = nStart; i <= bSource.Length - bFind.Length; i++)
			{
				int j = 0;
				while (j < bFind.Length && bSource[i + j] == bFind[j]) j++;
				if (j == bFind.Length) return i;
			}
			return -1;
		}

		public static int GetFileMaxLine(string sFileName)
		{
			int nNlLen = 0;
			return GetFileMaxLine(sFileName, ref nNlLen);
		}

		/// <summary>
		/// 파일의 줄 수. nNlLen 에는 줄끝 문자 길이 (\r\n 2, \n 1, 줄끝 없음 0).
		/// </summary>
		public static int GetFileMaxLine(string sFileName, ref int nNlLen)
		{
			int nLine = 0, nPrev = -1, b;
			bool bFirst = true;
			nNlLen = 0;
			using (FileStream fs = new FileStream(sFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			using (BufferedStream bs = new BufferedStream(fs))
			{
				while ((b = bs.ReadByte()) != -1)
				{
					if (b == '\n')
					{
						nLine++;
						if (bFirst) { nNlLen = nPrev == '\r' ? 2 : 1; bFirst = false; }
					}
					nPrev = b;
				}
			}
			if (nPrev != -1 && nPrev != '\n') nLine++;
			return nLine;
		}

		/// <summary>
		/// clsLoadBase 가 묶은 구조체 배열(Pack=1 구조체를 Marshal.SizeOf 크기로 이어 붙인 것)을 푼다.
		/// </summary>
		public static T[] ArrayDeserializeMsg<T>(byte[] bData)
		{
			if (bData == null || bData.Length == 0) return new T[0];
			int nSize = Marshal.SizeOf(typeof(T));
			T[] arr = new T[bData.Length / nSize];
			IntPtr ptr = Marshal.AllocHGlobal(nSize);
			try
			{
				for (int i = 0; i < arr.Length; i++)
				{
					Marshal.Copy(bData, i * nSize, ptr, nSize);
					arr[i] = (T)Marshal.PtrToStructure(ptr, typeof(T));
				}
			}
			finally
			{
				Marshal.FreeHGlobal(ptr);
			}
			return arr;
		}

		public static T DeserializeMsg<T>(byte[] bData)
		{
			T[] arr = ArrayDeserializeMsg<T>(bData);
			return arr.Length > 0 ? arr[0] : default(T);
		}

		#endregion

		#region 메시지/네트워크

		public static void btnOk(string sMsg, string sTitle = "", int nIcon = 0)
		{
			MessageBox.Show(sMsg, sTitle, MessageBoxButtons.OK, nIcon == 0 ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
		}

		/// <summary>
		/// 네트워크 연결 여부 (nFlag 는 예약).
		/// </summary>
		public static bool IsNetworkConnected(int nFlag)
		{
			return NetworkInterface.GetIsNetworkAvailable();
		}

		public static bool Ping(string sHost)
		{
			try
			{
				using (System.Net.NetworkInformation.Ping p = new System.Net.NetworkInformation.Ping())
				{
					return p.Send(sHost, 3000).Status == IPStatus.Success;
				}
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// nStart 부터 사용 중이 아닌 첫 TCP 포트.
		/// </summary>
		public static int getAvailablePort(int nStart)
		{
			for (int nPort = nStart; nPort <= IPEndPoint.MaxPort; nPort++)
			{
				TcpListener lsn = new TcpListener(IPAddress.Loopback, nPort);
				try
				{
					lsn.Start();
					return nPort;
				}
				catch (SocketException)
				{
				}
				finally
				{
					lsn.Stop();
				}
			}
			return -1;
		}

		#endregion
	}
}
