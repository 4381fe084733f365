/*
 * Decides at startup whether to update the program before launching the client. With no arguments
 * it shows a login dialog and acts on the returned status code: for some codes it runs the update,
 * starts the engine and waits for a marker file before starting SC_Client.EXE; for others it
 * rebuilds the login string from decrypted registry values and may start the client in local mode.
 * Started with "@@args=Update" first, it updates silently and relaunches the program named in the
 * second argument with the combined result. The marker file is removed first, so the wait after
 * the engine starts needs a newly created one.
 */
using System;
using System.Threading;
using System.Diagnostics;
using System.IO;

using System.Windows.Forms;
using Microsoft.Win32;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;




namespace SmartCheck
{
    public class clsStart
    {
        public clsStart()
        {

        }
        /// <summary>
        /// Windows Forms dialogs and message boxes need a single-threaded apartment, which this
        /// attribute gives the entry thread.
        /// </summary>
        [STAThread]
        public static void Main(string [] args)
        {

            bool bCheck = false;

            try
            {
                //---- 2021-03-26 PACS - 2020 업그레이드 건으로 인해  Engine은 약식을 이용하여 UPDATE 처리를 해준다. ---- //
                if (System.IO.File.Exists(Application.StartupPath + "\\EngineExcute"))
                {
                    // Without this delete, a marker left by an earlier run would end the engine
                    // wait loop at once, before the engine has done anything.
                    System.IO.File.Delete(Application.StartupPath + "\\EngineExcute");
                }
                //---- 2021-03-26 PACS - 2020 업그레이드 건으로 인해  Engine은 약식을 이용하여 UPDATE 처리를 해준다. ---- //

                if (args.Length == 0) // 업데이트 여부
                {
                    // update

                    SmartCheck.frmLogin.bLocal = false;

                    frmLogin frmLogin = new frmLogin();
                    // Cancelling the login ends the program without launching anything.
                    if (frmLogin.ShowDialog() == DialogResult.Cancel)
                    {
                        frmLogin.Dispose();
                        return;
                    }

                    if (frmLogin.bLocal == true)
                    {
                        MessageBox.Show("아이디를 확인하세요. SmartCheck 사용자가 아닙니다. ", "확인");
                        return;
                    }
 
                    // The login's status code picks the path: update then launch, stop silently,
                    // or fall back to the registry values.
                    switch (frmLogin.nGubun)
                    {
                        case 4:     // PC가 확진걸림 
                        case 22:     // PC가 확진걸림 
                        case 23:     // PC가 확진걸림 (PC에 Version 파일이 없거나, DB Version이 PC Version보다 높은 경우)
                        case 8:     // PC등록후
                        case 21:     // PC가 확진걸림
                        case 90:     // 일반 PC는 확진걸림
                            {
                                /// Update form
                                var frm = new frmUpdate();
                                // Creating and showing the form and pumping messages lets it paint
                                // before UpdateClient blocks the UI thread.
                                frm.CreateControl();
                                frm.Show();
                                Application.DoEvents();

                                // On failure the form closes and a message is shown, but the
                                // client is still started after this block.
                                bCheck = frm.UpdateClient();
                                if (!bCheck)
                                {
                                    frm.Close();
                                    MessageBox.Show("프로그램은 실행되지만 정상적인 업데이트가 이루어지지 않았습니다." + (char)13 + "가상소프트 의료 사업부로 문의주세요.", "확인");
                                }
                                else
                                {
                                    // ======================= 2016-09-02 ======================= //
                                    System.Diagnostics.Process.Start(Path.Combine(Application.StartupPath, "SmartCheckEngine.exe"), "@@args=Update @@result=True");
                                    frm.Wait_Engine();

                                    // The loop has no limit: it polls every 100 ms, advancing the
                                    // progress display, and ends only once the engine creates the
                                    // marker file.
                                    while (!File.Exists(Application.StartupPath + "\\EngineExcute"))
                                    {
                                        frm.progress_change();
                                        System.Threading.Thread.Sleep(100);
                                    }

                                    frm.Close();
                                    // ======================= 2016-09-02 ======================= //               
                                    
                                }

                                // Reached after both a failed and a successful update, passing the
                                // login string as the client's arguments.
                                System.Diagnostics.Process.Start(Application.StartupPath + "\\SC_Client.EXE", frmLogin.strLoginInfo);
                                break;
                            }
                        case 5:     //미결재
                        case 7:     //로그인사용자수 초과(500명)
                        case 9:     //인증된 Label입니다
                        case 10:     //관련의원이 최대 대수 이내
                        case 11:     //관련의원이 최대 대수 이내에서 접속시
                        case 12:     //PC수가 최대 대수를 초과했습니다
                        case 13:     //접속가능한 PC가 없습니다
                        case 24:     // 관련의원 중복 설치 체크 
                            // These codes leave the switch without starting the client.
                            break;  //로그인 오류
                        // 로컬로 접속.
                        case 1:     //사용자가 아님
                        case 2:     //암호를 확인하세요
                        case 3:     //미등록 Label입니다
                        case 6:     //그룹번호가 맞지 않습니다 BCP여부 + IDMC 이메일 그룹번호(Seq)
                        case 14:    //Label번호가 20061208000로 시작해야합니다
                        case 15:    //Label은 12자리입니다."
                        case 16:    //PC등록실패 (원인모름)
                        case 17:    //최대 PC대수를 초과하였습니다
                        case 18:    //PC는 검진결과 미감사 사용자가 없거나 외부기관입니다
                        case 19:    //이미 등록된 PC입니다
                        case 20:    //PC 고유번호가 파일에서 불러오지 못 했습니다
                        case 100:   //로컬 DB 설치 여부 확인
                        default:
                            {

                                // CreateSubKey opens the key or creates an empty one. The loop
                                // reads values named "0", "1", … up to ValueCount, decrypts each
                                // and joins them with "|"; for example, three values decrypting to
                                // "a", "b" and "c" give "a|b|c". The value named "3" also decides
                                // local mode, which is on only when it decrypts to "1".
                                RegistryKey regKey = Registry.CurrentUser.CreateSubKey("TelreLix_Registry_Admin");
                                regKey = regKey.CreateSubKey("TelreLix");
                                for (int i = 0; i < regKey.ValueCount; i++)
                                {
                                    if (i == 0)
                                    {
                                        frmLogin.strLoginInfo = frmLogin.DecryptStr(regKey.GetValue(i.ToString(), "").ToString());
                                    }
                                    else
                                    {
                                        frmLogin.strLoginInfo += "|" + frmLogin.DecryptStr(regKey.GetValue(i.ToString(), "").ToString());
                                    }

                                    if (i == 3)
                                    {
                                        frmLogin.bLocal = frmLogin.DecryptStr(regKey.GetValue(i.ToString(), "").ToString()).Equals("1") == true ? true : false;
                                    }
                                }

                                regKey.Close();

                                if (frmLogin.bLocal == true)
                                {
                                    // An empty login string only sets the code to 1; nothing is
                                    // launched.
                                    if (frmLogin.strLoginInfo.Trim() == "")
                                    {
                                        frmLogin.nGubun = 1; //사용자가 아님
                                    }
                                    else
                                    {
                                        // The message shows the status code that led here, and
                                        // then the client starts with the rebuilt login string.
                                        System.Windows.Forms.MessageBox.Show(" 프로그램은 실행되지만 (주)가상소프트(의료 사업부)로 문의 주시기 바랍니다.  Err : " + frmLogin.nGubun, "확인");
                                        System.Diagnostics.Process.Start(Application.StartupPath + "\\SC_Client.EXE", frmLogin.strLoginInfo);
                                    }
                                }
                                break;
                            }
                    }
                    frmLogin.Close();



                }
                else
                {
                    // The comparison ignores case, and any other first argument does nothing.
                    if (string.Compare(args[0], "@@args=Update", true) == 0)
                    {
                        var frm = new frmUpdate(false);
                        frm.CreateControl();
                        frm.Show();
                        Application.DoEvents();
                        bCheck = frm.UpdateClient();
                        frm.Close();

                        // The third argument keeps "@@result=False" if the caller sent False or
                        // this update failed, and otherwise becomes "@@result=True". For example,
                        // arguments "@@args=Update", "@@x=Other.exe" and "@@result=True" with a
                        // successful update start Other.exe with "@@args=Update @@result=True".
                        // Fewer than three arguments throws, and the handler below catches it.
                        args[2] = ((getValue(args[2]) == "False") || (!bCheck)) ? "@@result=False" : "@@result=True";
                        Process.Start(Path.Combine(Application.StartupPath, getValue(args[1])), string.Format("{0} {1}", args[0], args[2]));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the steps above ends up here, and its message is shown
                // instead of being rethrown.
                System.Windows.Forms.MessageBox.Show(" 로그인 중 오류발생 (" + ex.Message + " )", "확인");
            
            }


           
        }


        private static string getValue(string data)
        {
            int i = 0;
            string strResult = string.Empty;

            for (i = 0; i < data.Length; i++)
            {
                if (data[i] == '=')
                {
                    i++;
                    break;
                }
            }

            strResult = data.Substring(i);

            return strResult;
        }
    }
}
