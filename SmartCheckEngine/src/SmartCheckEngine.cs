using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Text;
using System.Windows.Forms;
using TankSecurity;
using Torvero;
using BizLoadBase;
using System.Diagnostics;

namespace GarviVik
{
    /// <summary>
    /// Hidden form (opacity 0, not in the taskbar) that takes requests as WM_COPYDATA and answers
    /// with a ReturnFlag in m.Result. It also hosts the remoting channel.
    /// </summary>
    internal class SmartCheckEngine : Form
    {
        #region Win32

        const string _serviceName = "SmartCheck Service";
        const string _sUrl = "MasterEngine";
        const int _ToolTipShowTime = 3000;

        const int WM_COPYDATA = 0x004a;  

        /// <summary>
        /// Field order must match the native COPYDATASTRUCT. lpData is marshalled as a
        /// null-terminated ANSI string, and cbData is not read.
        /// </summary>
        struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        const string WM_INSPECTION = "2";       //점검메세지
        const string WM_RESULT = "3";           //점검결과
        const string WM_PROCESSREMOVE = "4";    //점검 후 프로세스 제거
        const string WM_UPDATE_O_TO_M = "5";    //변경사항 update
        const string WM_UPDATE_M_TO_E = "6";    //Engine update 
        const string WM_CLOSE = "7";            //Engine close
        const string WM_REQUEST_E_INFOR = "8";  //Engine 설정 정보 요청
        const string WM_RESPONSE_E_INFOR = "9"; //Engine 설정 정보 응답
        const string WM_CHANNEL_SYNC = "10";    //채널 Sync
        const string WM_QUEUE_SYNC = "11";      //Queue Sync
        const string WM_SUCCESS = "12";         //성공응답
        const string WM_OBSERVER_HANDLE = "15"; //Observer Handle 받기

        #endregion

        #region Controls

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ListBox lbMsg;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnBaseLoad;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtPortNum;
        private System.Windows.Forms.TextBox txtObjectURL;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnPrediction;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtPW;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ProgressBar pgBar;
        private System.Windows.Forms.TextBox txtPrediction;
        private System.Windows.Forms.NotifyIcon traySmartCheck;
        private System.Windows.Forms.TextBox txtID;
        private System.Windows.Forms.ContextMenuStrip cmsMenu;
        private System.Windows.Forms.ToolStripMenuItem cmsShow;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem cmsClose;
        private System.Windows.Forms.ToolStripMenuItem cmsReStart;

        #endregion

        #region PropertyDefine
        /// <summary>
        /// Set to true only by Login on Success, and cleared at the start of every Login.
        /// </summary>
        Boolean Certification { get; set; }

        /// <summary>
        /// MAC Address
        /// </summary>
        string MACAddress { get; set; }

        /// <summary>
        /// MAC Address List
        /// </summary>
        StringDictionary sdMacList { get; set; }

        #endregion

