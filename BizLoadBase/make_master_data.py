# Writes the shipped master files (Resource Data/, Environment/) of BizLoadBase: python3 make_master_data.py
# IDX lengths are byte counts in Encoding.Default (UTF-8 on Mono), so they are computed here, never by hand.
import os
base=os.path.dirname(os.path.abspath(__file__))
rd=os.path.join(base,'Resource Data'); env=os.path.join(base,'Environment')
os.makedirs(rd,exist_ok=True); os.makedirs(env,exist_ok=True)
def w(name,text,d=rd):
    open(os.path.join(d,name),'w',encoding='utf-8',newline='').write(text)
def blk(recs): return ''.join('|'.join(r)+'^' for r in recs)
def idx_res(prefix,blocks):           # A/B: key|resLen
    idx=''; res=''
    for k,recs in blocks:
        b=blk(recs); idx+='%s|%d\n'%(k,len(b.encode())); res+=b
    w(prefix+'_IDX.IDX',idx); w(prefix+'_RES.RES',res)
def idx_mst_res(prefix,blocks):       # C: key|resLen|mstLen
    idx=''; res=''; mst=''
    for k,m,recs in blocks:
        mb=blk([m]); rb=blk(recs)
        idx+='%s|%d|%d\n'%(k,len(rb.encode()),len(mb.encode())); res+=rb; mst+=mb
    w(prefix+'_IDX.IDX',idx); w(prefix+'_RES.RES',res); w(prefix+'_MST.MST',mst)
E='99991231'
# 수가 (clsSuga, clsSuga_Car): MST JH|susul|bunName|name  RES start|end|pay|cost|local|dent|health|mater|korean|point
idx_mst_res('GM_BSUGA',[
 ('AA154',['1','0','01','초진진찰료-의원'],[['20250101',E,'0','18410','18410','0','0','0','0','93.6'],['20240101','20241231','0','17610','17610','0','0','0','0','89.4']]),
 ('AA100',['1','0','01','진찰료'],[['20070101',E,'0','10000','10000','0','0','0','0','93.6']]),
 ('B1010',['1','0','03','일반혈액검사'],[['20070101',E,'0','18410','18410','0','0','0','0','93.6']]),
 ('Q2861',['1','9','08','충수절제술'],[['20250101',E,'0','712350','712350','0','0','0','0','93.6']])])
# 재료 (clsJaer, clsJaer_Car): MST codeName|kukek|danwi|quality|company|suipCmpn  RES start|end|pay|maxCost
jaer=[('J5083008',['일회용 주사기','5ML','EA','PP','(주)한국메디칼',''],[['20250101',E,'0','120']])]
idx_mst_res('GM_BJAER',jaer); idx_mst_res('GM_BJAER_C',jaer)
# 원료 (clsBwonr): MST kukek|codeName|suipShop|danwi|effectBunru|stanQtty  RES start|end|pay|cost
idx_mst_res('GM_BWONR',[('A01400011',['100','염화나트륨','1','G','329','100'],[['20250101',E,'0','12']])])
# 약가 (clsPharm): MST kukek|name|company|danwi|geCode|extra1..5|tuyeRoute|effectBunru|effectCode|spcGe|alt|stanQtty
#                  RES start|end|pay|lowCostGbn|cost|lowAddCost|transExcept
idx_mst_res('GM_BYAKA',[('642102570',['500','아세트아미노펜정500밀리그램','한국제약(주)','정','N02BE01','0','0','0','0','0','1','114','101301ATB','0','0','1'],
  [['20250101',E,'0','0','51','0','0'],['20240101','20241231','0','0','55','0','0']]),
 ('645700210',['650','아세트아미노펜서방정650밀리그램','한국제약(주)','정','N02BE01','0','0','0','0','0','1','114','101301ATB','0','0','1'],
  [['20250101',E,'2','0','0','0','0']])])
