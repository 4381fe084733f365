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
        /// 한방 명세서 점검. 정액구분, 기본금액, 일당금액은 cSL.cZChung에 있는 값 그대로다.
        /// </summary>
        public bool SamFileCheckChungGuHanbang(clsLayout cSL, clsLoadBase clsPBT, string sJungaekGubun, string sBasicKumaek, string sHospIldang)
        {
            IsHanbang = true;
            return SamFileCheckChungGu_Read(cSL, clsPBT);
        }

        /// <summary>
        /// 산재 명세서 점검.
        /// </summary>
        public bool SamFileCheckChungGuSanjae_New(clsLayout cSL, clsLoadBase clsPBT)
        {
            IsSanjae = true;
            return SamFileCheckChungGu_Read(cSL, clsPBT);
        }
    }
}
