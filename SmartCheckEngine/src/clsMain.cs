/*
 * Starts the engine as a single instance: it exits if another process of the same name is running,
 * waits for a network connection, then pings the server named in the app settings. The ping result
 * and a Login file in the startup folder decide whether to stop, go on offline or delete that
 * file. With no arguments, or a Login request from PCheck.dll, it launches SmartUpdate.exe; other
 * arguments open the SmartCheckEngine form. Exceptions are logged and Main returns.
 */
using System;
using System.Windows.Forms;
using Torvero;

namespace GarviVik
{
    class clsMain
    {
        private const String _serviceName = "SmartCheck Service";
        private const String _smartcheckServer = "203.0.113.10";
        private const int _timeOut = 300 ;       // Fail 시까지 Retry Sec
        /// <summary>
        /// Passed straight to Thread.Sleep, so each wait between network checks is 1800
        /// milliseconds.
        /// </summary>
        private const int _interval = 1800;      // Sleep
                
        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main(String[] args)
        {
            try
            {
                // Stays true unless the server ping loop times out, and is then handed to the
                // form.
                bool _errorYn = true;
                TrPublic.AppPath = Application.StartupPath;
                clsLog.LogDelete(60);
                clsLog.Log ("SmartCheckEngine.Main","SmartCheck Engine Start" ) ;
 
                const String _appName = "SmartCheckEngine"; 
                System.Diagnostics.Process[] _processList; 
                _processList = System.Diagnostics.Process.GetProcessesByName(_appName); //확인할 프로세스명 혹은 실행파일명

                // GetProcessesByName includes the current process, so a count above one means
                // another instance is already running.
                if (_processList.Length > 1) 
                {
                    clsLog.Log(_appName + ".Main", "SmartCheck Engine cnt : " + _processList.Length);
                    return; //프로세스를 찾은 경우 실행하지 않도록. 
                }
                else 
                {
                    clsLog.Log(_appName + ".Main", "Internet Check Start");
                    TrTestDuration.Start();
                    // If the network stays down past the time limit, the user sees a message and
                    // the program ends before the server check.
                    while (!TrFuncs.IsNetworkConnected(0))
                    {
                        System.Threading.Thread.Sleep(_interval);
                        if (TrTestDuration.GetDur() > _timeOut)
                        {
                            clsLog.Log(_appName + ".Main", "Internet Check Fail" , true);
                            TrFuncs.btnOk("인터넷 연결을 확인하세요.", _serviceName);
                            return;
                        }
                    }

                     TrTestDuration.Start();
                    // A timeout here only clears the flag; whether the program stops is decided by
                    // the Login file check below.
                    while (!TrFuncs.Ping(System.Configuration.ConfigurationManager.AppSettings["SmartCheckServer"]))
                    {
                         System.Threading.Thread.Sleep(600);
                         if (TrTestDuration.GetDur() > _timeOut){                             
                              _errorYn = false;
                              break;
                         }
                    }

                    if (_errorYn == false)
                    {
                        // A saved Login file lets the engine continue with an unreachable server;
                        // without it the program stops here.
                        if (System.IO.File.Exists(Application.StartupPath + @"\Login"))
                        {
                            clsLog.Log(_appName + ".Main", "Internet Check Fail(Exists Login Information)", true);
                        }
                        else
                        {
                            clsLog.Log(Application.StartupPath+ _appName + ".Main", "Internet Check Fail(Not Exists Login Information)", true);
                            return;
                        }
                    }
                    else
                    {
                        // Once the server answers, any saved Login file is removed.
                        if (System.IO.File.Exists(Application.StartupPath + @"\Login")) System.IO.File.Delete(Application.StartupPath + @"\Login");
                    }

                    // Update If exists
                    clsLog.Log(_appName + ".Main", "Parameter Length : " + args.Length);
                    // Both launch branches start SmartUpdate.exe with the same arguments, and Main
                    // then returns without opening the form.
                    if (args.Length == 0)
                    {
                        clsLog.Log(_appName + ".Main", "Call SmartUpdate.exe ");
                        System.Diagnostics.Process.Start(System.IO.Path.Combine(Application.StartupPath, "SmartUpdate.exe"), String.Format("{0} {1} {2}","@@args=Update","@@destination=SmartCheckEngine.exe","@@result=True" ));
                    }
                    else if (args[0] == "@@args=Login"  && args[3] == "@@Source=PCheck.dll")
                    {
                        // This branch also reads args[3], so a Login call with fewer than four
                        // arguments throws and is logged by the catch; otherwise args[1] and
                        // args[2] pass through MidX and overwrite tmplog.
                        System.IO.StreamWriter _stw = new System.IO.StreamWriter(Application.StartupPath + @"\tmplog", false, System.Text.Encoding.Default);
                        _stw.WriteLine(TrFuncs.MidX(args[1], 6) );
                        _stw.WriteLine(TrFuncs.MidX(args[2], 6)) ;
                        _stw.Close();
                        clsLog.Log(_appName + ".Main", "Call SmartUpdate.exe From PCheck.dll");
                        System.Diagnostics.Process.Start(System.IO.Path.Combine(Application.StartupPath, "SmartUpdate.exe"), String.Format("{0} {1} {2}","@@args=Update","@@destination=SmartCheckEngine.exe","@@result=True" ));
                    }
                    else
                        // 프로그램 실행
                        Application.Run(new SmartCheckEngine(_errorYn,args));
                }//else
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so the process ends normally after logging.
                Torvero.clsLog.Log("SmartCheckEngine.Main", ex.Message + ex.StackTrace, true);
            }
        }//main
    }
}