# 저가약 (clsByakalow): code2|baesu|start|end|pay
idx_res('GM_BYAKALOW',[('642102570',[['642102571','2','20250101',E,'0']])])
# 상병 (clsDisease): MST name|eName|sex|imperfection|specBonin  RES start|end|minAge|maxAge
idx_mst_res('GM_BSANG',[('J00',['급성 비인두염[감기]','Acute nasopharyngitis [common cold]','','N',''],[['20070101',E,'','']]),
                        ('K358',['기타 및 상세불명의 급성 충수염','Other and unspecified acute appendicitis','','N',''],[['20070101',E,'0','999']])])
# 중복상병 (clsDuplSang): sang2|start|end
idx_res('GM_DUPLSANG',[('J00',[['J06','20070101',E]])])
# 점검 메시지 (clsBrulm): key = 6자리; taskGubun|chGubun|name|start|end|errType|bDelete|applyBase|gaeyo
idx_res('EM_BRULM',[
 ('010101',[['00','1','동일 성분 의약품 중복 처방','20070101',E,'A','N','동일 성분 의약품을 같은 기간에 중복 처방한 경우','같은 날 같은 성분 의약품 2종 이상 처방'],
            ['01','1','동일 성분 의약품 중복 처방','20070101',E,'A','N','동일 성분 의약품을 같은 기간에 중복 처방한 경우','같은 날 같은 성분 의약품 2종 이상 처방']]),
 ('090703',[['00','1','의약품 허가사항 초과 투여','20070101',E,'B','N','식약처 허가사항 범위를 넘는 투여','1일 최대 투여량 초과'],
            ['01','1','의약품 허가사항 초과 투여','20070101',E,'B','N','식약처 허가사항 범위를 넘는 투여','1일 최대 투여량 초과'],
            ['02','2','의약품 투여일수 확인','20070101',E,'B','N','투여일수 기준 확인','투여일수 확인 필요']]),
 ('110501',[['01','1','검체검사 사용횟수 오류','20070101',E,'A','N','검체검사 1일 사용횟수는 정수로 기재','소수점 사용횟수 확인']]),
 ('CGH001',[['','5','진료분야구분 오류','20070101',E,'E','N','청구서 진료분야구분 기재 기준','진료분야구분 확인']]),
 ('CGH003',[['','6','종별구분 오류','20070101',E,'E','N','청구서 종별구분 기재 기준','종별구분 확인']])])
# 점검 일련번호 (clsBrulr): taskid+gubun|nTaskIlyun
w('EM_BRULR_RES.RES','0101010001|1^0907030001|2^1105010001|3^1107010001|4^')
# 심사기준 (task 키 = 앞 6자리 + "00", code 키 = 코드)
# BSUBD  RES taskGubun|gubun|code|start|end|bDelete|isGroup   CODE gubun|cheGubun|bDelete|isGroup|start|end|taskId
idx_res('EM_BSUBD',[('01010100',[['01','1','AA154','20070101',E,'N','N']]),('11050100',[['01','1','B1010','20070101',E,'N','N']])])
idx_res('EM_BSUBD_CODE',[('AA154',[['1','0','N','N','20070101',E,'0101010001']]),('B1010',[['1','0','N','N','20070101',E,'1105010001']])])
# BSUBI  RES taskGubun|sangUnrecogu|sang|start|end|bDelete|isGroup   CODE sangUnrecogu|isGroup|start|end|taskId
idx_res('EM_BSUBI',[('01010100',[['01','1','J00','20070101',E,'N','N']])])
idx_res('EM_BSUBI_CODE',[('J00',[['1','N','20070101',E,'0101010001']])])
# BSUBS  (BSUBD 와 같은 모양, 약제)
idx_res('EM_BSUBS',[('09070300',[['01','3','642102570','20070101',E,'N','N']])])
idx_res('EM_BSUBS_CODE',[('642102570',[['3','0','N','N','20070101',E,'0907030001']])])
# BSUBY/BYUBS  RES taskGubun|cheGubun|effectCode|effectBunru|start|end|bDelete   CODE effectBunru|cheGubun|bDelete|start|end|taskId
for p in ('EM_BSUBY','EM_BYUBS'):
    idx_res(p,[('09070300',[['01','0','101301ATB','114','20070101',E,'N']])])
    idx_res(p+'_CODE',[('101301ATB',[['114','0','N','20070101',E,'0907030001']])])
