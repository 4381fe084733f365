using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SendMessage
{
    /// <summary>
    /// SmartCheckEngine 호출 예제 : 엔진 폼을 같은 프로세스에서 띄우고, 명령줄의 메시지
    /// (구분|MemberKey|요양기호|ID|PW|...) 를 WM_COPYDATA 로 폼의 WndProc 에 넘겨 ReturnFlag 를 출력한다.
    /// 사용법 : SendMessage.exe "3|100|11301100|||1|04010100|C:\Result\MSG.TXT"
    /// </summary>
    public class Program
    {
        const int WM_COPYDATA = 0x004a;

        [StructLayout(LayoutKind.Sequential)]
        struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("SendMessage.exe \"구분|MemberKey|요양기호|ID|PW|...\"");
                return 1;
            }

            Form engine = StartEngine();
            foreach (string sLine in args)
                Console.WriteLine("{0} => {1}", sLine, Send(engine, sLine));
            engine.Close();
            engine.Dispose();
            return 0;
        }

        /// <summary>
        /// 엔진 폼 생성 후 Show (Load : 마스터 로드, 자가진단)
        /// </summary>
        public static Form StartEngine()
        {
            Torvero.TrPublic.AppPath = Application.StartupPath;
            // 엔진이 띄우는 메시지 박스(DB 연결 오류 등)는 사용자가 확인을 누르듯 닫고 내용을 출력한다.
            Timer tmOk = new Timer();
            tmOk.Interval = 200;
            tmOk.Tick += delegate
            {
                foreach (Form frm in Application.OpenForms)
                    if (frm.GetType().Name == "MessageBoxForm")
                    {
                        FieldInfo fiText = frm.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        Console.WriteLine("[MessageBox] {0} : {1}", frm.Text, fiText == null ? "" : fiText.GetValue(frm));
                        frm.Close();
                        break;
                    }
            };
            tmOk.Start();

            Type tEngine = Assembly.Load("SmartCheckEngine").GetType("GarviVik.SmartCheckEngine");
            Form engine = (Form)Activator.CreateInstance(tEngine, true);
            engine.Show();
            Application.DoEvents();
            return engine;
        }

        /// <summary>
        /// Windows 가 하듯이 COPYDATASTRUCT(ANSI) 를 LParam 에 담아 WndProc 로 넘기고 ReturnFlag 를 돌려준다.
        /// </summary>
        public static string Send(Form engine, string sLine)
        {
            COPYDATASTRUCT cds = new COPYDATASTRUCT();
            cds.lpData = Marshal.StringToHGlobalAnsi(sLine);
            cds.cbData = System.Text.Encoding.Default.GetByteCount(sLine) + 1;
            IntPtr pCds = Marshal.AllocHGlobal(Marshal.SizeOf(cds));
            try
            {
                Marshal.StructureToPtr(cds, pCds, false);
                object[] arg = { Message.Create(engine.Handle, WM_COPYDATA, IntPtr.Zero, pCds) };
                typeof(Form).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(engine, arg);
                int nResult = (int)((Message)arg[0]).Result;
                Type tFlag = engine.GetType().Assembly.GetType("GarviVik.ReturnFlag");
                return string.Format("{0} ({1})", nResult, Enum.ToObject(tFlag, nResult));
            }
            finally
            {
                Marshal.FreeHGlobal(cds.lpData);
                Marshal.FreeHGlobal(pCds);
            }
        }
    }
}
