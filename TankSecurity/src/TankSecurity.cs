/*
 * Encrypts and decrypts strings with two symmetric schemes. TankSEED has its own 128-bit block
 * cipher built from four byte-indexed lookup tables. The key string becomes 16 bytes once, and
 * each Encrypt or Decrypt call expands them into 32 round-key words. Every 16-byte block then goes
 * through 16 Feistel-style rounds, with Base64 as the text form. TankDES wraps the framework's DES
 * provider, keyed from a password, carries ciphertext as uppercase hex and encodes text in the
 * ks_c_5601-1987 code page. A helper also pulls two-character hex items out of a brace-delimited
 * list.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace TankSecurity
{
    /// <summary>
    /// Keeps only the key bytes between calls. Round keys are rebuilt inside every Encrypt and
    /// Decrypt, so one instance can be reused for many strings under the same key.
    /// </summary>
    public class TankSEED
    {
        /// <summary>
        /// The key schedule reads exactly the first 16 bytes of this array, so any bytes past the
        /// sixteenth have no effect on the ciphertext.
        /// </summary>
        private byte[] bKey;

        /// <summary>
        /// Four 256-entry tables shared by every instance. Wherever a 32-bit word is mixed, each of
        /// its four bytes indexes one table and the four entries are XORed together. SS0 takes the
        /// byte that GetB0 returns.
        /// </summary>
        private static uint[] SS0 = new uint[]{
            696885672u, 92635524u, 382128852u, 331600848u, 340021332u, 487395612u, 747413676u, 621093156u, 491606364u, 54739776u, 403181592u, 504238620u, 289493328u, 1020063996u, 181060296u, 591618912u,
            671621160u, 71581764u, 536879136u, 495817116u, 549511392u, 583197408u, 147374280u, 386339604u, 629514660u, 261063564u, 50529024u, 994800504u, 999011256u, 318968592u, 314757840u, 785310444u,
            809529456u, 210534540u, 1057960764u, 680042664u, 839004720u, 500027868u, 919007988u, 876900468u, 751624428u, 361075092u, 185271048u, 390550356u, 474763356u, 457921368u, 1032696252u, 16843008u,
            604250148u, 470552604u, 860058480u, 411603096u, 268439568u, 214745292u, 851636976u, 432656856u, 738992172u, 667411428u, 843215472u, 58950528u, 462132120u, 297914832u, 109478532u, 164217288u,
            541089888u, 272650320u, 595829664u, 734782440u, 218956044u, 914797236u, 512660124u, 256852812u, 931640244u, 441078360u, 113689284u, 944271480u, 646357668u, 302125584u, 797942700u, 365285844u,
            557932896u, 63161280u, 881111220u, 21053760u, 306336336u, 1028485500u, 227377548u, 134742024u, 521081628u, 428446104u, 0u, 420024600u, 67371012u, 323179344u, 935850996u, 566354400u,
            1036907004u, 910586484u, 789521196u, 654779172u, 813740208u, 193692552u, 235799052u, 730571688u, 578986656u, 776888940u, 327390096u, 223166796u, 692674920u, 1011642492u, 151585032u, 168428040u,
            1066382268u, 802153452u, 868479984u, 96846276u, 126321540u, 335810580u, 1053750012u, 608460900u, 516870876u, 772678188u, 189481800u, 436867608u, 101057028u, 553722144u, 726360936u, 642146916u,
            33686016u, 902164980u, 310547088u, 176849544u, 202113036u, 864269232u, 1045328508u, 281071824u, 977957496u, 122110788u, 377918100u, 633725412u, 637936164u, 8421504u, 764256684u, 533713884u,
            562143648u, 805318704u, 923218740u, 781099692u, 906375732u, 352653588u, 570565152u, 940060728u, 885321972u, 663200676u, 88424772u, 206323788u, 25264512u, 701096424u, 75792516u, 394761108u,
            889532724u, 197903304u, 248431308u, 1007431740u, 826372464u, 285282576u, 130532292u, 160006536u, 893743476u, 1003222008u, 449499864u, 952692984u, 344232084u, 424235352u, 42107520u, 80003268u,
            1070593020u, 155795784u, 956903736u, 658989924u, 12632256u, 265274316u, 398971860u, 948482232u, 252642060u, 244220556u, 37896768u, 587408160u, 293704080u, 743202924u, 466342872u, 612671652u,
            872689716u, 834793968u, 138952776u, 46318272u, 793731948u, 1024274748u, 755835180u, 4210752u, 1049539260u, 1041117756u, 1015853244u, 29475264u, 713728680u, 982168248u, 240009804u, 356864340u,
            990589752u, 483184860u, 675831912u, 1062171516u, 478974108u, 415813848u, 172638792u, 373707348u, 927429492u, 545300640u, 768467436u, 105267780u, 897954228u, 722150184u, 625303908u, 986379000u,
            600040416u, 965325240u, 830583216u, 529503132u, 508449372u, 969535992u, 650568420u, 847426224u, 822161712u, 717939432u, 760045932u, 525292380u, 616882404u, 817950960u, 231588300u, 143163528u,
            369496596u, 973746744u, 407392344u, 348442836u, 574775904u, 688464168u, 117900036u, 855847728u, 684253416u, 453710616u, 84214020u, 961114488u, 276861072u, 709517928u, 705307176u, 445289112u
        };

        /// <summary>
        /// Second table of the mix, indexed by the byte that GetB1 returns.
        /// </summary>
        private static uint[] SS1 = new uint[]{
            943196208u, 3894986976u, 741149985u, 2753988258u, 3423588291u, 3693006546u, 2956166067u, 3090712752u, 2888798115u, 1612726368u, 1410680145u, 3288844227u, 1141130304u, 1815039843u, 1747667811u, 1478183763u,
            3221472195u, 1612857954u, 808649523u, 3023406513u, 673777953u, 2686484640u, 3760374498u, 2754054051u, 3490956243u, 2417066385u, 269549841u, 67503618u, 471600144u, 3158084784u, 875955762u, 1208699715u,
            3962556387u, 2282260608u, 1814842464u, 2821228704u, 337053459u, 3288646848u, 336987666u, 4097098992u, 3221406402u, 1141196097u, 3760308705u, 3558262482u, 1010765619u, 1010634033u, 2349764226u, 2551744656u,
            673712160u, 1276005954u, 4097230578u, 1010699826u, 2753922465u, 4164536817u, 202181889u, 3693072339u, 3625502928u, 673909539u, 1680229986u, 2017086066u, 606537507u, 741281571u, 4029792753u, 1882342002u,
            1073889858u, 3558130896u, 1073824065u, 3221274816u, 1882407795u, 1680295779u, 2888600736u, 2282457987u, 4097296371u, 2888666529u, 2147516544u, 471797523u, 3356150466u, 741084192u, 2821360290u, 875824176u,
            3490890450u, 134941443u, 3962490594u, 3895052769u, 1545424209u, 2484372624u, 404228112u, 4164471024u, 1410811731u, 2888732322u, 134744064u, 3288712641u, 269681427u, 3423456705u, 2215020162u, 3090778545u,
            4232040435u, 2084392305u, 3221340609u, 808517937u, 4097164785u, 2282392194u, 1747602018u, 2956034481u, 3490824657u, 538968096u, 3558328275u, 131586u, 539099682u, 67372032u, 1747470432u, 1882276209u,
            67569411u, 3625700307u, 2619182481u, 2551810449u, 1612792161u, 3158216370u, 3827746530u, 1478052177u, 3692940753u, 1343308113u, 2417000592u, 3692874960u, 2551876242u, 2686682019u, 2821426083u, 3490758864u,
            2147582337u, 202313475u, 1141327683u, 404359698u, 3760440291u, 3962359008u, 2349698433u, 3158282163u, 2484504210u, 2017151859u, 1545358416u, 2686616226u, 2686550433u, 1612923747u, 539165475u, 1275940161u,
            3356018880u, 2619248274u, 2619116688u, 943327794u, 202116096u, 741215778u, 3090844338u, 1814974050u, 2619314067u, 1478117970u, 4029858546u, 2417132178u, 4029924339u, 1208568129u, 2016954480u, 3423390912u,
            336921873u, 4164668403u, 1882210416u, 1949648241u, 2084523891u, 875889969u, 269484048u, 197379u, 1680098400u, 1814908257u, 3288778434u, 1949582448u, 3558196689u, 3023340720u, 3895118562u, 134809857u,
            1949714034u, 404293905u, 4231974642u, 1073758272u, 269615634u, 3760242912u, 3158150577u, 67437825u, 4164602610u, 65793u, 4029726960u, 673843746u, 1545490002u, 2821294497u, 1410745938u, 1073955651u,
            2214954369u, 336856080u, 2282326401u, 2551942035u, 2955968688u, 3827680737u, 1208502336u, 2017020273u, 2484570003u, 4231843056u, 471731730u, 2147648130u, 539033889u, 2349632640u, 404425491u, 1545555795u,
            1949779827u, 1410614352u, 2956100274u, 471665937u, 606405921u, 1276071747u, 0u, 1141261890u, 3962424801u, 1477986384u, 1343373906u, 3895184355u, 2084458098u, 3625634514u, 3356084673u, 4231908849u,
            808452144u, 2484438417u, 1680164193u, 1010568240u, 3023472306u, 3827614944u, 3090910131u, 2084326512u, 202247682u, 1343242320u, 943262001u, 606471714u, 808583730u, 2214888576u, 1747536225u, 2417197971u,
            876021555u, 3827812323u, 606340128u, 2753856672u, 3356216259u, 1343439699u, 134875650u, 2215085955u, 3625568721u, 1275874368u, 2147713923u, 2349830019u, 3423522498u, 943393587u, 1208633922u, 3023538099u
        };

        /// <summary>
        /// Third table of the mix, indexed by the byte that GetB2 returns.
        /// </summary>
        private static uint[] SS2 = new uint[]{
            2712152457u, 2172913029u, 3537114822u, 3553629123u, 1347687492u, 287055117u, 2695638156u, 556016901u, 1364991309u, 1128268611u, 270014472u, 303832590u, 1364201793u, 4043062476u, 3267889866u, 1667244867u,
            539502600u, 1078199364u, 538976256u, 2442927501u, 3772784832u, 3806339778u, 3234334920u, 320083719u, 2711889285u, 2206994319u, 50332419u, 1937259339u, 3015195531u, 319820547u, 3536851650u, 3807129294u,
            1886400576u, 2156661900u, 859586319u, 2695374984u, 842019330u, 3520863693u, 4076091078u, 1886663748u, 3773574348u, 2442401157u, 50858763u, 1398019911u, 1348213836u, 1398283083u, 2981903757u, 16777473u,
            539239428u, 270277644u, 1936732995u, 2425886856u, 269488128u, 3234598092u, 4075827906u, 3520600521u, 539765772u, 3823380423u, 1919955522u, 2206204803u, 2476219275u, 3520074177u, 2189690502u, 3251112393u,
            1616912448u, 1347424320u, 2745181059u, 3823643595u, 17566989u, 2998154886u, 2459704974u, 1129058127u, 3014932359u, 1381505610u, 3267626694u, 1886926920u, 2728666758u, 303043074u, 2745970575u, 3520337349u,
            1633689921u, 3284140995u, 2964599940u, 1094713665u, 1380979266u, 1903967565u, 2173439373u, 526344u, 320610063u, 2442664329u, 0u, 286791945u, 263172u, 1397756739u, 4092868551u, 3789562305u,
            4059839949u, 1920218694u, 590098191u, 589571847u, 2964336768u, 2206731147u, 34344462u, 2745707403u, 2728403586u, 1651256910u, 2475692931u, 1095503181u, 1634216265u, 1887190092u, 17303817u, 34081290u,
            3015458703u, 3823906767u, 4092605379u, 3250849221u, 2206467975u, 269751300u, 4076617422u, 1617175620u, 3537641166u, 573320718u, 1128794955u, 303569418u, 33818118u, 555753729u, 1667771211u, 1650730566u,
            33554946u, 4059313605u, 2458915458u, 2189953674u, 789516u, 3014669187u, 1920745038u, 3503296704u, 1920481866u, 1128531783u, 2459178630u, 3789825477u, 572794374u, 2155872384u, 2712415629u, 3554418639u,
            2711626113u, 808464384u, 859059975u, 2729193102u, 842282502u, 286528773u, 572531202u, 808990728u, 4042536132u, 2745444231u, 1094976837u, 1078725708u, 2172649857u, 3790088649u, 2156135556u, 2475956103u,
            825505029u, 3284667339u, 3268153038u, 809253900u, 1903178049u, 286265601u, 3284404167u, 2173176201u, 1903441221u, 4093131723u, 3537377994u, 4042799304u, 2425623684u, 1364728137u, 2189427330u, 3234071748u,
            4093394895u, 1095240009u, 825768201u, 1667508039u, 3233808576u, 3284930511u, 3553892295u, 2964863112u, 51121935u, 2190216846u, 1111491138u, 589308675u, 2442137985u, 1617701964u, 3554155467u, 2695111812u,
            808727556u, 4059050433u, 1078462536u, 3267363522u, 1668034383u, 826031373u, 556543245u, 1077936192u, 2998681230u, 842808846u, 2965126284u, 3250586049u, 2728929930u, 2998418058u, 1112280654u, 1364464965u,
            859323147u, 3504086220u, 1617438792u, 1937522511u, 2426150028u, 3503823048u, 1112017482u, 1381242438u, 1936996167u, 2694848640u, 3790351821u, 1111754310u, 2981377413u, 589835019u, 1633953093u, 4076354250u,
            3823117251u, 2981640585u, 2981114241u, 2476482447u, 1381768782u, 4059576777u, 3806602950u, 2997891714u, 825241857u, 3806866122u, 1634479437u, 1398546255u, 3773048004u, 4042272960u, 3251375565u, 2156398728u,
            303306246u, 842545674u, 1347950664u, 3503559876u, 1650467394u, 556280073u, 50595591u, 858796803u, 3773311176u, 320346891u, 17040645u, 1903704393u, 2425360512u, 1650993738u, 573057546u, 2459441802u
        };

        /// <summary>
        /// Fourth table of the mix, indexed by the byte that GetB3 returns.
        /// </summary>
        private static uint[] SS3 = new uint[]{
            137377848u, 3370182696u, 220277805u, 2258805798u, 3485715471u, 3469925406u, 2209591347u, 2293282872u, 2409868335u, 1080057888u, 1162957845u, 3351495687u, 1145062404u, 1331915823u, 1264805931u, 1263753243u,
            3284385795u, 1113743394u, 53686323u, 2243015733u, 153167913u, 2158010400u, 3269648418u, 2275648551u, 3285438483u, 2173800465u, 17895441u, 100795398u, 202382364u, 2360392764u, 103953462u, 1262700555u,
            3487820847u, 2290124808u, 1281387564u, 2292230184u, 118690839u, 3300967428u, 101848086u, 3304125492u, 3267543042u, 1161905157u, 3252805665u, 3335705622u, 255015999u, 221330493u, 2390920206u, 2291177496u,
            136325160u, 1312967694u, 3337810998u, 238173246u, 2241963045u, 3388078137u, 218172429u, 3486768159u, 3369130008u, 186853419u, 1180853286u, 1249015866u, 119743527u, 253963311u, 3253858353u, 1114796082u,
            1111638018u, 3302020116u, 1094795265u, 3233857536u, 1131638835u, 1197696039u, 2359340076u, 2340653067u, 3354653751u, 2376182829u, 2155905024u, 252910623u, 3401762826u, 203435052u, 2325915690u, 70267956u,
            3268595730u, 184748043u, 3470978094u, 3387025449u, 1297177629u, 2224067604u, 135272472u, 3371235384u, 1196643351u, 2393025582u, 134219784u, 3317810181u, 51580947u, 3452029965u, 2256700422u, 2310125625u,
            3488873535u, 1299283005u, 3250700289u, 20000817u, 3320968245u, 2323810314u, 1247963178u, 2175905841u, 3251752977u, 2105376u, 3352548375u, 33685506u, 35790882u, 67109892u, 1214277672u, 1097953329u,
            117638151u, 3419658267u, 2375130141u, 2308020249u, 1096900641u, 2394078270u, 3336758310u, 1230067737u, 3453082653u, 1095847953u, 2156957712u, 3436239900u, 2324863002u, 2208538659u, 2342758443u, 3234910224u,
            2172747777u, 251857935u, 1195590663u, 168957978u, 3286491171u, 3437292588u, 2374077453u, 2410921023u, 2257753110u, 1265858619u, 1280334876u, 2191695906u, 2174853153u, 1130586147u, 52633635u, 1296124941u,
            3368077320u, 2391972894u, 2358287388u, 171063354u, 201329676u, 237120558u, 2326968378u, 1315073070u, 2408815647u, 1246910490u, 3270701106u, 2190643218u, 3287543859u, 1229015049u, 1215330360u, 3435187212u,
            85005333u, 3421763643u, 1081110576u, 1165063221u, 1332968511u, 87110709u, 1052688u, 50528259u, 1147167780u, 1298230317u, 3334652934u, 1148220468u, 3318862869u, 2226172980u, 3403868202u, 151062537u,
            1181905974u, 152115225u, 3472030782u, 1077952512u, 34738194u, 3235962912u, 2377235517u, 83952645u, 3404920890u, 16842753u, 3237015600u, 170010666u, 1314020382u, 2309072937u, 1179800598u, 1128480771u,
            2239857669u, 68162580u, 2306967561u, 2341705755u, 2159063088u, 3319915557u, 1212172296u, 1232173113u, 2274595863u, 3438345276u, 236067870u, 2189590530u, 18948129u, 2357234700u, 185800731u, 1330863135u,
            1198748727u, 1146115092u, 2192748594u, 219225117u, 86058021u, 1329810447u, 0u, 1178747910u, 3454135341u, 1213224984u, 1112690706u, 3420710955u, 1316125758u, 3402815514u, 3384920073u, 3455188029u,
            3158064u, 2240910357u, 1164010533u, 204487740u, 2259858486u, 3303072804u, 2343811131u, 1282440252u, 235015182u, 1079005200u, 154220601u, 102900774u, 36843570u, 2223014916u, 1231120425u, 2207485971u,
            120796215u, 3353601063u, 69215268u, 2225120292u, 3418605579u, 1129533459u, 167905290u, 2273543175u, 3385972761u, 1279282188u, 2206433283u, 2407762959u, 3468872718u, 187906107u, 1245857802u, 2276701239u
        };

        public TankSEED(string sKey)
        {
            // PadRight adds spaces up to 16 characters before UTF-8 encoding, so "abc" becomes
            // "abc" plus 13 spaces, 16 bytes. Longer strings or non-ASCII characters give more
            // than 16 bytes, and only the first 16 count. A null key throws NullReferenceException
            // at PadRight.
            bKey = Encoding.UTF8.GetBytes(sKey.PadRight(16));
        }

        /// <summary>
        /// Returns byte 0 of BitConverter.GetBytes, which is the least significant byte on
        /// little-endian hosts; GetB1 to GetB3 step up one byte each. BitConverter follows host
        /// byte order, so which byte feeds which table depends on it.
        /// </summary>
        static byte GetB0(UInt32 A)
        {
            return (BitConverter.GetBytes((UInt32)A))[0];
        }

        static byte GetB1(UInt32 A)
        {
            return (BitConverter.GetBytes((UInt32)A))[1];
        }

        static byte GetB2(UInt32 A)
        {
            return (BitConverter.GetBytes((UInt32)A))[2];
        }

        static byte GetB3(UInt32 A)
        {
            return (BitConverter.GetBytes((UInt32)A))[3];
        }

        /// <summary>
        /// Treats A:B as one 64-bit value with A high and rotates it right by 8 bits, then derives
        /// two round-key words from the new state and KC into K[idx] and K[idx+1]. A and B are ref
        /// so the rotation carries into later calls; C and D are only read. Example: A=0x11223344,
        /// B=0x55667788 become A=0x88112233, B=0x44556677.
        /// </summary>
        static void EncRoundKeyUpdate0(ref UInt32[] K, int idx, ref UInt32 A, ref UInt32 B, ref UInt32 C, ref UInt32 D, UInt32 KC)
        {
            UInt32 T0;
            // T0 keeps the old A because A is overwritten before B's new value needs A's low byte.
            T0 = A; A = (A >> 8) ^ (B << 24); B = (B >> 8) ^ (T0 << 24);

            // Arithmetic wraps modulo 2^32; the two words use KC with opposite signs.
            T0 = A + C - KC;
            UInt32 T1 = B + KC - D;

            // Each output word is the four-table mix of T0 or T1 respectively.
            K[idx] = SS0[GetB0(T0)] ^ SS1[GetB1(T0)] ^ SS2[GetB2(T0)] ^ SS3[GetB3(T0)];
            K[1 + idx] = SS0[GetB0(T1)] ^ SS1[GetB1(T1)] ^ SS2[GetB2(T1)] ^ SS3[GetB3(T1)];
        }

        /// <summary>
        /// Mirror of EncRoundKeyUpdate0: rotates C:D (C high) left by 8 bits, leaves A and B alone,
        /// then derives the pair the same way. Example: C=0x11223344, D=0x55667788 become
        /// C=0x22334455, D=0x66778811.
        /// </summary>
        static void EncRoundKeyUpdate1(ref UInt32[] K, int idx, ref UInt32 A, ref UInt32 B, ref UInt32 C, ref UInt32 D, UInt32 KC)
        {
            UInt32 T0;
            T0 = C; C = (C << 8) ^ (D >> 24); D = (D << 8) ^ (T0 >> 24);

            T0 = A + C - KC;
            UInt32 T1 = B + KC - D;

            K[idx] = SS0[GetB0(T0)] ^ SS1[GetB1(T0)] ^ SS2[GetB2(T0)] ^ SS3[GetB3(T0)];
            K[1 + idx] = SS0[GetB0(T1)] ^ SS1[GetB1(T1)] ^ SS2[GetB2(T1)] ^ SS3[GetB3(T1)];
        }

        /// <summary>
        /// Reverses the byte order of a word using two masked rotations. Example: for 0x11223344,
        /// rotating by 8 gives 0x22334411, masked to 0x00330011. Rotating by 24 gives 0x44112233,
        /// masked to 0x44002200, and the OR is 0x44332211. After BitConverter.ToUInt32 on a
        /// little-endian host, this reads four buffer bytes as a big-endian word.
        /// </summary>
        static UInt32 EndianChange(UInt32 dwS)
        {
            return (ROTL(dwS, 8) & (UInt32)0x00ff00ff) | (ROTL(dwS, 24) & (UInt32)0xff00ff00);
        }

        /// <summary>
        /// n must lie between 1 and 31 for a true rotate; the class passes only 8 and 24.
        /// </summary>
        static UInt32 ROTL(UInt32 x, int n)
        {
            return (x << n) | (x >> (32 - n));
        }

        /// <summary>
        /// Expands the 16-byte user key into 32 round-key words, two per round, written into
        /// pRoundKey. UserKey needs at least 16 bytes or BitConverter.ToUInt32 throws, and
        /// pRoundKey needs at least 32 entries. The first pair uses the unrotated state and C0.
        /// Each of the next 15 calls rotates A:B right or C:D left by 8, alternating, then derives
        /// its pair with C1 to C15 in turn.
        /// </summary>
        static void SeedEncRoundKey(ref UInt32[] pRoundKey, byte[] UserKey)
        {
            UInt32 A, B, C, D;
            // Each of the sixteen constants is used once, in order, for one round-key pair.
            UInt32 C0 = 0x9e3779b9;
            UInt32 C1 = 0x3c6ef373;
            UInt32 C2 = 0x78dde6e6;
            UInt32 C3 = 0xf1bbcdcc;
            UInt32 C4 = 0xe3779b99;
            UInt32 C5 = 0xc6ef3733;
            UInt32 C6 = 0x8dde6e67;
            UInt32 C7 = 0x1bbcdccf;
            UInt32 C8 = 0x3779b99e;
            UInt32 C9 = 0x6ef3733c;
            UInt32 C10 = 0xdde6e678;
            UInt32 C11 = 0xbbcdccf1;
            UInt32 C12 = 0x779b99e3;
            UInt32 C13 = 0xef3733c6;
            UInt32 C14 = 0xde6e678d;
            UInt32 C15 = 0xbcdccf1b;
            // pK refers to the caller's array, so writes through it fill pRoundKey.
            UInt32[] pK = pRoundKey;

            // Key words are read big-endian: ToUInt32 followed by EndianChange on a little-endian
            // host.
            A = BitConverter.ToUInt32(UserKey, 0);
            B = BitConverter.ToUInt32(UserKey, 4);
            C = BitConverter.ToUInt32(UserKey, 8);
            D = BitConverter.ToUInt32(UserKey, 12);
            A = EndianChange(A);
            B = EndianChange(B);
            C = EndianChange(C);
            D = EndianChange(D);

            UInt32 T0, T1;
            // Pair 0 is derived inline because it uses the state before any rotation. B - D + C0
            // equals the B + KC - D form used by the helpers.
            T0 = A + C - C0;
            T1 = B - D + C0;

            pK[0] = SS0[GetB0(T0)] ^ SS1[GetB1(T0)] ^ SS2[GetB2(T0)] ^ SS3[GetB3(T0)]; pK[1] = SS0[GetB0(T1)] ^ SS1[GetB1(T1)] ^ SS2[GetB2(T1)] ^ SS3[GetB3(T1)];

            // Order matters: each call rotates state that the next call reads, so reordering or
            // dropping a call changes every later key pair.
            EncRoundKeyUpdate0(ref pK, 2, ref A, ref B, ref C, ref D, C1);
            EncRoundKeyUpdate1(ref pK, 4, ref A, ref B, ref C, ref D, C2);
            EncRoundKeyUpdate0(ref pK, 6, ref A, ref B, ref C, ref D, C3);
            EncRoundKeyUpdate1(ref pK, 8, ref A, ref B, ref C, ref D, C4);
            EncRoundKeyUpdate0(ref pK, 10, ref A, ref B, ref C, ref D, C5);
            EncRoundKeyUpdate1(ref pK, 12, ref A, ref B, ref C, ref D, C6);
            EncRoundKeyUpdate0(ref pK, 14, ref A, ref B, ref C, ref D, C7);
            EncRoundKeyUpdate1(ref pK, 16, ref A, ref B, ref C, ref D, C8);
            EncRoundKeyUpdate0(ref pK, 18, ref A, ref B, ref C, ref D, C9);
            EncRoundKeyUpdate1(ref pK, 20, ref A, ref B, ref C, ref D, C10);
            EncRoundKeyUpdate0(ref pK, 22, ref A, ref B, ref C, ref D, C11);
            EncRoundKeyUpdate1(ref pK, 24, ref A, ref B, ref C, ref D, C12);
            EncRoundKeyUpdate0(ref pK, 26, ref A, ref B, ref C, ref D, C13);
            EncRoundKeyUpdate1(ref pK, 28, ref A, ref B, ref C, ref D, C14);
            EncRoundKeyUpdate0(ref pK, 30, ref A, ref B, ref C, ref D, C15);
        }

        /// <summary>
        /// One round mixes the right half R0:R1 with the key pair at K[idx] and K[idx+1] and XORs
        /// the result into the left half L0:L1, leaving R unchanged. Only L changes, and only by
        /// XOR, so repeating the round with the same key pair and the same R restores L. Decryption
        /// relies on this.
        /// </summary>
        static void SeedRound(ref UInt32 L0, ref UInt32 L1, UInt32 R0, UInt32 R1, UInt32[] K, int idx)
        {
            UInt32 T0, T1;
            T0 = R0 ^ K[idx + 0];
            T1 = R1 ^ K[idx + 1];
            // Three table mixes are interleaved with wrapping additions, so each output word
            // depends on both input words and both key words.
            T1 ^= T0;
            T1 = SS0[GetB0(T1)] ^ SS1[GetB1(T1)] ^ SS2[GetB2(T1)] ^ SS3[GetB3(T1)];
            T0 += T1;
            T0 = SS0[GetB0(T0)] ^ SS1[GetB1(T0)] ^ SS2[GetB2(T0)] ^ SS3[GetB3(T0)];
            T1 += T0;
            T1 = SS0[GetB0(T1)] ^ SS1[GetB1(T1)] ^ SS2[GetB2(T1)] ^ SS3[GetB3(T1)];
            T0 += T1;
            L0 = L0 ^ T0;
            L1 = L1 ^ T1;
        }

        /// <summary>
        /// Encrypts one 16-byte block in place; only bytes 0 to 15 of pData are read and written.
        /// Words are read big-endian. The 16 rounds alternate which half is updated instead of
        /// swapping halves, using key pairs 0, 2, up to 30.
        /// </summary>
        static void SeedEncryptBlock(ref byte[] pData, UInt32[] RoundKey)
        {
            UInt32 X0, X1, X2, X3;
            UInt32[] pK = RoundKey;
            X0 = BitConverter.ToUInt32(pData, 0);
            X1 = BitConverter.ToUInt32(pData, 4);
            X2 = BitConverter.ToUInt32(pData, 8);
            X3 = BitConverter.ToUInt32(pData, 12);
            X0 = EndianChange(X0);
            X1 = EndianChange(X1);
            X2 = EndianChange(X2);
            X3 = EndianChange(X3);

            // Odd rounds update X0:X1 from X2:X3 and even rounds the reverse, so the final round
            // updates X2:X3.
            SeedRound(ref X0, ref X1, X2, X3, pK, 0);
            SeedRound(ref X2, ref X3, X0, X1, pK, 2);
            SeedRound(ref X0, ref X1, X2, X3, pK, 4);
            SeedRound(ref X2, ref X3, X0, X1, pK, 6);
            SeedRound(ref X0, ref X1, X2, X3, pK, 8);
            SeedRound(ref X2, ref X3, X0, X1, pK, 10);
            SeedRound(ref X0, ref X1, X2, X3, pK, 12);
            SeedRound(ref X2, ref X3, X0, X1, pK, 14);
            SeedRound(ref X0, ref X1, X2, X3, pK, 16);
            SeedRound(ref X2, ref X3, X0, X1, pK, 18);
            SeedRound(ref X0, ref X1, X2, X3, pK, 20);
            SeedRound(ref X2, ref X3, X0, X1, pK, 22);
            SeedRound(ref X0, ref X1, X2, X3, pK, 24);
            SeedRound(ref X2, ref X3, X0, X1, pK, 26);
            SeedRound(ref X0, ref X1, X2, X3, pK, 28);
            SeedRound(ref X2, ref X3, X0, X1, pK, 30);

            X0 = EndianChange(X0);
            X1 = EndianChange(X1);
            X2 = EndianChange(X2);
            X3 = EndianChange(X3);

            // Halves are written back in the order X2, X3, X0, X1. SeedDecryptBlock reads that
            // order as its X0 to X3, so its first round meets the last-updated half together with
            // key pair 30.
            Buffer.BlockCopy(BitConverter.GetBytes(X2), 0, pData, 0, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(X3), 0, pData, 4, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(X0), 0, pData, 8, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(X1), 0, pData, 12, 4);
        }

        /// <summary>
        /// Inverse of SeedEncryptBlock with the same round keys: the same round pattern, but key
        /// pairs run from 30 down to 0. Trace: encryption outputs (X2',X3',X0',X1'), so here X0=X2'
        /// and X2=X0'. The first round XORs F(X0',X1',K30) into X2', recovering the value from
        /// before encryption's last round. The swapped write-back then restores the original word
        /// order.
        /// </summary>
        static void SeedDecryptBlock(ref byte[] pData, UInt32[] RoundKey)
        {
            UInt32 X0, X1, X2, X3;
            UInt32[] pK = RoundKey;
            X0 = BitConverter.ToUInt32(pData, 0);
            X1 = BitConverter.ToUInt32(pData, 4);
            X2 = BitConverter.ToUInt32(pData, 8);
            X3 = BitConverter.ToUInt32(pData, 12);
            X0 = EndianChange(X0);
            X1 = EndianChange(X1);
            X2 = EndianChange(X2);
            X3 = EndianChange(X3);

            SeedRound(ref X0, ref X1, X2, X3, pK, 30);
            SeedRound(ref X2, ref X3, X0, X1, pK, 28);
            SeedRound(ref X0, ref X1, X2, X3, pK, 26);
            SeedRound(ref X2, ref X3, X0, X1, pK, 24);
            SeedRound(ref X0, ref X1, X2, X3, pK, 22);
            SeedRound(ref X2, ref X3, X0, X1, pK, 20);
            SeedRound(ref X0, ref X1, X2, X3, pK, 18);
            SeedRound(ref X2, ref X3, X0, X1, pK, 16);
            SeedRound(ref X0, ref X1, X2, X3, pK, 14);
            SeedRound(ref X2, ref X3, X0, X1, pK, 12);
            SeedRound(ref X0, ref X1, X2, X3, pK, 10);
            SeedRound(ref X2, ref X3, X0, X1, pK, 8);
            SeedRound(ref X0, ref X1, X2, X3, pK, 6);
            SeedRound(ref X2, ref X3, X0, X1, pK, 4);
            SeedRound(ref X0, ref X1, X2, X3, pK, 2);
            SeedRound(ref X2, ref X3, X0, X1, pK, 0);
            X0 = EndianChange(X0);
            X1 = EndianChange(X1);
            X2 = EndianChange(X2);
            X3 = EndianChange(X3);

            Buffer.BlockCopy(BitConverter.GetBytes(X2), 0, pData, 0, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(X3), 0, pData, 4, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(X0), 0, pData, 8, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(X1), 0, pData, 12, 4);
        }

        /// <summary>
        /// XORs operand2 into operand1 in place, four bytes at a time. operand1's length must be a
        /// multiple of 4 and operand2 at least as long. Otherwise BitConverter.ToUInt32 throws
        /// ArgumentException on the last partial step.
        /// </summary>
        static void XorByte(ref byte[] operand1, byte[] operand2)
        {
            for (int i = 0; i < operand1.Length; i += 4)
            {
                Buffer.BlockCopy(BitConverter.GetBytes((UInt32)(BitConverter.ToUInt32(operand1, i) ^ BitConverter.ToUInt32(operand2, i))), 0, operand1, i, 4);
            }
        }

        /// <summary>
        /// Text becomes bytes through Encoding.Default and is zero-filled to a multiple of 16. Each
        /// 16-byte block is encrypted separately with the same round keys and no chaining value,
        /// and the result is Base64. Example: 20 bytes give nLen = (20+15)/16*16 = 32, so 12 zero
        /// bytes are added and 44 Base64 characters are returned. An empty string gives no blocks
        /// and an empty result.
        /// </summary>
        public string Encrypt(string Data1)
        {
            byte[] bData = System.Text.Encoding.Default.GetBytes(Data1);
            // Rounds up to whole blocks: 16 stays 16 and 17 becomes 32.
            int nLen = (bData.Length + 15) / 16 * 16;
            int len = bData.Length;
            byte[] pData = new byte[nLen];
            Buffer.BlockCopy(bData, 0, pData, 0, len);
            // Round keys are rebuilt from bKey on every call.
            UInt32[] RoundKey = new uint[32];

            SeedEncRoundKey(ref RoundKey, bKey);

            for (int i = 0; i < nLen; i += 16)
            {
                // Each block is copied into a fresh 16-byte buffer because SeedEncryptBlock works
                // on offsets 0 to 15.
                byte[] bPlain = new byte[16];
                Buffer.BlockCopy(pData, i, bPlain, 0, 16);
                SeedEncryptBlock(ref bPlain, RoundKey);
                Buffer.BlockCopy(bPlain, 0, pData, i, 16);
            }
            return Convert.ToBase64String(pData);
        }

        /// <summary>
        /// Reverses Encrypt. It Base64-decodes (FormatException on malformed input) and zero-fills
        /// to a multiple of 16, which does nothing for Encrypt output. It then decrypts block by
        /// block and decodes all nLen bytes with Encoding.Default. Text round-trips only with the
        /// same key string and the same Encoding.Default at both ends.
        /// </summary>
        public string Decrypt(string Data1)
        {
            byte[] bData = Convert.FromBase64String(Data1);
            int nLen = (bData.Length + 15) / 16 * 16;// 16의 배수
            int len = bData.Length;
            byte[] pData = new byte[nLen];
            Buffer.BlockCopy(bData, 0, pData, 0, len);
            UInt32[] RoundKey = new uint[32];

            // The same schedule as encryption serves here because SeedDecryptBlock walks the pairs
            // in reverse, so no separate decryption keys are needed.
            SeedEncRoundKey(ref RoundKey, bKey);

            for (int i = 0; i < nLen; i += 16)
            {
                byte[] bBuff = new byte[16];
                Buffer.BlockCopy(pData, i, bBuff, 0, 16);
                SeedDecryptBlock(ref bBuff, RoundKey);
                Buffer.BlockCopy(bBuff, 0, pData, i, 16);
            }
            return System.Text.Encoding.Default.GetString(pData);
        }

        /// <summary>
        /// Takes the text between the first '{' and the last '}' and splits it on commas. It
        /// concatenates the two characters after "0x" from each item that is exactly four
        /// characters long and starts with a lowercase "0x". Those two characters are not checked
        /// to be hex digits. Example: "{0x1A,0x2B, 0x3C,12}" gives "1A2B", because " 0x3C" is five
        /// characters. With no '{', start is -1 and the text runs from index 0. With no '}', or a
        /// '}' before the '{', Substring receives a negative length and throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string clearTag(string s)
        {
            StringBuilder sb = new StringBuilder();
            int start = s.IndexOf('{');
            int end = s.LastIndexOf('}');
            s = s.Substring(start + 1, end - start - 1);
            var list = s.Split(',');
            foreach (var item in list)
            {
                if (item.Length == 4 && item.StartsWith("0x"))
                {
                    sb.Append(item.Substring(2));
                }
            }
            return sb.ToString();
        }
    }

    ///DES암호화 클래스
    public class TankDES
    {
        private string strKeyWord = null;
        /// <summary>
        /// One provider per instance, with the library defaults of CBC mode and PKCS7 padding. Each
        /// call builds a fresh transform from the current Key and IV, so every message starts from
        /// the same IV.
        /// </summary>
        DESCryptoServiceProvider des = new DESCryptoServiceProvider();

        public TankDES(string sPassword)
        {
            // DES needs an 8-byte key, so sPassword must encode to exactly 8 ASCII bytes or the
            // Key setter throws. Non-ASCII characters become '?' under ASCII encoding. The IV
            // reuses the same bytes.
            des.Key = System.Text.Encoding.ASCII.GetBytes(sPassword);
            des.IV = System.Text.Encoding.ASCII.GetBytes(sPassword);
        }

        public string EncryptKeyWord
        {
            get { return strKeyWord; }
            set { strKeyWord = value; }
        }

        //DES 암호화
        public string Encrypt(string data)
        {
            //바이트로 변환
            byte[] inputByteArray = Encoding.GetEncoding("ks_c_5601-1987").GetBytes(data);

            // CryptoStream writes through to ms, and FlushFinalBlock must run before ms is read
            // because it pads and emits the last block. With PKCS7 the output is always whole
            // 8-byte blocks and longer than the input: 5 bytes give 8, and 8 bytes give 16.
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();

            StringBuilder ret = new StringBuilder();
            // Each ciphertext byte becomes two uppercase hex digits, so 16 bytes give 32
            // characters.
            foreach (byte b in ms.ToArray())
            {
                ret.AppendFormat("{0:X2}", b);
            }

            return ret.ToString();
        }

        /// <summary>
        /// Parses the hex from Encrypt back into bytes, two characters per byte, then decrypts with
        /// the same key and IV and decodes with the same code page. An odd final character is
        /// ignored because Length / 2 rounds down. A pair that is not hex makes Convert.ToInt32
        /// throw FormatException.
        /// </summary>
        public string Decrypt(string data)
        {
            //총 길이의 1/2 길이의 배열 선언
            byte[] bt = new byte[data.Length / 2];
            int len, si;
            for (len = 0; len < data.Length / 2; len++)
            {
                si = Convert.ToInt32(data.Substring(len * 2, 2), 16);
                // Hex에서 int형으로 변경. 2byte -> 1byte

                bt[len] = (byte)si;
            }

            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(bt, 0, bt.Length);
            // FlushFinalBlock checks and removes the PKCS7 padding. Input that is not whole 8-byte
            // blocks, a different key, or altered ciphertext generally makes it throw
            // CryptographicException.
            cs.FlushFinalBlock();

            Encoding euckr = Encoding.GetEncoding("ks_c_5601-1987");
            // Must be the same code page Encrypt used, or non-ASCII text decodes to different
            // characters.
            char[] bData = euckr.GetChars(ms.ToArray());

            StringBuilder result = new StringBuilder();
            result.Append(bData);

            return result.ToString();
        }
    }
}