# 엔진 모드의 DataTable 마스터 (clsLoadBase.File_Table): 테이블 컬럼 순서대로 '|', 레코드는 '^'
def tbl(name,recs): w(name+'_RES.RES',blk(recs))
# 한방 상병: cSang|vcName|cSex|cLawEpidGbn|cdApplyStart|cdApplyEnd
tbl('GM_HSANG',[['M545','요통','','','20070101',E],['S335','요추의 염좌 및 긴장','','','20070101',E]])
# 한방 수가: cCode|NGUBUN|CDAPPLYSTART|CDAPPLYEND|MCOST|MCOST_DENTISTRY|MCOST_HEALTH|MCOST_KOREAN|MVALUEPOINT
tbl('GM_HSUGA',[['40011','1','20250101',E,'3620','0','3620','3620','97.8'],['40011','1','20240101','20241231','3510','0','3510','3510','95.9'],
                ['40070','1','20250101',E,'4180','0','4180','4180','97.8']])
# 한방 약가: cCode|cPayGubun|cdApplyStart|cdApplyEnd|mCost
tbl('GM_HYAKA',[['651901180','0','20250101',E,'1460']])
# 경혈: ACUPT_POINT_CD
tbl('GM_HHYUL',[['LI4'],['ST36'],['GB20']])
# DRG 번호: cCode
tbl('GM_BDRG',[['G08100'],['G08200']])
# 신포괄/DRG 금액 (요양기관별): cYkiho|cDrgNo|cdApplyStart|cdApplyEnd|mStdAmount|mIldAmount|mBStdAmount|mBIldAmount
#   |mInStdAmount|mInIldAmount|mInBStdAmount|mInBIldAmount|mAvgDay|mLowDay|mMaxDay|mIncenRate
tbl('GM_NDRG',[['11301100','G08100','20250101',E,'2345670','412350','2110100','371110','2580240','453590','2321110','408220','4.2','2','9','']])
# 수입(구입)가 (요양기관별): cYkiho|cCode|cdBuy|cdInTerm|mAnalCost_1
tbl('GM_BSUIP',[['11301100','D05200011','20250101','20261231','1250']])
# 장비 (clsJangb): code|jangB
w('GM_JANGB_RES.RES','HA010|CT001^')
# 휴일 (clsHoliday): yyyymmdd|type
w('GC_MONTH_RES.RES','20260101|1^20260216|1^20260217|1^20260218|1^20260301|1^')
# 사용자 예외설정 (clsUserSet, ReturnPath.ExceptionUseIni): gbn|code
w('EM_USERSET_RES.RES','2|09070302\n')
# 예외 목록 (SmartCheckEngine ReturnPath.ExceptionList = Environment\\ExceptionList.ini): code|name
w('ExceptionList.ini','010101|의약품 중복\n090703|의약품 허가사항\n',env)
# 고시 (SmartCheckEngine clsMethod.get_notify): taskid(8)|text, '^' = 줄바꿈
w('GM_NOTIFY_RES.RES','09070300|보건복지부 고시 제2025-1호^허가사항 범위를 넘는 투여는 약값 전액을 환자가 부담한다.\n')
# 요양기관 정보 (clsHospInfor): ENUM_GH_INFOR 순서
w('GH_INFOR.SET','|'.join(['20250101',E,'담당자','','','','','1','1','1','15','15','15','15','1','1500','1500','1','1','0','01','3','30','20','2770','0','0','0','0','0','3','15'])+'\n',env)
