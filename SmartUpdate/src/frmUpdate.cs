/*
 * Runs a client update: it stops a fixed set of related processes, prepares working folders under
 * the startup directory, downloads the server Version.ini and compares each listed file with the
 * installed file or the local Version.ini, downloads the needed ZIP archives, extracts them to
 * folders chosen by each entry's type field, and finally makes the server Version.ini the local
 * one. UpdateClient drives the whole sequence, calling openReadFile for each download and
 * UnZipFile for each extraction. Both helpers share the startup path and the base URL read from
 * settings. The list box and progress bar are refreshed explicitly after each change because the
 * work runs inside one synchronous call. Wait_Engine and progress_change reuse the bar as a
 * looping indicator.
 */
namespace SmartCheck
{





    public class frmUpdate : System.Windows.Forms.Form
    {


        public frmUpdate(bool isVisible)
            : base()
        {
            InitializeComponent();
            // Visible is set only after InitializeComponent has built the controls, so a false
            // argument hides the fully built form.
            this.Visible = isVisible;
        }
        public frmUpdate()
            : base()
        {
            InitializeComponent();
        }
        public frmUpdate(string[] strTemp)
        {
            InitializeComponent();
        }

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }



        #region Windows Form Designer generated code

        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar pgBar;
        private System.Windows.Forms.ListBox lbUpdateList;
        private System.Windows.Forms.Label lbInfor;

