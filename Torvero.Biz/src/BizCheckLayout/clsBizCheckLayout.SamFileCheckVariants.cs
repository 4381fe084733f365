using System.Data;
using BizLoadBase;
using Torvero.BizSamLoad;

namespace Torvero.BizCheckLayout
{
    public partial class clsBizCheckLayout
    {
        /// <summary>
        /// 완화의료(진료형태 B) 명세서 점검: 일반 명세서 점검과 같은 규칙을 적용한다.
        /// </summary>
        public bool SamFileCheckChungGuWanhwa(clsLayout cSL, clsLoadBase clsPBT, object[] obChkOpt, DataTable dt_HospInfor)
        {
            return SamFileCheckChungGu(cSL, clsPBT, obChkOpt, dt_HospInfor);
        }

        /// <summary>
        /// 자보 명세서 점검: obChkOpt[0] 규칙(Rule_F), obChkOpt[2] 최대단가(COST_MAX)를 받아 자보 점검을 한다.
        /// </summary>
        public bool SamFileCheckChungGuJabo(clsLayout cSL, clsLoadBase clsPBT, object[] obChkOpt, DataTable dt_HospInfor)
        {
            str_Rule_F = obChkOpt[0].ToString();
            sMaxCost = obChkOpt[2].ToString();
            return SamFileCheckChungGu_ReadJabo(cSL, clsPBT);
        }

        /// <summary>
        /// 자보 한방 명세서 점검.
        /// </summary>
        public bool SamFileCheckChungGuJaboHanbang(clsLayout cSL, clsLoadBase clsPBT, object[] obChkOpt)
        {
            IsHanbang = true;
            return SamFileCheckChungGuJabo(cSL, clsPBT, obChkOpt, null);
        }

        /// <summary>
        /// 한방 명세서 점검: 수가는 한방 수가(GM_HSUGA), 약제는 한방 약가(GM_HYAKA), 상병은 한방 상병(GM_HSANG)으로 조회한다.
        /// 정액구분, 기본금액, 일당금액은 cSL.cZChung에 있는 값 그대로다.
        /// </summary>
        public bool SamFileCheckChungGuHanbang(clsLayout cSL, clsLoadBase clsPBT, string sJungaekGubun, string sBasicKumaek, string sHospIldang)
        {
            IsHanbang = true;
            strSutakKiho = cSL.cZChung.cSamkiho;    // 한방 수가 단가는 기관 종류별 (tr_auto_get_master_un_cost_tbjbd30)
            gifp_check_std_fee = new tr_delegate_check_std_fee(tr_auto_check_tbjbd30);
            gifp_get_pay_type_std_fee = new tr_delegate_get_pay_type_std_fee(tr_auto_get_pay_type_tbjbd30);
            gifp_get_master_un_cost_std_fee = new tr_delegate_get_master_un_cost_std_fee(tr_auto_get_master_un_cost_tbjbd30);
            gifp_check_medc = new tr_delegate_check_medc(tr_auto_check_tbjbd50);
            gifp_get_pay_type_medc = new tr_delegate_get_pay_type_medc(tr_auto_get_pay_type_tbjbd50);
            gifp_get_master_un_cost_medc = new tr_delegate_get_master_un_cost_medc(tr_auto_get_master_un_cost_tbjbd50);
            gifp_get_sang_sex = new tr_delegate_get_sang_sex(tr_auto_get_hanbang_sang_sex);
            SamFileCheckChungGu_Read(cSL, clsPBT);

            // 상병 코드 미존재 (요양개시일은 위 점검에서 정해진다)
            char cExistYn = 'N', cExistN = 'N', cExist = 'N';
            string sName = string.Empty;
            int nMinAge = 0, nMaxAge = 0;
            foreach (clsZSang objZSang in cSL.cZSangList)
            {
                if (objZSang.cSang.Trim() != "" && gifp_get_sang_sex(clsPBT, objZSang.cSang, cSL.cZMyungList[0].cdGesiil, "", ref cExistYn, ref cExistN, ref cExist, ref sName, ref nMinAge, ref nMaxAge) == 1 && cExist != 'Y')
                    WriteError(FORM_ADJUST, cSL.cZChung.cChungnum, "DI0009", objZSang.cIlyun, 2, objZSang.nLine.ToString(), objZSang.cSang, "상병 코드 미존재");
            }
            return bExistError;
        }

        /// <summary>
        /// 산재 명세서 점검.
        /// </summary>
        public bool SamFileCheckChungGuSanjae_New(clsLayout cSL, clsLoadBase clsPBT)
        {
            IsSanjae = true;
            // 명세서 합계 (CheckKeumAek_Sanjae가 청구서와 비교): 전체, 그리고 진료구분(의과/치과/한방)·입원구분별 건수, 청구액
            long nChung = cSL.cZMyungList[0].mChung;
            bool bIp = cSL.cZChung.cIpGubun == "1";
            tmpSerial++; app_amt += nChung;
            if (cSL.cZChung.cJinGu == "9") { if (bIp) { app_100bonin++; app_bohoonbonin += nChung; } else { app_100underchong++; app_100underbonin += nChung; } }
            else if (cSL.cZChung.cJinGu == "2") { if (bIp) { app_support++; nYakSangHanChaAek_Total_Add += nChung; } else { app_caped_amt++; app_himself_amt_max += nChung; } }
            else if (bIp) { app_bohoon++; app_jinryo += nChung; }
            else { app_total_amt++; app_himself_amt += nChung; }
            return SamFileCheckChungGu_Read(cSL, clsPBT);
        }
    }
}