        clsLoadBase clsLoad;
        clsPrediction prediction;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmartCheckEngine));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbMsg = new System.Windows.Forms.ListBox();
            this.txtPrediction = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pgBar = new System.Windows.Forms.ProgressBar();
            this.lblTitle = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtPW = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtID = new System.Windows.Forms.TextBox();
            this.txtObjectURL = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPortNum = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnView = new System.Windows.Forms.Button();
            this.btnPrediction = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnBaseLoad = new System.Windows.Forms.Button();
            this.traySmartCheck = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsReStart = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsShow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmsClose = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.cmsMenu.SuspendLayout();
            this.SuspendLayout();

            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.lbMsg);
            this.panel1.Controls.Add(this.txtPrediction);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(413, 350);
            this.panel1.TabIndex = 2;

            this.lbMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbMsg.ItemHeight = 12;
            this.lbMsg.Location = new System.Drawing.Point(0, 205);
            this.lbMsg.Name = "lbMsg";
            this.lbMsg.Size = new System.Drawing.Size(413, 97);
            this.lbMsg.TabIndex = 5;

            this.txtPrediction.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtPrediction.Location = new System.Drawing.Point(0, 142);
            this.txtPrediction.Multiline = true;
            this.txtPrediction.Name = "txtPrediction";
            this.txtPrediction.Size = new System.Drawing.Size(413, 63);
            this.txtPrediction.TabIndex = 22;

            this.panel2.Controls.Add(this.groupBox3);
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(413, 142);
            this.panel2.TabIndex = 9;

            this.groupBox3.Controls.Add(this.pgBar);
            this.groupBox3.Controls.Add(this.lblTitle);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 67);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(413, 68);
            this.groupBox3.TabIndex = 19;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Prediction Infor";
            this.groupBox3.Visible = false;

            this.pgBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pgBar.Location = new System.Drawing.Point(90, 42);
            this.pgBar.Name = "pgBar";
            this.pgBar.Size = new System.Drawing.Size(316, 23);
            this.pgBar.TabIndex = 1;

            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTitle.Location = new System.Drawing.Point(90, 17);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(316, 23);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(8, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "점검메세지";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point(8, 43);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 20);
            this.label3.TabIndex = 0;
            this.label3.Text = "진행현황";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.groupBox2.Controls.Add(this.txtPW);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.txtID);
            this.groupBox2.Controls.Add(this.txtObjectURL);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.txtPortNum);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(413, 67);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Connection Infor";

            this.txtPW.Location = new System.Drawing.Point(90, 40);
            this.txtPW.Name = "txtPW";
            this.txtPW.PasswordChar = '*';
            this.txtPW.Size = new System.Drawing.Size(111, 21);
            this.txtPW.TabIndex = 21;

            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(8, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 20);
            this.label1.TabIndex = 18;
            this.label1.Text = "ID";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Location = new System.Drawing.Point(8, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 20);
            this.label4.TabIndex = 20;
            this.label4.Text = "PW";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.txtID.Location = new System.Drawing.Point(90, 16);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(111, 21);
            this.txtID.TabIndex = 19;

            this.txtObjectURL.Location = new System.Drawing.Point(289, 40);
            this.txtObjectURL.Name = "txtObjectURL";
            this.txtObjectURL.Size = new System.Drawing.Size(117, 21);
            this.txtObjectURL.TabIndex = 17;
            this.txtObjectURL.Text = _sUrl;
            this.txtObjectURL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label7.Location = new System.Drawing.Point(207, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 20);
            this.label7.TabIndex = 14;
            this.label7.Text = "Port Num";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label8.Location = new System.Drawing.Point(207, 41);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 20);
            this.label8.TabIndex = 16;
            this.label8.Text = "Object URL";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.txtPortNum.Location = new System.Drawing.Point(289, 16);
            this.txtPortNum.Name = "txtPortNum";
            this.txtPortNum.Size = new System.Drawing.Size(117, 21);
            this.txtPortNum.TabIndex = 15;
            this.txtPortNum.Text = "8082";
            this.txtPortNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.groupBox1.Controls.Add(this.btnView);
            this.groupBox1.Controls.Add(this.btnPrediction);
            this.groupBox1.Controls.Add(this.btnClose);
            this.groupBox1.Controls.Add(this.btnBaseLoad);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 302);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(413, 48);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;

            this.btnView.Location = new System.Drawing.Point(6, 19);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(104, 23);
            this.btnView.TabIndex = 4;
            this.btnView.Text = "진행사항 보기";
            this.btnView.Click += new System.EventHandler(this.Button_Click);

            this.btnPrediction.Location = new System.Drawing.Point(109, 19);
            this.btnPrediction.Name = "btnPrediction";
            this.btnPrediction.Size = new System.Drawing.Size(104, 23);
            this.btnPrediction.TabIndex = 3;
            this.btnPrediction.Text = "점검";
            this.btnPrediction.Click += new System.EventHandler(this.Button_Click);

            this.btnClose.Location = new System.Drawing.Point(315, 19);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(88, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "닫기";
            this.btnClose.Click += new System.EventHandler(this.Button_Click);

            this.btnBaseLoad.Location = new System.Drawing.Point(212, 19);
            this.btnBaseLoad.Name = "btnBaseLoad";
            this.btnBaseLoad.Size = new System.Drawing.Size(104, 23);
            this.btnBaseLoad.TabIndex = 1;
            this.btnBaseLoad.Text = "Master 동기화";
            this.btnBaseLoad.Click += new System.EventHandler(this.Button_Click);

            this.traySmartCheck.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.traySmartCheck.ContextMenuStrip = this.cmsMenu;
            this.traySmartCheck.Icon = ((System.Drawing.Icon)(resources.GetObject("traySmartCheck.Icon")));
            this.traySmartCheck.Text = "SmartCheck Engine Process";
            this.traySmartCheck.Visible = true;

            this.cmsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsReStart,
            this.cmsShow,
            this.toolStripMenuItem1,
            this.cmsClose});
            this.cmsMenu.Name = "cmsMenu";
            this.cmsMenu.Size = new System.Drawing.Size(151, 76);

            this.cmsReStart.Name = "cmsReStart";
            this.cmsReStart.Size = new System.Drawing.Size(150, 22);
            this.cmsReStart.Text = "재실행";
            this.cmsReStart.Click += new System.EventHandler(this.cmsReStart_Click);

            this.cmsShow.Name = "cmsShow";
            this.cmsShow.Size = new System.Drawing.Size(150, 22);
            this.cmsShow.Text = "진행현황 보기";
            this.cmsShow.Click += new System.EventHandler(this.cmsShow_Click);

            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(147, 6);

            this.cmsClose.Name = "cmsClose";
            this.cmsClose.Size = new System.Drawing.Size(150, 22);
            this.cmsClose.Text = "종료";
            this.cmsClose.Click += new System.EventHandler(this.cmsClose_Click);

            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.Color.LightBlue;
            this.ClientSize = new System.Drawing.Size(413, 350);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SmartCheckEngine";
            this.Opacity = 0D;
            this.ShowInTaskbar = false;
            this.Text = "SmartCheck Engine Process";
            this.Load += new System.EventHandler(this.SmartCheckEngine_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.cmsMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public SmartCheckEngine()
        {
            InitializeComponent();

            // This static switch turns off the cross-thread control access check for every form in
            // the process.
            CheckForIllegalCrossThreadCalls = false;
        }

        public SmartCheckEngine(bool bServerState, string[] args)
        {
            InitializeComponent();
            CheckForIllegalCrossThreadCalls = false;

            #region 운영비와 프로그램램 통합
            //작업 중단해서 연결해도 로그인 창을 안거치게...
            if (File.Exists(Application.StartupPath + "\\tmplog"))
            {
                traySmartCheck.BalloonTipTitle = "SmartCheck Engine";
                traySmartCheck.BalloonTipText = "SmartCheck 구동중에 있습니다. 잠시 후 다시 실행해주세요.";
                traySmartCheck.ShowBalloonTip(_ToolTipShowTime);

                StreamReader sr = new StreamReader(Application.StartupPath + "\\tmplog", Encoding.Default);
                txtID.Text = sr.ReadLine();
                txtPW.Text = sr.ReadLine();
                sr.Close();

                File.Delete(Application.StartupPath + "\\tmplog");
            }
            else
            {
                // Without tmplog, args[0] must exist or this throws. ID and PW are taken from
                // args[1] and args[2] as cut by MidX at 6.
                if (args[0] == @"@@args=Login")
                {
                    txtID.Text = Torvero.TrFuncs.MidX(args[1], 6);
                    txtPW.Text = Torvero.TrFuncs.MidX(args[2], 6);
                }
            }
            #endregion
        }

        #region MAC 어드레스 조회

        /// <summary>
        /// Network 장비의 MAC Address를 알아낸다.
        /// </summary>
        private Boolean Get_MacAddress()
        {
            ManagementClass Mc;
            ManagementObjectCollection Moc;
            string tempMac;
            Boolean bRet;

            try
            {
                // The list is rebuilt on each call. MACAddress is not reset, so an address found
                // earlier is kept.
                sdMacList = new StringDictionary();

                Mc = new ManagementClass("Win32_NetworkAdapter");

                Moc = Mc.GetInstances();
                tempMac = string.Empty;

                foreach (ManagementObject Mo in Moc)
                {
                    // The first adapter whose NetConnectionStatus is 2 (connected) supplies the
                    // address.
                    if (string.IsNullOrWhiteSpace(MACAddress))
                    {
                        if (Mo["NetConnectionStatus"] != null && Mo["NetConnectionStatus"].ToString().Equals("2"))
                            MACAddress = Mo["MacAddress"].ToString();

                    }

                    //가상머신의 Mac Address 때문에 2번 안나오면 제일 처음 나온 Address를 사용하도록 한다.
                    if (Mo["NetConnectionStatus"] != null && tempMac == string.Empty && Mo["NetConnectionStatus"].ToString().Equals("7"))
                        tempMac = Mo["MacAddress"].ToString();

                    // Every adapter that reports a MAC is recorded, connected or not, and each
                    // address only once.
                    if (((string)Mo["MacAddress"]) != null && !sdMacList.ContainsKey((string)Mo["MacAddress"]))
                        sdMacList.Add(((string)Mo["MacAddress"]), string.Empty);

                    Mo.Dispose();
                }

                // Falls back to the first adapter with status 7. If there is none, MACAddress
                // stays empty.
                if (string.IsNullOrEmpty(MACAddress))
                    MACAddress = tempMac;

                bRet = true;
            }
            catch (Exception ex)
            {
                // Returning false makes the Load handler stop before any channel, load or
                // self-test.
                clsLog.Log("SmartCheckEngine.Get_MacAddress", "프로그램 정보처리 중 오류발생 ( " + ex.Message + ex.StackTrace + ex.Source + " )", true);
                bRet = false;
            }
            return bRet;
        }

        #endregion

        #region Form.WndProc()

        /// <summary>
        /// Windows Message Process
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                switch (m.Msg)
                {
                    case WM_COPYDATA:
                        COPYDATASTRUCT cds = new COPYDATASTRUCT();
                        cds = (COPYDATASTRUCT)m.GetLParam(cds.GetType());
                        // Field meanings depend on field 0. Example: "1|key|kiho|id|pw|path|data"
                        // is a WM_DataCheck.
                        string[] arrMsg = cds.lpData.Split("|".ToCharArray());

                        if (arrMsg.Length == 0)
                        {
                            arrMsg = new string[Enum.GetNames(typeof(WndProc_Login)).Length];
                            arrMsg[(int)WndProc_Login.yKiho] = "99999999";
                        }

                        //로그인 수행 로직
                        if (!Certification && !string.IsNullOrWhiteSpace(arrMsg[(int)WndProc_Login.userID]) && !string.IsNullOrWhiteSpace(arrMsg[(int)WndProc_Login.password]))
                        {
                            txtID.Text = arrMsg[(int)WndProc_Login.userID];
                            txtPW.Text = arrMsg[(int)WndProc_Login.password];

                            // Any message that carries ID and PW logs in first if not yet
                            // certified. A failed login sets the result, but dispatch below still
                            // runs and may replace it.
                            ReturnFlag rf = Login();

                            if (rf != ReturnFlag.Success)
                                m.Result = (IntPtr)rf;
                        }

                        switch (arrMsg[0])
                        {
                            case CallGubun.WM_Login:               //로그인 요청
                                // When already certified, Success is returned without checking the
                                // new ID and PW.
                                if (Certification)
                                {
                                    m.Result = (IntPtr)ReturnFlag.Success;
                                    break;
                                }

                                txtID.Text = arrMsg[(int)WndProc_Login.userID];
                                txtPW.Text = arrMsg[(int)WndProc_Login.password];
                                m.Result = (IntPtr)Login();
                                break;

                            case CallGubun.WM_DataCheck:               //점검전 부위별 중복 점검 대비
                            case CallGubun.WM_DataCheck_All:               //점검결과를 보내주는 경우
                                // Data checks need a prior login and otherwise return
                                // CERTIFICATION (998).
                                if (!Certification)
                                {
                                    m.Result = (IntPtr)ReturnFlag.CERTIFICATION;
                                    break;
                                }

                                lbMsg.Items.Clear();
                                txtPrediction.Clear();
                                txtPrediction.Text = arrMsg[(int)WndProc_DataCheck.Data];
                                prediction.ResultPath = arrMsg[(int)WndProc_DataCheck.ResultPath];
                                // Gubun "1" checks against the database and "2" against a file.
                                prediction.DataCheckGbn = arrMsg[(int)WndProc_DataCheck.Gubun] == CallGubun.WM_DataCheck ? clsPrediction.DataCheck.Database : clsPrediction.DataCheck.File;

                                // Example: fields 6..8 = "A","B","C" give Data "A", then "|B" and
                                // "|C" are appended, rebuilding "A|B|C".
                                for (int i = 7; i < arrMsg.Length; i++)
                                    txtPrediction.Text += string.Format("|{0}", arrMsg[i]);

                                prediction.PredictionData = txtPrediction.Text;

                                m.Result = (IntPtr)prediction.checkData(clsLoad);
                                break;

                            case CallGubun.WM_MpMsgView_S:
                            case CallGubun.WM_Get_ErrorList:
                            case CallGubun.WM_Get_MACAddress:
                            case CallGubun.WM_Reception_State:
                            case CallGubun.WM_Check_Exception:
                            case CallGubun.WM_Get_ServiceLife:
                            case CallGubun.WM_Get_ExceptionList:
                                // For a MAC request, field 6 is replaced with this engine's
                                // address before the hand-off.
                                if (arrMsg[(int)WndProc_Get_MacAddress.Gubun] == CallGubun.WM_Get_MACAddress)
                                    arrMsg[(int)WndProc_Get_MacAddress.MACAddress] = this.MACAddress;

                                clsMethod cm = new clsMethod(arrMsg);
                                m.Result = (IntPtr)cm.Work(arrMsg, clsLoad);
                                break;

                            case CallGubun.WM_Get_UserAccount:
                                clsLogin cl = new clsLogin();
                                // Passes MemberKey (1), Kiho (2) and ResultPath (5) as laid out in
                                // WndProc_Get_UserAccount.
                                m.Result = (IntPtr)cl.Get_UserAccount(arrMsg[1], arrMsg[2], arrMsg[5], this.sdMacList);
                                break;

                            default:
                                break;
                        }

                        break;

                    default:
                        base.WndProc(ref m);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged. m.Result keeps whatever was set before the throw,
                // and 0 if nothing was set.
                clsLog.Log("SmartCheckEngine.WndProc", string.Format("Message:{0}  StackTrace:{1}  CallGubun:{2}", ex.Message, ex.StackTrace, "7"), true);
            }
        }

        #endregion

        /// <summary>
        /// 마스터 동기화
        /// </summary>
        private bool master_Sycnronization()
        {
            // Starting point for the free-port search. getAvailablePort returns the port actually
            // used.
            Int32 nPortNum = 8081;

            try
            {
                clsLog.Log("master_Sycnronization", "Master Start");

                // The port file is removed before loading and rewritten only after the three
                // loads, so a new one appears only once loading was attempted.
                if (File.Exists(Application.StartupPath + "\\port"))
                    File.Delete(Application.StartupPath + "\\port");

                nPortNum = Torvero.TrFuncs.getAvailablePort(nPortNum);

                IpcServerChannel ipcChannel = null;
                IDictionary props = new Hashtable();
                props["name"] = "ipc";
                // Members of the Everyone group may open this IPC port.
                props["authorizedGroup"] = "Everyone";
                props["portName"] = "localhost:" + nPortNum;

                ipcChannel = new IpcServerChannel(props, null);
                // A second call (the Master sync button) registers the same channel name again.
                // That throws, is caught and logged, and loading still runs.
                ChannelServices.RegisterChannel(ipcChannel, false);

                // Remote callers share one server-created clsLoadBase. It is not the clsLoad
                // object built below.
                RemotingConfiguration.RegisterWellKnownServiceType(
                    typeof(clsLoadBase), _sUrl, WellKnownObjectMode.Singleton);

                clsLog.Log("master_Sycnronization", "Register Server Channel");
            }
            catch (Exception ex)
            {
                clsLog.Log("master_Sycnronization", "채널 등록중 오류발생 : " + ex.Message + ex.StackTrace, true);
            }

            // Forces file mode, so any clsUserSet built after this reads EM_USERSET_RES.RES
            // instead of the table.
            Torvero.TrPublic.loginInfo.blLocal = false;
            Torvero.TrPublic.loginInfo.blFront = true;
            Torvero.TrPublic.loginInfo.iUseGubun = 6;
            
            try
            {
                clsLoad = new clsLoadBase();

                clsLoad.CreateDetailTables();
                clsLoad.CreateSpecialTables();
                clsLoad.ProgressChange += new BizLoadBase.progress_delegate(clsLoad_ProgressChange);
                clsLoad.ykiho = "11301100";


                clsLog.Log("master_Sycnronization", "LoadData");
                // At start-up this runs before Login, so cYkiho holds whatever was set earlier.
                // Each failed load is logged and the next one still runs.
                if (!clsLoad.LoadData(Torvero.TrPublic.loginInfo.cYkiho, false))
                    clsLog.Log("master_Sycnronization", "LoadData() 오류발생", true);

                clsLog.Log("master_Sycnronization", "LoadXSpecial");
                if (!clsLoad.LoadXSpecial())
                    clsLog.Log("master_Sycnronization", "LoadXSpecial() 오류발생", true);

                clsLog.Log("master_Sycnronization", "SmartCheck Service SmartcheckLoadData");
                if (!clsLoad.SmartcheckLoadData())
                    clsLog.Log("master_Sycnronization", "SmartcheckLoadData() 오류발생", true);

                // Written last, so the port number is published only after loading finished or
                // threw.
                StreamWriter sw = new StreamWriter(Application.StartupPath + "\\port", false, Encoding.Default);
                sw.WriteLine(nPortNum.ToString());
                txtPortNum.Text = nPortNum.ToString();
                sw.Close();

                clsLog.Log("master_Sycnronization", "SmartCheck Service Success");
            }
            catch (Exception e)
            {
                clsLog.Log("master_Sycnronization", "LoadBase 작업 중 오류 : " + e.Message + e.StackTrace, true);
            }            

            // Returns true even when channel registration or loading failed.
            return true;
        }
        
        void clsLoad_ProgressChange(int Value, string sText, string sProgressText, int iMax, bool ValueChange, bool TextChange, bool ProgressText, bool MaxChange)
        {
        }

        /// <summary>
        /// 로그인 수행
        /// </summary>
        private ReturnFlag Login()
        {
            // Certification is dropped before the attempt, so a failed re-login leaves the engine
            // uncertified.
            Certification = false;
            txtID.Enabled = !Certification;
            txtPW.Enabled = !Certification;

            clsLogin login = new clsLogin();
            // If login.Login returns false, its flag is returned with the ID and PW fields left as
            // they are.
            if (!login.Login(txtID.Text, txtPW.Text, MACAddress, sdMacList))
                return clsResult.flag;

            if (clsResult.flag == ReturnFlag.Success)
            {
                Certification = true;
                Torvero.TrPublic.loginInfo.iMemberKey = Torvero.TrFuncs.StrToInt(login.Data[(int)LoginReturn.iMemberKey], true);
                // Keeps characters 1 to 8 of the yKiho returned by the login.
                Torvero.TrPublic.loginInfo.cYkiho = Torvero.TrFuncs.MidX(login.Data[(int)LoginReturn.yKiho], 1, 8);
                Torvero.TrPublic.loginInfo.cUserID = txtID.Text;
            }
            else
            {
                // Any non-Success flag clears both fields, so the next attempt needs new
                // credentials.
                txtID.Clear();
                txtPW.Clear();
            }

            txtID.Enabled = !Certification;
            txtPW.Enabled = !Certification;

            return clsResult.flag;
        }

        /// <summary>
        /// 알림창을 보여준다.
        /// </summary>
        private void TooltipMsg(string sTitle, string sMsg, int timeout)
        {
            traySmartCheck.BalloonTipTitle = sTitle;
            traySmartCheck.BalloonTipText = sMsg;
            traySmartCheck.ShowBalloonTip(timeout);
        }

        /// <summary>
        /// Login 파일에서 로그인 정보를 읽어온다.
        /// </summary>
        private void setValue_LoginInfor()
        {
            string sTemp, sTemp1;
            TankSecurity.TankARIA sAria = new TankSecurity.TankARIA("ARIA_KEY_PLACEHOLDER");
            StreamReader sr = new StreamReader(TrPublic.AppPath + "\\Login", Encoding.Default);
            while (sr.Peek() > -1)
            {
                sTemp = sr.ReadLine();
                // Each line is key=value with an encrypted value. Unknown keys are skipped.
                switch (Torvero.TrFuncs.FindX(sTemp, '='))
                {
                    case "@obdata7":
                        TrPublic.loginInfo.cJong = sAria.Decrypt(Torvero.TrFuncs.NextX(sTemp, '='));
                        break;
                    case "@obdata9":
                        TrPublic.loginInfo.cYkiho = sAria.Decrypt(Torvero.TrFuncs.NextX(sTemp, '='));
                        break;
                    case "@obdata21":
                        TrPublic.loginInfo.iMemberKey = Torvero.TrFuncs.StrToInt(sAria.Decrypt(Torvero.TrFuncs.NextX(sTemp, '=')), true);
                        break;
                    case "@obdata22":
                        TrPublic.loginInfo.sHospList = sAria.Decrypt(Torvero.TrFuncs.NextX(sTemp, '='));
                        break;
                    case "@obdata23":
                        TrPublic.loginInfo.sHospApplyStart = sAria.Decrypt(Torvero.TrFuncs.NextX(sTemp, '='));
                        break;
                    case "@obdata24":
                        TrPublic.loginInfo.sHospApplyEnd = sAria.Decrypt(Torvero.TrFuncs.NextX(sTemp, '='));
                        break;
                    case "@obdata17":
                        sTemp1 = sAria.Decrypt(Torvero.TrFuncs.NextX(sTemp, '='));
                        // Needs at least 8 characters. Positions 0 to 6 become booleans ('1' is
                        // true), and position 7 is copied as a one-character string. Shorter
                        // values leave every flag unchanged.
                        if (sTemp1.Length >= 8)
                        {
                            TrPublic.loginInfo.bYangbang = sTemp1[0].Equals('1') ? true : false;
                            TrPublic.loginInfo.bHanbang = sTemp1[1].Equals('1') ? true : false;
                            TrPublic.loginInfo.bSanjae = sTemp1[2].Equals('1') ? true : false;
                            TrPublic.loginInfo.bDRG = sTemp1[3].Equals('1') ? true : false;
                            TrPublic.loginInfo.bNewDRG = sTemp1[4].Equals('1') ? true : false;
                            TrPublic.loginInfo.bYoyang = sTemp1[5].Equals('1') ? true : false;
                            TrPublic.loginInfo.bJabo = sTemp1[6].Equals('1') ? true : false;
                            TrPublic.loginInfo.cUse_San = "" + sTemp1[7];
                        }
                        break;
                    default:
                        break;
                }
            }
            sr.Close();
        }       

        #region UserControl Events

        void SmartCheckEngine_Load(object sender, EventArgs e)
        {
            // The show-log toggle must be a bool before the first btnView click unboxes it.
            btnView.Tag = false;

            // Without MAC information nothing else is set up: no channel, no prediction object and
            // no EngineExcute file.
            if (!Get_MacAddress()) return;

            try
            {
                #region Path 설정
                Microsoft.Win32.RegistryKey regKey =
                   Microsoft.Win32.Registry.CurrentUser.CreateSubKey("TelreLix_Registry_Admin");
                // The registry key is created if absent. Missing values fall back to the start-up
                // folder.
                Torvero.TrPublic.PredictionPath = regKey.GetValue("PredictionData", Application.StartupPath).ToString();
                Torvero.TrPublic.TransPath = regKey.GetValue("TransData", Application.StartupPath).ToString();
                regKey.Close();

                // A missing folder is only logged and shown. Loading continues.
                if (!Directory.Exists(Torvero.TrPublic.PredictionPath))
                {
                    clsLog.Log("frmMain_Load", "설정한 점검 데이터 경로가 존재하지 않습니다. 샘플테크로 연락주세요.", true);
                    TooltipMsg("SmartCheck Engine", "설정한 점검 데이터 경로가 존재하지 않습니다. 샘플테크로 연락주세요.", _ToolTipShowTime);
                }

                if (!Directory.Exists(Torvero.TrPublic.TransPath))
                {
                    clsLog.Log("frmMain_Load", "설정한 점검 송수신 경로가 존재하지 않습니다. 샘플테크로 연락주세요.", true);
                    TooltipMsg("SmartCheck Engine", "설정한 점검 송수신 경로가 존재하지 않습니다. 샘플테크로 연락주세요.", _ToolTipShowTime);
                }
                #endregion

                #region 마스터 서버 구동

                clsLog.Log("SmartCheckEngine_Load", "SmartCheck Service Port Binding");

                if (!master_Sycnronization())
                {
                    TooltipMsg("SmartCheck Engine", "Engine 구동에 문제가 있습니다. 02-0000-0000로 연락주세요.", _ToolTipShowTime);
                }
                else
                {
                    prediction = new clsPrediction();
                    // prediction exists only from here, so later button handlers depend on this
                    // branch having run.
                    prediction.objectInstance(clsLoad);               

                    #region 서버 진단 Test

                    lbMsg.Items.Clear();
                    // Runs an admin self-test, then resets the flag so later requests run as
                    // normal checks.
                    prediction.IsAdminChk = true;
                    ReturnFlag rf = prediction.checkData(clsLoad);
                    prediction.IsAdminChk = false;

                    if (rf == ReturnFlag.Success)
                    {
                        // Auto-login uses the ID and PW from tmplog or the arguments, and only
                        // after a successful self-test.
                        if (!string.IsNullOrWhiteSpace(txtID.Text) && !string.IsNullOrWhiteSpace(txtPW.Text))
                            Login();

                        clsLog.Log("SmartCheckEngine_Load", "SmartCheck Engine Load Success");
                        TooltipMsg("SmartCheck Engine", "SmartCheck Engine이 정상적으로 구동 되었습니다.", _ToolTipShowTime);
                    }
                    else
                    {
                        clsLog.Log("SmartCheckEngine_Load", "SmartCheck Engine test Prediction Fail : " + rf.ToString(), true);
                        TooltipMsg("SmartCheck Engine", "Engine 구동에 문제가 있습니다. 02-0000-0000로 연락주세요.", _ToolTipShowTime);
                    }
                    #endregion
                }
                #endregion
            }
            catch (Exception ce)
            {
                clsLog.Log("SmartCheckEngine_Load", string.Format("Message:{0}  StackTrace:{1}", ce.Message, ce.StackTrace), true);
                TooltipMsg("SmartCheck Engine", "Engine 구동에 문제가 있습니다. 02-0000-0000로 연락주세요.", _ToolTipShowTime);
            }

            //프로그램 실행시 Engine을 Quiet모드에서 구동으로 변경
            FileStream fs = File.Create(Application.StartupPath + "\\EngineExcute");
            fs.Close();
        }

        void Button_Click(object sender, EventArgs e)
        {
            switch (((Button)sender).Name)
            {
                case "btnClose":
                    // Only hides the form. It keeps receiving messages.
                    Opacity = 0;
                    WindowState = FormWindowState.Minimized;
                    ShowInTaskbar = false;
                    break;

                case "btnBaseLoad":
                    // Re-sync builds a new clsLoad, so prediction must be rebound to it.
                    master_Sycnronization();
                    prediction.objectInstance(clsLoad);
                    lbMsg.Items.Add("마스터 동기화 완료 : " + DateTime.Now.ToString("yyyy:MM:dd:hh:mm:ss"));
                    break;

                case "btnPrediction":
                    lbMsg.Items.Clear();
                    prediction.IsAdminChk = true;
                    prediction.checkData(clsLoad);
                    prediction.IsAdminChk = false;
                    break;

                case "btnView":
                    lbMsg.Items.Clear();
                    // Flips the bool stored in Tag and drives the button text and log display from
                    // it.
                    btnView.Tag = !(bool)btnView.Tag;
                    btnView.Text = (bool)btnView.Tag ? "진행사항 숨기기" : "진행사항 보기";
                    prediction.IsShowLog = (bool)btnView.Tag;

                    // The toggle alternates, so at most one handler is attached. Removal with a
                    // new delegate works because delegates compare by target and method.
                    if (prediction.IsShowLog)
                        prediction.Log += new PredictionLog(prediction_Log);
                    else
                        prediction.Log -= new PredictionLog(prediction_Log);
                    break;
            }
        }

        void prediction_Log(string sMsg)
        {
            lbMsg.Items.Add(sMsg);
        }

        void cmsShow_Click(object sender, EventArgs e)
        {
            // Opacity is a fraction. Form clamps 100 to 1, fully opaque.
            Opacity = 100;
            WindowState = FormWindowState.Normal;
            ShowInTaskbar = true;
            Activate();
        }

        void cmsClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// SmartCheck Engine 재실행
        /// </summary>
        private void cmsReStart_Click(object sender, EventArgs e)
        {
            // Starts the updater with its Update arguments, then closes this form.
            Process.Start(Path.Combine(Application.StartupPath, "SmartUpdate.exe"), string.Format("{0} {1} {2}", @"@@args=Update", @"@@destination=SmartCheckEngine.exe", @"@@result=True"));
            Close();
        }

        #endregion
    }
}