        private System.ComponentModel.Container components = null;
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUpdate));
            this.lbInfor = new System.Windows.Forms.Label();
            this.lbUpdateList = new System.Windows.Forms.ListBox();
            this.pgBar = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.SuspendLayout();
            // 
            // lbInfor
            // 
            this.lbInfor.BackColor = System.Drawing.Color.Transparent;
            this.lbInfor.Location = new System.Drawing.Point(8, 112);
            this.lbInfor.Name = "lbInfor";
            this.lbInfor.Size = new System.Drawing.Size(346, 25);
            this.lbInfor.TabIndex = 9;
            this.lbInfor.Text = "업데이트 목록을 받는 중입니다.";
            this.lbInfor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbUpdateList
            // 
            this.lbUpdateList.BackColor = System.Drawing.Color.LightCyan;
            this.lbUpdateList.ItemHeight = 12;
            this.lbUpdateList.Location = new System.Drawing.Point(42, 96);
            this.lbUpdateList.Name = "lbUpdateList";
            this.lbUpdateList.Size = new System.Drawing.Size(404, 208);
            this.lbUpdateList.TabIndex = 11;
            // 
            // pgBar
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.pgBar.Appearance = appearance2;
            this.pgBar.Location = new System.Drawing.Point(64, 328);
            this.pgBar.Name = "pgBar";
            this.pgBar.Size = new System.Drawing.Size(376, 23);
            this.pgBar.TabIndex = 12;
            this.pgBar.Text = "[Formatted]";
            // 
            // frmUpdate
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(485, 381);
            this.Controls.Add(this.pgBar);
            this.Controls.Add(this.lbUpdateList);
            this.Controls.Add(this.lbInfor);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmUpdate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmUpdate";
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Shared by every openReadFile call; it is replaced with a new instance after each
        /// successful OpenRead.
        /// </summary>
        private System.Net.WebClient webCli = new System.Net.WebClient();

        private const string _serviceName = "SmartCheck Service";
        /// <summary>
        /// Read once when the type is initialised, so changes to the setting during a run are not
        /// seen here.
        /// </summary>
        private static readonly string strUrl = Properties.Settings.Default.UpdateUrl;

        /// <summary>
        /// One parsed Version.ini line: filename is the key, version is compared against the
        /// installed file or the local list, gubun picks the download and extract folders, and path
        /// is the local ZIP location filled in just before the entry is queued.
        /// </summary>
        private struct DownList
        {
            public string path;
            public string filename;
            public string gubun;
            public string version;
        }

        private System.Collections.ArrayList sParameter = new System.Collections.ArrayList();
        /// <summary>
        /// Write-only: each assignment appends to sParameter instead of replacing an earlier value.
        /// </summary>
        public string Parameter
        {
            set
            {
                sParameter.Add(value);
            }
        }

        /// <summary>
        /// Downloads strUrl/strFileName into strDownDir, overwriting any existing file. Returns
        /// false only when the request cannot be opened, and in that case no local file is created.
        /// A WebException during the copy is shown to the user and the method still returns true,
        /// leaving a partial file.
        /// </summary>
        private bool openReadFile(string strFileName, string strDownDir)
        {
            System.IO.Stream sstrm;

            try
            {
                sstrm = webCli.OpenRead(strUrl + "/" + strFileName);
            }
            catch
            {
                return false;
            }
            webCli = new System.Net.WebClient();

            System.IO.FileStream writeStream = System.IO.File.Create(strDownDir + @"\" + strFileName);

            // The stream is copied in 1024-byte chunks until Read returns 0, which marks the end
            // of the response.
            int Length = 1024;
            byte[] buffer = new byte[1024];

            try
            {
                while (true)
                {
                    Length = sstrm.Read(buffer, 0, buffer.Length);
                    if (Length <= 0) break;

                    writeStream.Write(buffer, 0, Length);
                }
            }
            catch (System.Net.WebException wex)
            {
                writeStream.Close();
                System.Windows.Forms.MessageBox.Show(wex.Message);
            }

            sstrm.Close();
            writeStream.Close();
            return true;
        }

        /// <summary>
        /// Returns true only when every queued archive was extracted and the local Version.ini was
        /// replaced; most failures show a message box and return false.
        /// </summary>
        public bool UpdateClient()
        {
            ////////////////////////////////////////////////즉시 종료하기

            bool bErr = false;

            // The running processes are ended first so that their files are not in use when the
            // archives overwrite them in the startup folder.
            System.Diagnostics.Process[] pro = System.Diagnostics.Process.GetProcessesByName("SC_Client");

            foreach (System.Diagnostics.Process pc in pro)
            {

                pc.Kill();

            }

            //////SmartUpdate.exe foramt 한번도 업뎃되지 않은 구버젼 고려.

            System.Diagnostics.Process[] smupPro = System.Diagnostics.Process.GetProcessesByName("SmartUpdate");


            foreach (System.Diagnostics.Process pc in smupPro)
            {
                // The own process name is in this list, so the current process id is excluded to
                // keep the running updater alive.
                if (pc.Id != System.Diagnostics.Process.GetCurrentProcess().Id) pc.Kill();
            }

            System.Diagnostics.Process[] scaPro = System.Diagnostics.Process.GetProcessesByName("SCAlert");

            foreach (System.Diagnostics.Process pc in scaPro)
            {

                pc.Kill();

            }

            System.Diagnostics.Process[] autoPro = System.Diagnostics.Process.GetProcessesByName("AutoSmartCheck");

            foreach (System.Diagnostics.Process pc in autoPro)
            {

                pc.Kill();

            }

            System.Diagnostics.Process[] serEngine = System.Diagnostics.Process.GetProcessesByName("SmartCheckEngine");

            foreach (System.Diagnostics.Process pc in serEngine)
            {
                pc.Kill();
            }




            // All working folders and Version.ini files below are resolved against the folder that
            // holds the running executable.
            string strCurrentPath = System.Windows.Forms.Application.StartupPath;

            try
            {
                System.Collections.Generic.List<string> listString = new System.Collections.Generic.List<string>();
                listString.Add(@"\Download");
                listString.Add(@"\UpgradeDb");
                listString.Add(@"\UpgradeMaster");

                // Each working folder is created if missing, or otherwise emptied file by file, so
                // no leftovers from an earlier run are reused. A delete that throws lands in the
                // catch below and ends the update with false.
                foreach (string strDir in listString)
                {
                    if (!System.IO.Directory.Exists(strCurrentPath + strDir))
                    {
                        System.IO.Directory.CreateDirectory(strCurrentPath + strDir);
                    }
                    else
                    {
                        string[] file = System.IO.Directory.GetFiles(strCurrentPath + strDir);

                        foreach (string strOldFile in file)
                        {
                            System.IO.File.Delete(strOldFile);
                        }
                    }
                }

                listString.Clear();

                System.IO.Directory.CreateDirectory(strCurrentPath + @"\Resource Data");

                // The Download folder was just emptied or created, so the server list is normally
                // fetched on every run.
                if (!System.IO.File.Exists(strCurrentPath + @"\Download\Version.ini"))
                    if (!openReadFile("Version.ini", strCurrentPath + @"\Download"))
                    {
                        System.Windows.Forms.MessageBox.Show("다운로드 중 이상발생...Version.ini", "확인");
                        this.Close();
                        return false;
                    }
                // With no local list yet, a one-line file in the same comma format is written so
                // the parse below always finds four fields per line.
                if (!System.IO.File.Exists(strCurrentPath + "\\Version.ini"))
                {
                    System.IO.StreamWriter stream
                        = new System.IO.StreamWriter(strCurrentPath + "\\Version.ini", false, System.Text.Encoding.Default);
                    stream.WriteLine("1,abcdefghijklmnopqrstu.dll,r,0.0.0.0");
                    stream.Close();
                }
            }
            catch
            {
                return false;
            }

            string[] arrOldZip = System.IO.Directory.GetFiles(strCurrentPath + @"\Download", "*.ZIP");

            // Old archives are deleted one by one, and a file that cannot be deleted is skipped
            // instead of stopping the update.
            foreach (string zip in arrOldZip)
            {
                try
                {
                    System.IO.File.Delete(zip);
                }
                catch { ;}
            }

            lbInfor.Text = "  업데이트 내역을 확인중에 있습니다. ";
            lbInfor.Refresh();

            System.Collections.Hashtable hashServer = new System.Collections.Hashtable();
            System.Collections.Hashtable hashLocal = new System.Collections.Hashtable();
            System.Collections.Hashtable hashDown = new System.Collections.Hashtable();
            string strLine;
            string[] strLineSplit;

            // Each line must hold at least four comma-separated fields: field 0 is ignored, fields
            // 1 to 3 are filename, type and version. A shorter line throws on the index, and a
            // repeated filename throws on Hashtable.Add.
            System.IO.StreamReader Sr = new System.IO.StreamReader(strCurrentPath + @"\Download\Version.ini", System.Text.Encoding.Default);


            while (Sr.Peek() != -1)
            {

                strLine = Sr.ReadLine();
                strLineSplit = strLine.Split(",".ToCharArray());
                DownList dList;
                dList.path = string.Empty;
                dList.filename = strLineSplit[1];
                dList.gubun = strLineSplit[2];
                dList.version = strLineSplit[3];
                hashServer.Add(dList.filename, dList);
            }
            Sr.Close();


            Sr = new System.IO.StreamReader(strCurrentPath + @"\Version.ini", System.Text.Encoding.Default);

            while (Sr.Peek() != -1)
            {

                strLine = Sr.ReadLine();
                strLineSplit = strLine.Split(",".ToCharArray());
                DownList dList;
                dList.path = string.Empty;
                dList.filename = strLineSplit[1];
                dList.gubun = strLineSplit[2];
                dList.version = strLineSplit[3];
                hashLocal.Add(dList.filename, dList);
            }
            Sr.Close();

            // The bar counts server entries, so with 12 lines the Maximum is 12 and it reaches 12
            // after the last entry, skipped ones included.
            this.pgBar.Maximum = hashServer.Count;
            this.pgBar.Value = 0;
            foreach (string strFile in hashServer.Keys)
            {
                ++this.pgBar.Value;
                this.pgBar.Refresh();

                DownList dList;


                dList = (DownList)hashServer[strFile];
                this.lbUpdateList.Items.Add(strFile);

                this.lbUpdateList.Refresh();
                this.lbUpdateList.SelectedIndex = this.lbUpdateList.Items.Count - 1;

                // These four files are listed and counted but never downloaded or compared; the
                // name match ignores case.
                if (string.Compare(strFile, "SMARTCHECK.EXE", true) == 0) continue;
                if (string.Compare(strFile, "TANKDTSLOAD.DLL", true) == 0) continue;
                if (string.Compare(strFile, "ICSHARPCODE.SHARPZIPLIB.DLL", true) == 0) continue;
                if (string.Compare(strFile, "Tank.SQLite.SQLiteClient.DLL", true) == 0) continue;

                // For type R or N, either case, the check uses the installed file: it is queued
                // when missing or when its FileVersion string differs from the listed version. The
                // local Version.ini is not consulted for these entries.
                if (dList.gubun.ToUpper() == "R" || dList.gubun.ToUpper() == "N")
                {

                    // DownList is a struct, so path must be set before Add stores its copy; a
                    // later change to dList would not reach the queued entry.
                    dList.path = strCurrentPath + @"\Download\" + System.IO.Path.GetFileNameWithoutExtension(strFile) + ".ZIP";

                    if (!System.IO.File.Exists(strCurrentPath + "\\" + strFile))
                    {
                        hashDown.Add(strFile, dList);

                        openReadFile(System.IO.Path.GetFileNameWithoutExtension(strFile) + ".ZIP", strCurrentPath + @"\Download");
                    }

                    else if (System.IO.File.Exists(strCurrentPath + "\\" + strFile))
                    {
                        System.Diagnostics.FileVersionInfo fileinfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(strCurrentPath + "\\" + strFile);
                        if (fileinfo.FileVersion.CompareTo(dList.version) != 0)
                        {
                            hashDown.Add(strFile, dList);

                            openReadFile(System.IO.Path.GetFileNameWithoutExtension(strFile) + ".ZIP", strCurrentPath + @"\Download");

                        }
                    }
                }

                else if (hashLocal.ContainsKey(strFile))
                {
                    DownList dListLocal = (DownList)hashLocal[strFile];
                    if (dList.version != dListLocal.version)
                    {
                        if (dList.gubun == "a")
                        {
                            dList.path = strCurrentPath + @"\UpgradeMaster\" + System.IO.Path.GetFileNameWithoutExtension(strFile) + ".ZIP";
                            openReadFile(System.IO.Path.GetFileNameWithoutExtension(strFile) + ".ZIP", strCurrentPath + @"\UpgradeMaster");

                            hashDown.Add(strFile, dList);
                        }
                        else
                        {
                            if (System.IO.File.Exists(strCurrentPath + @"\Download\" + strFile))
                                System.IO.File.Delete(strCurrentPath + @"\Download\" + strFile);

                            dList.path = strCurrentPath + @"\Download\" + System.IO.Path.GetFileNameWithoutExtension(strFile) + ".ZIP";
                            openReadFile(System.IO.Path.GetFileNameWithoutExtension(strFile) + ".ZIP", strCurrentPath + @"\Download");
                            hashDown.Add(strFile, dList);
                        }
                    }
                }

                else
                {
                    // Entries missing from the local list are always queued. Type "a" goes to
                    // UpgradeMaster, "s" goes to UpgradeDb, and any other type goes to Download.
                    // The type match here is case-sensitive.
                    if (dList.gubun == "a")
                    {
                        dList.path = strCurrentPath + @"\UpgradeMaster\" + System.IO.Path.GetFileNameWithoutExtension(strFile) + ".ZIP";
                        openReadFile(System.IO.Path.GetFileNameWithoutExtension(strFile) + ".ZIP", strCurrentPath + @"\UpgradeMaster");

                        hashDown.Add(strFile, dList);
                    }
                    else if (dList.gubun == "s")
                    {

                        if (System.IO.File.Exists(strCurrentPath + @"\UpgradeDb\" + strFile))
                            System.IO.File.Delete(strCurrentPath + @"\UpgradeDb\" + strFile);

                        dList.path = strCurrentPath + @"\UpgradeDb\" + System.IO.Path.GetFileNameWithoutExtension(strFile) + ".ZIP";
                        openReadFile(System.IO.Path.GetFileNameWithoutExtension(strFile) + ".ZIP", strCurrentPath + @"\UpgradeDb");

                        hashDown.Add(strFile, dList);
                    }
                    else
                    {
                        if (System.IO.File.Exists(strCurrentPath + @"\Download\" + strFile))
                            System.IO.File.Delete(strCurrentPath + @"\Download\" + strFile);

                        dList.path = strCurrentPath + @"\Download\" + System.IO.Path.GetFileNameWithoutExtension(strFile) + ".ZIP";
                        openReadFile(System.IO.Path.GetFileNameWithoutExtension(strFile) + ".ZIP", strCurrentPath + @"\Download");
                        hashDown.Add(strFile, dList);
                    }
                }
            }


            // From here on the list box shows only the queued files, and the bar counts them.
            string[] ArryTemp = System.IO.Directory.GetFiles(strCurrentPath + @"\Download", "*.ZIP");

            this.lbUpdateList.Items.Clear();

            this.pgBar.Maximum = hashDown.Count;
            this.pgBar.Value = 0;

            foreach (DownList dList in hashDown.Values)
            {
                ++this.pgBar.Value;

                this.lbUpdateList.Items.Add(dList.filename);
                this.lbUpdateList.Refresh();
                this.lbUpdateList.SelectedIndex = this.lbUpdateList.Items.Count - 1;


                try
                {
                    lbInfor.Text = "  " + dList.filename + " 항목을 다운로드 중입니다. ";

                    lbInfor.Refresh();
                    // The extract target depends on type: "r" and "n" go to the startup folder,
                    // "a" to Resource Data, a type starting with 's' to UpgradeDb, and anything
                    // else to the startup folder. Upper-case R and N fall through to that last
                    // branch, which uses the same target.
                    if (dList.gubun == "r" || dList.gubun == "n")
                    {
                        if (!UnZipFile(dList.path, "ZIP_PASSWORD", strCurrentPath))
                        {

                            System.Windows.Forms.MessageBox.Show(dList.filename + " 파일 UnZip 실패");

                        }
                    }
                    else if (dList.gubun == "a")
                    {
                        if (!UnZipFile(dList.path, "ZIP_PASSWORD", strCurrentPath + @"\Resource Data\"))
                        {

                            System.Windows.Forms.MessageBox.Show(dList.filename + " 파일 UnZip 실패");
                        }
                    }
                    else if (dList.gubun[0] == 's')
                    {
                        if (!UnZipFile(dList.path, "ZIP_PASSWORD", strCurrentPath + @"\UpgradeDb\"))
                        {

                            System.Windows.Forms.MessageBox.Show(dList.filename + " 파일 UnZip 실패");
                        }
                    }
                    else
                    {
                        // A false return only shows a message. The archive is still deleted, and
                        // the loop continues.
                        if (!UnZipFile(dList.path, "ZIP_PASSWORD", strCurrentPath))
                        {
                            System.Windows.Forms.MessageBox.Show(dList.filename + " 파일 UnZip 실패");
                        }
                    }

                    // If a download failed, the ZIP is absent. Opening it in UnZipFile then
                    // throws, and the catch below stops the update with false before the local
                    // list is replaced.
                    System.IO.File.Delete(dList.path);
                }
                catch (System.Exception ex)
                {
                    bErr = true;
                    System.Windows.Forms.MessageBox.Show(ex.Message);

                    return false;
                }
            }
            ///////최신버전

            try
            {
                if (!bErr)
                {
                    if (System.IO.File.Exists(strCurrentPath + @"\Version.ini"))
                        System.IO.File.Delete(strCurrentPath + @"\Version.ini");
                    // The server list becomes the local list, so the next run compares against the
                    // versions just installed.
                    System.IO.File.Copy(strCurrentPath + @"\Download\Version.ini", strCurrentPath + @"\Version.ini");
                }


                //업데이트 완료 후 다운로드 폴더
                string[] file = System.IO.Directory.GetFiles(strCurrentPath + @"\Download\");

                // The Download folder must be empty before Directory.Delete, which does not remove
                // a folder that still has files in it.
                foreach (string strTemp in file)
                {
                    System.IO.File.Delete(strTemp);
                }
                System.IO.Directory.Delete(strCurrentPath + @"\Download");
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Version.ini");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Extracts every entry of the password-protected archive into aDestFolder, writing files
        /// flat at the path each entry name gives. Always returns true when it finishes; open, read
        /// and write failures come back as exceptions.
        /// </summary>
        public bool UnZipFile(string strZipName, string strPassword, string aDestFolder)
        {

            ICSharpCode.SharpZipLib.Zip.ZipInputStream s = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(System.IO.File.OpenRead(strZipName));
            s.Password = strPassword;

            ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry;
            while ((theEntry = s.GetNextEntry()) != null)
            {
                if (strZipName != string.Empty)
                {
                    string strTarget = System.IO.Path.GetFullPath(aDestFolder + @"\" + theEntry.Name);
                    // An entry whose resolved path is not below the destination folder is skipped.
                    // For example, "..\x.dll" resolves to the parent folder and is not written.
                    if (!strTarget.StartsWith(System.IO.Path.GetFullPath(aDestFolder).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar, System.StringComparison.OrdinalIgnoreCase)) continue;
                    System.IO.FileStream st = System.IO.File.Create(strTarget);
                    // An entry of size 0 still leaves an empty file at the target path.
                    if (theEntry.Size == 0)
                    {
                        st.Close();
                        continue;
                    }
                    int size = 1024;
                    byte[] data = new byte[1024];

                    while (true)
                    {
                        // The ZipInputStream returns only the current entry's data, so reading
                        // until 0 copies exactly one entry.
                        size = s.Read(data, 0, data.Length);

                        if (size <= 0) break;
                        st.Write(data, 0, size);
                    }
                    st.Close();
                }

            }
            s.Close();

            return true;

        }

        /// <summary>
        /// Resets the bar to a 0 to 100 range with a waiting message, ready for repeated
        /// progress_change calls.
        /// </summary>
        public void Wait_Engine()
        {
            this.pgBar.Value = 0;
            this.pgBar.Maximum = 100;
            this.pgBar.Text = "SmartCheck Engine 구동 대기중...";
        }

        public void progress_change()
        {
            // The value wraps before it is incremented, so it cycles from 1 to Maximum: with
            // Maximum 100, a value of 100 becomes 0 and then 1.
            if (this.pgBar.Value == this.pgBar.Maximum)
            {
                this.pgBar.Value = 0;
            }
            this.pgBar.Value += 1;
            this.pgBar.Update();
        }
    }
}
