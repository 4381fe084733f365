/*
 * A borderless login dialog that sends the typed ID, password, this PC's MAC address, host name
 * and IP to the TR_Login web service. It then publishes the outcome through public static fields
 * that the rest of the program reads. btnConfirm_Click gathers the machine data, calls Web_Login
 * and hands the result arrays to login_process. login_process turns the return code into messages,
 * caches the returned values encrypted in the current user's registry and fills the connection
 * fields. On failure codes 1 to 3, auto_login_Data rebuilds strLoginInfo from that registry cache
 * instead, and frmLogin_Load restores saved credentials when the save box was checked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data.SqlClient;



namespace SmartCheck
{
	public class frmLogin : System.Windows.Forms.Form
	{
		// 서버 / 로컬 체크
		public static bool bLocal = true;
		/// <summary>
		/// Holds the final web return code after a login, and stays -1 if the dialog closes without
		/// login_process running, as on cancel or when the web call throws.
		/// </summary>
		public static int nGubun = -1;
		public static System.Data.DataSet dtSet; // UserInformation
		public static string cUserPassword;
		public static string cUserName;
		public static string cYkiho;
		public static string cServerName;
		public static string cDBName;
		public static string cHospDbName;
		public static string cUserId;//로그인한 사용자
		public static string cDBAdminId;
		public static string cDBAdminPassword;
		public static string cServeiceGubun;
		public static string cServerIP;
		/// <summary>
		/// Pipe-joined login values: online, the trimmed obData entries with spaces turned into '*'
		/// followed by the return code; offline, the decrypted registry values.
		/// </summary>
		public static string strLoginInfo = ""; // 신규환자/ 일일접수 조인에 인수로 주기 위해 추가
		private System.Windows.Forms.TextBox uceID;
		private System.Windows.Forms.TextBox utePwd;

		private Point mouse_offset;
		private Infragistics.Win.Misc.UltraButton btnConfirm;
		private Infragistics.Win.Misc.UltraButton btnCancel;
        private System.Windows.Forms.CheckBox uckAuto;
		/// <summary>
		/// Holds every MAC that WMI reports on this PC, filled by Get_MacAddress; StringDictionary
		/// keys are case-insensitive, so the return-code-9 check ignores letter case.
		/// </summary>
		private System.Collections.Specialized.StringDictionary sdMacList;
		/// <summary>
		/// The ASCII bytes of this keyword are both the DES key and the IV, so it must stay exactly
		/// 8 ASCII characters or Encrypt and Decrypt throw.
		/// </summary>
		private string strKeyWord = "CHANGEME";
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmLogin()
		{
			InitializeComponent();
		}
		//편의에 의한 추가
		public frmLogin(string sId, string sPw)
		{
			InitializeComponent();
			// 아이디와 비밀번호 세팅 후 로그인 수행. 2010.04.02.
			this.uceID.Text	= sId;
			this.utePwd.Text= sPw;
			// Checking the save box makes auto_login_check store these credentials if the login is
			// accepted.
			this.uckAuto.Checked = true;

			// Runs the full login from the constructor, with no click needed.
			btnConfirm_Click(this.btnConfirm, EventArgs.Empty);
		}


		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogin));
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.uceID = new System.Windows.Forms.TextBox();
            this.utePwd = new System.Windows.Forms.TextBox();
            this.btnConfirm = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.uckAuto = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // uceID
            // 
            this.uceID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uceID.Location = new System.Drawing.Point(204, 134);
            this.uceID.Name = "uceID";
            this.uceID.Size = new System.Drawing.Size(192, 21);
            this.uceID.TabIndex = 0;
            this.uceID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uceID_KeyPress);
            // 
            // utePwd
            // 
            this.utePwd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.utePwd.Location = new System.Drawing.Point(204, 157);
            this.utePwd.Name = "utePwd";
            this.utePwd.PasswordChar = '*';
            this.utePwd.Size = new System.Drawing.Size(192, 21);
            this.utePwd.TabIndex = 0;
            this.utePwd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.utePWD_KeyPress);
            // 
            // btnConfirm
            // 
            appearance1.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance1.ImageBackground")));
            this.btnConfirm.Appearance = appearance1;
            this.btnConfirm.BackColorInternal = System.Drawing.Color.Transparent;
            this.btnConfirm.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2003Button;
            this.btnConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance2.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance2.ImageBackground")));
            this.btnConfirm.HotTrackAppearance = appearance2;
            this.btnConfirm.Location = new System.Drawing.Point(205, 211);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(61, 24);
            this.btnConfirm.TabIndex = 4;
            this.btnConfirm.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            appearance3.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance3.ImageBackground")));
            this.btnCancel.Appearance = appearance3;
            this.btnCancel.BackColorInternal = System.Drawing.Color.Transparent;
            this.btnCancel.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2003Button;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance4.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance4.ImageBackground")));
            this.btnCancel.HotTrackAppearance = appearance4;
            this.btnCancel.Location = new System.Drawing.Point(276, 211);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(61, 24);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // uckAuto
            // 
            this.uckAuto.BackColor = System.Drawing.Color.Transparent;
            this.uckAuto.ForeColor = System.Drawing.SystemColors.Window;
            this.uckAuto.Location = new System.Drawing.Point(220, 182);
            this.uckAuto.Name = "uckAuto";
            this.uckAuto.Size = new System.Drawing.Size(120, 24);
            this.uckAuto.TabIndex = 6;
            this.uckAuto.Text = "ID, PW 정보저장";
            this.uckAuto.UseVisualStyleBackColor = false;
            // 
            // frmLogin
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(446, 316);
            this.Controls.Add(this.uckAuto);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.uceID);
            this.Controls.Add(this.utePwd);
            this.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(129)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Smart Check";
            this.Load += new System.EventHandler(this.frmLogin_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmLogin_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmLogin_MouseMove);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion


		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}


		private void btnConfirm_Click(object sender, System.EventArgs e)
		{
			// Stops with focus on the first empty field, and nothing is sent.
			if (!checkItems())
			{
				return;
			}
			// Set before the web call, so the dialog reports OK whenever both fields are filled,
			// whatever the login outcome; callers read nGubun for the real result.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			bool				bSuccess;
			int					nReturn   = -1;
			string				sMacAddress = "";
			string					sHostName = "";
			string				sIp = "";	

			sHostName = System.Environment.MachineName.Trim();
			// mac Address
			sdMacList			= new System.Collections.Specialized.StringDictionary();
			sMacAddress			= Get_MacAddress();

			System.Net.IPHostEntry loIpEntry = System.Net.Dns.Resolve(System.Environment.MachineName); 
			// Only the last resolved address survives the loop, so on a PC with several addresses
			// sIp is the one the resolver lists last.
			for (int li=0; li < loIpEntry.AddressList.Length; li++) 
			{ 
				sIp			= loIpEntry.AddressList[li].ToString();
			}

			// Has 21 slots; login_process stores them as registry values "0" to "20" and the
			// return code as "21", and auto_login_Data reads them back by the same names.
			string[] obData				= new string[21];
			string[] obHosp				= new string[16];

			for (int li = 0; li < obData.Length; li++) { obData[li] = "";}
			for (int li = 0; li < obHosp.Length; li++) { obHosp[li] = "";}

			TR_Login.TR_Login myServer	= new TR_Login.TR_Login();
			try 
			{
				// Installed process-wide on ServicePointManager, so it applies to every later
				// HTTPS request in the program, not only this call.
				System.Net.ServicePointManager.ServerCertificateValidationCallback 
				= new System.Net.Security.RemoteCertificateValidationCallback( 
					this.myCertificateValidation);
				bSuccess				= myServer.Web_Login(ref obData, ref obHosp, this.uceID.Text, this.utePwd.Text,
					ref sMacAddress, sHostName, sIp, ref nReturn);

				login_process(bSuccess, obData, obHosp, sIp, sMacAddress, nReturn);
			} 
			catch(Exception mx) 
			{
				nReturn					= Convert.ToInt32("1");
				System.Windows.Forms.MessageBox.Show(" 로그인 중 오류발생 (" + mx.Message+ " )", "확인");
			}
			
			this.Close();

		}

		/// <summary>
		/// 웹서비스 접속 시 Https 인증서 검증
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="cert"></param>
		/// <param name="chain"></param>
		/// <param name="Errors"></param>
		/// <returns></returns>
		private bool myCertificateValidation(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors Errors) 
		{
			// Accepts the server certificate only when the platform reported no SSL policy errors.
			return Errors == System.Net.Security.SslPolicyErrors.None;
		}

		// LOCAL
		private void auto_login_Data()
		{
			// 레지스트리에서 데이터를 읽어온다.
			RegistryKey rk		= Registry.CurrentUser.CreateSubKey("TelreLix_Registry_Admin");
			rk					= rk.CreateSubKey("TelreLix");

			// Values are named "0", "1", … as login_process writes them, so index i reads value i;
			// for example, decrypted values "A" and "B" give strLoginInfo "A|B".
			for(int i=0 ; i < rk.ValueCount ; i ++)
			{
				if (i == 0)
				{
					strLoginInfo				= DecryptStr(rk.GetValue(i.ToString(), "").ToString());
				}
				else
				{
					strLoginInfo				= strLoginInfo + "|" + DecryptStr(rk.GetValue(i.ToString(), "").ToString());	
				}
				if (i == 3)
				{
					// A cached value 3 of "1" sets bLocal to false; any other value sets it to
					// true.
					bLocal						= (DecryptStr(rk.GetValue(i.ToString(), "").ToString()).Equals("1")  ) ? false : true;

				}
			}

			// An empty cache means no earlier online login was saved, so nGubun becomes 1;
			// otherwise it becomes 100.
			if (rk.ValueCount == 0)
			{
				nGubun	= 1;
				System.Windows.Forms.MessageBox.Show("가온소프트(CarePlus 사업부)로 문의주시기 바랍니다. (Flag : 99)", "확인");
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("업데이트가 이루어지지 않았습니다." + (char)13 + "가온소프트(CarePlus 사업부)로 문의주세요! Flag : 100", "확인");
				nGubun	= 100;
			}

			rk.Close();
		}

		/// <summary>
		/// Runs after Web_Login returns; bSuccess picks the online branch or the failure branch,
		/// and both end by setting nGubun and closing the form.
		/// </summary>
		private void login_process(bool bSuccess, object[] obData, object[] obHosp, string sIp, string sMacAddress, int nReturn)
		{
			if (bSuccess)
			{
				switch (nReturn)
				{
					case 4:
						System.Windows.Forms.MessageBox.Show("사용자 등록을 하셔야 합니다.", "확인");
					break;
					case 9:
						// Code 9 is accepted only when the MAC sent to the service belongs to one
						// of this PC's adapters; it is then rewritten to 8 so the caching block
						// below takes it.
						if (!sdMacList.ContainsKey(sMacAddress))
						{
							System.Windows.Forms.MessageBox.Show("비정상적인 방법으로 접속을 시도한 사용자입니다.(ERR :" + nReturn + ")", "확인");
						}
						else
						{
							nReturn = 8;
						}
						break;
					case 10:
						System.Windows.Forms.MessageBox.Show("비정상적인 방법으로 접속을 시도한 사용자입니다.(ERR :" + nReturn + ")", "확인");
						break;
					case 11:
						System.Windows.Forms.MessageBox.Show("삭제 된 사용자입니다.", "확인");
						break;
					case 13:
						System.Windows.Forms.MessageBox.Show("(주)가온소프트(CarePlus 사업부)로 문의주세요!(ErrCode : 13)", "확인");
						break;
					case 21:
						System.Windows.Forms.MessageBox.Show("유지보수료 1개월 미납 상태입니다.", "확인");
						auto_login_check();
						break;
					case 22:
						System.Windows.Forms.MessageBox.Show("유지보수료 2개월 미납 상태입니다.", "확인");
						auto_login_check();
						break;
					case 23:
						System.Windows.Forms.MessageBox.Show("유지보수료 3개월 미납 상태입니다.", "확인");
						auto_login_check();
						break;
					case 24:
						System.Windows.Forms.MessageBox.Show("사용이 중지 된 회원입니다.", "확인");
						break;
				}
				//OnLine
					if (nReturn == 4 || nReturn == 8 || nReturn == 90 || nReturn == 21 || nReturn == 22 || nReturn == 23)
				{
					strLoginInfo							= "";
					RegistryKey rk = Registry.CurrentUser.CreateSubKey("TelreLix_Registry_Admin");
					rk.SetValue("Mac", sMacAddress);
					rk = rk.CreateSubKey("TelreLix");
					// Builds strLoginInfo and the registry cache in one pass; for example,
					// obData[0]="A B" and obData[1]="x" start the string as "A*B|x".
					for(int li=0 ; li < obData.Length; li++)
					{
						if (li == 0)
						{
							strLoginInfo				+= obData[li].ToString().Trim().Replace(" ", "*");
						}
						else if (li == 15 && nReturn == 90)
						{
							// For code 90, field 15 of strLoginInfo becomes the service count the
							// server returns for obData[9], while the registry still stores the
							// original obData[15].
							TR_Login.TR_Login tServerGroup = new global::SmartCheck.TR_Login.TR_Login();

							int nService_life = tServerGroup.Get_ServiceLife(System.Text.Encoding.Default.GetBytes(obData[9].ToString()));
							// A count of 996 starts a browser on a web page with the typed ID and
							// password as query values. It leaves field 15 out of strLoginInfo and
							// turns the code into 24, and later fields are still cached.
							if (nService_life == 996)
							{   // Flag 996, Msg 라이센스가 없는 환자입니다.(서비스 횟수 : 0)"
								System.Diagnostics.Process call_view	= new System.Diagnostics.Process();
								call_view.StartInfo.FileName			= Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) 
									+ @"\Internet Explorer\IExplore.exe";
								call_view.StartInfo.Arguments			= string.Format(@"http://www.careplus-portal.example/Lite/Event_Module_AutoLogin.asp?ID={0}&PASSWD={1}", Uri.EscapeDataString(this.uceID.Text), Uri.EscapeDataString(this.utePwd.Text));
								call_view.StartInfo.UseShellExecute		= false;
								call_view.Start();

								nReturn = 24;
							}
							else
							{
								strLoginInfo = strLoginInfo + "|" + nService_life;
							}
						}
						else
						{
							strLoginInfo				= strLoginInfo + "|" + obData[li].ToString().Trim().Replace(" ", "*");
						}
						
						// With code 4, any values already in the registry cache stay unchanged.
						if(nReturn != 4)
							rk.SetValue(li.ToString(), EncryptStr(obData[li].ToString().Trim().Replace(" ", "*")));
					}					
					// The final code ends the string, as in "...|90", and is cached as value "21"
					// (obData.Length).
					strLoginInfo							= strLoginInfo + "|" + nReturn.ToString();
					if(nReturn != 4)
						rk.SetValue(obData.Length.ToString(), EncryptStr(nReturn.ToString()));

					// hostpinfor
					rk = Registry.CurrentUser.CreateSubKey("TelreLix_Registry_Admin");
					// Hospital details go to a separate subkey, and only the password from
					// obHosp[8] is encrypted.
					rk = rk.CreateSubKey("HOSPINFOR");
					rk.SetValue("hospname", obData[14]);
					rk.SetValue("zipcode", obHosp[0]);
					rk.SetValue("address1", obHosp[1]);
					rk.SetValue("address2", obHosp[2]);
					rk.SetValue("contact", obHosp[3]);
					rk.SetValue("email", obHosp[4]);
					rk.SetValue("phone", obHosp[5]);
					rk.SetValue("fax", obHosp[6]);
					rk.SetValue("id", obHosp[7]);
					rk.SetValue("pw", EncryptStr(obHosp[8].ToString()));
					rk.SetValue("userip", sIp);
					rk.SetValue("userphone", obHosp[9]);
					rk.SetValue("useremail", obHosp[10]);
					rk.SetValue("subject", obHosp[15]);
					rk.Close();
					

					// obData indices map to the connection fields: 10 to 13 are server, database,
					// admin ID and password, 8 is the server IP, 18 the hospital database, and 9
					// goes to cYkiho.
					cServerName							= obData[10].ToString();
					cDBName								= obData[11].ToString();
					cDBAdminId							= obData[12].ToString();
					cDBAdminPassword					= obData[13].ToString();
	                // Here an obData[3] of "1" sets bLocal to true.
	                bLocal = (obData[3].Equals("1")) ? true : false;
					cUserId								= obData[1].ToString();
					cServeiceGubun						= obData[0].ToString();
					cServerIP							= obData[8].ToString();
					cHospDbName							= obData[18].ToString();
					cYkiho								= obData[9].ToString();
					auto_login_check();
				}
				// Passes callers the code as it stands after any rewrite, such as 8 for an
				// accepted 9 or 24 after a count of 996.
				nGubun		= nReturn;
				this.Close();
			}
			else
			{
				switch(nReturn)
				{
					case 1:
					case 2:
					// Codes 1 to 3 still let the program run, using the registry cache.
					case 3:  //Off-Line
						System.Windows.Forms.MessageBox.Show(" 프로그램은 실행되지만 (주)가온소프트(CarePlus 사업부)로 문의 주시기 바랍니다.  Err : " + nReturn, "확인");
						auto_login_Data();
						this.Close();
						break;
					case 6: //Real-Off
						System.Windows.Forms.MessageBox.Show(" 프로그램 오류 (주)가온소프트(CarePlus 사업부)로 문의 주세요! Err : 6 ", "확인");
						break;
					case 5:
					case 7:
						System.Windows.Forms.MessageBox.Show(" 등록되지 않은 사용자입니다. Err : " + nReturn, "확인");
						break;
					case 12:
						System.Windows.Forms.MessageBox.Show("비밀번호가 일치하지 않습니다.", "확인");
						break;
				}
				// Overwrites the 1 or 100 that auto_login_Data set, so callers see the web return
				// code here too.
				nGubun		= nReturn;
				this.Close();
			}
		}


		/// <summary>
		/// The bool is stored as the string "True" or "False", which frmLogin_Load compares after
		/// converting it to upper case.
		/// </summary>
		private void auto_login_check()
		{
			RegistryKey rk = Registry.CurrentUser.CreateSubKey("TelreLix_Registry_Admin");
			rk.SetValue("UserId", EncryptStr(this.uceID.Text));
			rk.SetValue("UserPassword", EncryptStr(this.utePwd.Text));
			rk.SetValue("UserCheckAuto", this.uckAuto.Checked);
			rk.Close();
		}

		private bool checkItems()
		{
			// Input made only of whitespace counts as empty.
			if (this.uceID.Text.Trim().Equals(String.Empty))
			{
				this.uceID.Focus();
				return false;
			}
			if (this.utePwd.Text.Trim().Equals(String.Empty))
			{
				this.utePwd.Focus();
				return false;
			}

			return true;
		}

		private void uceID_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == (Char) 13)
			{
				this.utePwd.Focus();
			}
		}

		private void utePWD_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == (Char) 13)
			{
				// Moves focus to the confirm button instead of submitting the login.
				this.btnConfirm.Focus();
			}
		}

		private void frmLogin_Load(object sender, System.EventArgs e)
		{
			RegistryKey RegKey = null;
			try
			{
				RegKey = Registry.CurrentUser.CreateSubKey("TelreLix_Registry_Admin");
                // Restores saved credentials only when the flag was saved as true; any registry or
                // decryption error is swallowed and the boxes keep their current text.
                if (RegKey.GetValue("UserCheckAuto", "").ToString().ToUpper().Equals("TRUE"))
                {
                    uckAuto.Checked = true;
                    uceID.Text = DecryptStr(RegKey.GetValue("UserId", "").ToString());
                    utePwd.Text = DecryptStr(RegKey.GetValue("UserPassword", "").ToString());
                }
                else
                {
                    uckAuto.Checked = false;
                }
			}
			catch
			{
			}
		}

		/// <summary>
		/// Output is uppercase hex, two characters per DES byte; DES pads to 8-byte blocks, so
		/// "abc" becomes 16 characters.
		/// </summary>
		public string EncryptStr(string aValue)
		{
			return Encrypt(aValue, strKeyWord);
		}

		private string Encrypt(string pToEncrypt, string sKey) 
		{
			System.Security.Cryptography.DESCryptoServiceProvider des			= new System.Security.Cryptography.DESCryptoServiceProvider();
			// Plaintext uses the system default ANSI code page, while Decrypt decodes with
			// ks_c_5601-1987, so a round trip matches only where the two agree.
			byte[] inputByteArray 																= System.Text.Encoding.Default.GetBytes(pToEncrypt);

			des.Key																= System.Text.ASCIIEncoding.ASCII.GetBytes(sKey);
			des.IV																= System.Text.ASCIIEncoding.ASCII.GetBytes(sKey);
			System.IO.MemoryStream ms											= new System.IO.MemoryStream();
			System.Security.Cryptography.CryptoStream cs						= new System.Security.Cryptography.CryptoStream(ms, des.CreateEncryptor(), System.Security.Cryptography.CryptoStreamMode.Write);
			cs.Write(inputByteArray, 0, inputByteArray.Length);
			cs.FlushFinalBlock();
			System.Text.StringBuilder ret										= new System.Text.StringBuilder();

			foreach(byte b in ms.ToArray())
			{
				ret.AppendFormat("{0:X2}", b);
			}
			return ret.ToString();
		}

		//Decryption 
		public string DecryptStr(string aValue)
		{
			return Decrypt(aValue, strKeyWord);
		}

		private string Decrypt(string pToDecrypt, string sKey) 
		{
			System.Security.Cryptography.DESCryptoServiceProvider des			= new System.Security.Cryptography.DESCryptoServiceProvider();
			// Turns hex pairs back into bytes; an odd trailing character is ignored, and a pair
			// that is not hex throws in Convert.ToInt32.
			byte[] inputByteArray 												= new byte[pToDecrypt.Length / 2];

			for(int x = 0; x < pToDecrypt.Length / 2; x++)
			{
				int i															= (Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16));
				inputByteArray[x]												= (byte) i;
			}

			des.Key																= System.Text.ASCIIEncoding.ASCII.GetBytes(sKey);
			des.IV																= System.Text.ASCIIEncoding.ASCII.GetBytes(sKey);
			System.IO.MemoryStream ms											= new System.IO.MemoryStream();
			System.Security.Cryptography.CryptoStream cs						= new System.Security.Cryptography.CryptoStream(ms, des.CreateDecryptor(), System.Security.Cryptography.CryptoStreamMode.Write);
			cs.Write(inputByteArray, 0, inputByteArray.Length);
			cs.FlushFinalBlock();
			System.Text.Encoding encoding										= System.Text.Encoding.GetEncoding("ks_c_5601-1987");
			char[] Temp															= encoding.GetChars(ms.ToArray());
			System.Text.StringBuilder ret										= new System.Text.StringBuilder();

			ret.Append(Temp);
			return ret.ToString();
		}

		private void frmLogin_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Get the mouse cursor offset from the form's Location.
			this.mouse_offset = new Point(-e.X, -e.Y);
		}

		private void frmLogin_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Get the mouse cursor screen position.
				Point new_location = System.Windows.Forms.Control.MousePosition;

				// Add the offset.
				new_location.Offset(mouse_offset.X, mouse_offset.Y);
				// Example: a press at (10,20) inside the form with the cursor now at screen
				// (300,400) places the form at (290,380), which keeps the grab point under the
				// cursor.
				this.Location = new_location;
			}
		}

		/// <summary>
		/// Queries WMI Win32_NetworkAdapter and returns the MAC of the first adapter with
		/// NetConnectionStatus 2 (connected), else the first with 7 (media disconnected), else an
		/// empty string.
		/// </summary>
		private string Get_MacAddress()
		{
			try 
			{
				System.Management.ManagementClass		  managementClass = new System.Management.ManagementClass("Win32_NetworkAdapter");
				System.Management.ManagementObjectCollection managementObjectCollection = managementClass.GetInstances();
				string oValue, iValue;
				oValue									= string.Empty;
				iValue									= string.Empty;
				
				foreach(System.Management.ManagementObject managementObject in managementObjectCollection ) 
				{
					if(oValue == string.Empty && managementObject["NetConnectionStatus"] != null && 
						managementObject["NetConnectionStatus"].ToString().Equals("2"))
					{
						oValue							= managementObject["MacAddress"].ToString();
					}
					if(managementObject["NetConnectionStatus"] != null && iValue == string.Empty && 
						managementObject["NetConnectionStatus"].ToString().Equals("7"))
					{
						iValue							= managementObject["MacAddress"].ToString();
					}
					// Every adapter that has a MAC is added whatever its status, and the code 9
					// check matches against this list.
					if((string)managementObject["MacAddress"] != null && !sdMacList.ContainsKey((string)managementObject["MacAddress"]))
					{
						sdMacList.Add((string)managementObject["MacAddress"], string.Empty);
					}
					managementObject.Dispose();
				}

				if(oValue == string.Empty)
				{
					oValue								= iValue;
				}

				return oValue;
			} 
			catch( Exception mx )
			{
				// On a WMI error the message is shown and an empty MAC goes to the service;
				// sdMacList keeps whatever was added before the error.
				System.Windows.Forms.MessageBox.Show("프로그램 정보처리 중 오류발생 ( "+ mx.Message + mx.StackTrace + mx.Source + " )", "확인");
				return string.Empty;
			}
		}
	}
}
