/*
 * Type codes as public string fields, grouped by region, plus PelretecEnum message codes for the
 * design commands. EqualTypeSelectionFilter compares node types against such codes with exact,
 * case-sensitive equality. GetPelretecType upper-cases a code and shortens it before looking it
 * up. Nearly every value equals its field name, and the exceptions are noted where they occur.
 */
namespace Pelretec.FrameWork
{
    /// <summary>
    /// Holds only static members; no instance is needed to read any code.
    /// </summary>
    public class PdmsTypeManager
    {
        /// <summary>
        /// The strings are static readonly, not const. Their values are read at run time, so they
        /// cannot serve as switch case labels or attribute arguments, and assemblies that use them
        /// see a changed value without being recompiled.
        /// </summary>
        public static readonly string SPWL = "SPWL";
        public static readonly string SPEC = "SPEC";
        /// <summary>
        /// Matching is exact: EqualTypeSelectionFilter's IndexOf uses string equality, so a node
        /// whose Type is "sele" would not match SELE.
        /// </summary>
        public static readonly string SELE = "SELE";
        public static readonly string SPCO = "SPCO";
        public static readonly string TEXT = "TEXT";
        public static readonly string CATA = "CATA";
        public static readonly string SECT = "SECT";
        public static readonly string CATE = "CATE";
        public static readonly string STSE = "STSE";
        public static readonly string STCA = "STCA";
        public static readonly string SCOM = "SCOM";

        
        /// <summary>
        /// Most codes are four upper-case letters. GetPelretecType tries a code, then keeps
        /// dropping its last character down to two, so a longer unregistered code falls back to its
        /// first registered prefix.
        /// </summary>
        public static readonly string SPRF = "SPRF";
        public static readonly string JOIN = "JOIN";
        public static readonly string SFIT = "SFIT";
        public static readonly string PTSE = "PTSE";
        public static readonly string PTSS = "PTSS";
        public static readonly string PTAX = "PTAX";
        public static readonly string PTCA = "PTCA";
        public static readonly string PTMI = "PTMI";
        public static readonly string PLIN = "PLIN";
        public static readonly string GMSE = "GMSE";
        public static readonly string NGMS = "NGMS";
        public static readonly string GMSS = "GMSS";
        public static readonly string MBOL = "MBOL";
        public static readonly string DTAB = "DTAB";

        public static readonly string BLIS = "BLIS";
        public static readonly string BLTA = "BLTA";
        public static readonly string MBLI = "MBLI";
        public static readonly string LTAB = "LTAB";
        public static readonly string SBOL = "SBOL";

        public static readonly string BTSE = "BTSE";
        public static readonly string BLTP = "BLTP";
        public static readonly string SMTE = "SMTE";
        public static readonly string SDTE = "SDTE";
        public static readonly string DTSE = "DTSE";
        public static readonly string DATA = "DATA";

        /// <summary>
        /// Each code in these blocks is followed by a partner spelled N plus its first three
        /// letters, for example SLOO and NSLO, or SCON and NSCO.
        /// </summary>
        public static readonly string SLOO = "SLOO";
        public static readonly string NSLO = "NSLO";
        public static readonly string SBOX = "SBOX";
        public static readonly string NSBO = "NSBO";
        public static readonly string SCTO = "SCTO";
        public static readonly string NSCT = "NSCT";

        public static readonly string SCON = "SCON";
        public static readonly string NSCO = "NSCO";
        public static readonly string SDIS = "SDIS";
        public static readonly string NSDI = "NSDI";
        public static readonly string SDSH = "SDSH";
        public static readonly string NSDS = "NSDS";

        public static readonly string SEXT = "SEXT";
        public static readonly string NSEX = "NSEX";

        /// <summary>
        /// Same pairing as above: LCYL with NLCY, LPYR with NLPY.
        /// </summary>
        public static readonly string LCYL = "LCYL";
        public static readonly string NLCY = "NLCY";
        public static readonly string LPYR = "LPYR";
        public static readonly string NLPY = "NLPY";

        public static readonly string SRTO = "SRTO";
        public static readonly string NSRT = "NSRT";
        public static readonly string SREV = "SREV";
        public static readonly string NSRE = "NSRE";

        public static readonly string SCYL = "SCYL";
        public static readonly string NSCY = "NSCY";

        public static readonly string SSLC = "SSLC";
        public static readonly string NSSL = "NSSL";

        public static readonly string LSNO = "LSNO";
        public static readonly string NLSN = "NLSN";
        public static readonly string SSPH = "SSPH";
        public static readonly string NSSP = "NSSP";

        /// <summary>
        /// TUBE pairs with NTUB in the same N-plus-three-letters pattern.
        /// </summary>
        public static readonly string TUBE = "TUBE";
        public static readonly string NTUB = "NTUB";

        public static readonly string SVER = "SVER";
        /// <summary>
        /// LINE is a prefix of any longer code starting with it, so GetPelretecType on "LINES"
        /// would try LINES first, then LINE.
        /// </summary>
        public static readonly string LINE = "LINE";
        public static readonly string BOXI = "BOXI";
        public static readonly string SANN = "SANN";
        public static readonly string SPRO = "SPRO";
        public static readonly string SREC = "SREC";
        public static readonly string SPVE = "SPVE";

        public static readonly string CCTA = "CCTA";
        public static readonly string COCO = "COCO";
        public static readonly string UNIT = "UNIT";
        public static readonly string MSET = "MSET";
        public static readonly string USEC = "USEC";
        public static readonly string UDEF = "UDEF";
        public static readonly string MTYP = "MTYP";
        public static readonly string ATLI = "ATLI";
        /// <summary>
        /// NOMINB and NBRWLD are six letters. GetPelretecType on NOMINB tries NOMINB, NOMIN, NOMI,
        /// NOM and NO in that order.
        /// </summary>
        public static readonly string NOMINB = "NOMINB";
        public static readonly string NBRWLD = "NBRWLD";


        #region Design Datas
        public static readonly string SITE = "SITE";
        public static readonly string ZONE = "ZONE";
        public static readonly string STRU = "STRU";
        public static readonly string SUBS = "SUBS";

        public static readonly string FRMW = "FRMW";
        public static readonly string SBFR = "SBFR";

        public static readonly string SCTN = "SCTN";
        public static readonly string BEAM = "BEAM";
        public static readonly string COLUMN = "COLUMN";
        public static readonly string STWALL = "STWALL";

        public static readonly string GRID = "GRID";
        /// <summary>
        /// The field names XGRID and YGRID differ from their values XGRD and YGRD. Search for the
        /// value when tracing a stored type.
        /// </summary>
        public static readonly string XGRID = "XGRD";
        public static readonly string YGRID = "YGRD";
        /// <summary>
        /// GRIDLINE is a prefix of GRIDLINES, and GRID of both. If GRIDLINES has no registered
        /// type, GetPelretecType returns GRIDLINE's, and failing that GRID's.
        /// </summary>
        public static readonly string GRIDLINE = "GRIDLINE";
        public static readonly string GRIDLAYER = "GRIDLAYER";
        public static readonly string GRIDLINES = "GRIDLINES";

        public static readonly string PNOD = "PNOD";
        public static readonly string SNOD = "SNOD";
        public static readonly string PORS = "PORS";
        public static readonly string PORI = "PORI";
        public static readonly string LNKS = "LNKS";
        public static readonly string LNKI = "LNKI";
        public static readonly string LCDE = "LCDE";

        public static readonly string RELE = "RELE";
        public static readonly string NOLO = "NOLO";
        public static readonly string NODI = "NODI";

        public static readonly string SPLO = "SPLO";
        public static readonly string SDLO = "SDLO";
        public static readonly string PJOI = "PJOI";
        public static readonly string SJOI = "SJOI";
        public static readonly string PCOJ = "PCOJ";
        public static readonly string SCOJ = "SCOJ";
        public static readonly string SUBJ = "SUBJ";
        public static readonly string FITT = "FITT";
        public static readonly string CMFI = "CMFI";
        public static readonly string FIXING = "FIXING";
        public static readonly string SBFI = "SBFI";

        /// <summary>
        /// GENSEC, POINSP, JLDATU and PLDATU are six letters. POINSP starts with POIN, so if POINSP
        /// were unregistered, GetPelretecType would try POINS and then return POIN's type.
        /// </summary>
        public static readonly string GENSEC = "GENSEC";
        public static readonly string SPINE = "SPINE";
        public static readonly string POINSP = "POINSP";
        public static readonly string CURVE = "CURVE";
        public static readonly string JLDATU = "JLDATU";
        public static readonly string PLDATU = "PLDATU";
        public static readonly string PANE = "PANE";
        public static readonly string PLOO = "PLOO";
        public static readonly string PAVE = "PAVE";
        public static readonly string PALJ = "PALJ";
        public static readonly string SELJ = "SELJ";
        public static readonly string SEVE = "SEVE";
        public static readonly string PFIT = "PFIT";

        public static readonly string CMPF = "CMPF";
        public static readonly string COFI = "COFI";
        public static readonly string EQUI = "EQUI";
        public static readonly string SUBE = "SUBE";
        public static readonly string LOAP = "LOAP";

        public static readonly string TPWL = "TPWL";
        public static readonly string TMAR = "TMAR";
        public static readonly string TMPL = "TMPL";

        public static readonly string DDAR = "DDAR";
        public static readonly string DDSE = "DDSE";
        public static readonly string DDAT = "DDAT";

        public static readonly string DPSE = "DPSE";
        public static readonly string DPSP = "DPSP";
        public static readonly string DPCA = "DPCA";
        public static readonly string DPCY = "DPCY";

        public static readonly string VVALUE = "VVALUE";
        public static readonly string ATTRRL = "ATTRRL";

        //设计原始物体
        public static readonly string NOZZ = "NOZZ";
        /// <summary>
        /// BOX is three letters and a prefix of BOXI, so GetPelretecType("BOXI") falls back to BOX
        /// when BOXI is unregistered.
        /// </summary>
        public static readonly string BOX = "BOX";
        public static readonly string SNOU = "SNOU";
        public static readonly string CYLI = "CYLI";
        public static readonly string CONE = "CONE";
        public static readonly string DISH = "DISH";
        public static readonly string PYRA = "PYRA";
        public static readonly string SLCY = "SLCY";
        public static readonly string CTOR = "CTOR";
        public static readonly string RTOR = "RTOR";

        /// <summary>
        /// Each of these is N plus the first three letters of a primitive above, for example NBOX
        /// for BOX, NSNO for SNOU and NCTO for CTOR.
        /// </summary>
        public static readonly string NBOX = "NBOX";
        public static readonly string NSNO = "NSNO";
        public static readonly string NCYL = "NCYL";
        public static readonly string NCON = "NCON";
        public static readonly string NDIS = "NDIS";
        public static readonly string NPYR = "NPYR";
        public static readonly string NSLC = "NSLC";
        public static readonly string NCTO = "NCTO";
        public static readonly string NRTO = "NRTO";

        /// <summary>
        /// REVO and NREV follow the N-plus-three-letters pairing, but NXTR is N plus the last three
        /// letters of EXTR.
        /// </summary>
        public static readonly string EXTR = "EXTR";
        public static readonly string NXTR = "NXTR";
        public static readonly string REVO = "REVO";
        public static readonly string NREV = "NREV";
        public static readonly string VERT = "VERT";
        public static readonly string LOOP = "LOOP";
        public static readonly string POHE = "POHE";
        public static readonly string POGO = "POGO";
        public static readonly string POIN = "POIN";
        public static readonly string IPOI = "IPOI";
        public static readonly string TANP = "TANP";

        /// <summary>
        /// POLYHE pairs with NPOLYH, which is N plus its first five letters. R_PRIM keeps its
        /// underscore, which upper-casing in GetPelretecType leaves unchanged.
        /// </summary>
        public static readonly string POLYHE = "POLYHE";
        public static readonly string NPOLYH = "NPOLYH";
        public static readonly string POLPTL = "POLPTL";
        public static readonly string POLFAC = "POLFAC";
        public static readonly string POLOOP = "POLOOP";
        public static readonly string LOOPTS = "LOOPTS";
        public static readonly string DRAW = "DRAW";
        public static readonly string R_PRIM = "R_PRIM";
        #endregion

        //管道
        public static readonly string PIPE = "PIPE";
        public static readonly string HVAC = "HVAC";
        public static readonly string BRAN = "BRAN";
        public static readonly string ELBO = "ELBO";
        public static readonly string BEND = "BEND";
        /// <summary>
        /// TEE is three letters, and TEESETON's value is TESO rather than its field name.
        /// GetPelretecType("TESO") tries TESO, TES and TE, so it never reaches TEE.
        /// </summary>
        public static readonly string TEE = "TEE";
        public static readonly string TEESETON = "TESO";
        public static readonly string VALV = "VALV";
        public static readonly string REDU = "REDU";
        public static readonly string FLAN = "FLAN";
        public static readonly string CROS = "CROS";
        public static readonly string GASK = "GASK";
        public static readonly string DUCT = "DUCT";
        public static readonly string VENT = "VENT";
        public static readonly string FTUB = "FTUB";
        /// <summary>
        /// SHU, like CAP, TEE and AHU, is three letters, so codes starting with it resolve to its
        /// type when their own code is unregistered.
        /// </summary>
        public static readonly string SHU = "SHU";
        public static readonly string COUP = "COUP";
        public static readonly string CLOS = "CLOS";
        public static readonly string OLET = "OLET";
        public static readonly string LJSE = "LJSE";
        public static readonly string CAP = "CAP";

        public static readonly string FBLI = "FBLI";
        public static readonly string VTWA = "VTWA";
        public static readonly string VFWA = "VFWA";
        public static readonly string TRAP = "TRAP";
        public static readonly string FILT = "FILT";
        public static readonly string WELD = "WELD";
        public static readonly string PCOM = "PCOM";
        public static readonly string UNIO = "UNIO";
        public static readonly string INST = "INST";
        public static readonly string ATTA = "ATTA";

        public static readonly string TAPE = "TAPE";
        public static readonly string TRNS = "TRNS";
        public static readonly string STRT = "STRT";
        public static readonly string OFST = "OFST";
        public static readonly string PLEN = "PLEN";
        public static readonly string PLAT = "PLAT";
        public static readonly string THRE = "THRE";

        public static readonly string BRCO = "BRCO";
        public static readonly string MESH = "MESH";
        public static readonly string GRIL = "GRIL";
        public static readonly string COWL = "COWL";
        public static readonly string DAMP = "DAMP";
        public static readonly string HFAN = "HFAN";
        public static readonly string SILE = "SILE";
        public static readonly string BATT = "BATT";
        public static readonly string AHU = "AHU";
        public static readonly string STIF = "STIF";
        public static readonly string HACC = "HACC";
        public static readonly string HSAD = "HSAD";//HVAC-Square-Adjustable-Duct

        public static readonly string IDAM = "IDAM"; //调整单元 (膨胀节)
        /// <summary>
        /// At two letters TP is as short as GetPelretecType goes. Any code starting with TP, TPWL
        /// included, resolves to TP's type when its own code is unregistered.
        /// </summary>
        public static readonly string TP = "TP";     //三通 (不是组件)
        #region 3D Model component prefix
        public static readonly string SPLR = "SPLR"; //3D模型
        public static readonly string SKIR = "SKIR"; //3D模型
        public static readonly string FLEX = "FLEX"; //软管
        public static readonly string TUBI = "TUBI"; //软管
        public static readonly string BOLT = "BOLT";
        #endregion

        /// <summary>
        /// The values BranchHead and BranchTail are mixed case. GetPelretecType upper-cases its
        /// argument and the dictionary compares case-sensitively, so it finds these only under
        /// upper-case keys.
        /// </summary>
        public static readonly string PIPECOMP = "PIPECOMP";//替换后组件
        public static readonly string BRANCHHEAD = "BranchHead";
        public static readonly string BRANCHTAIL = "BranchTail";

        #region Supports

        /// <summary>
        /// ASSEMBLIES is ten letters. GetPelretecType would try eight shorter forms, down to AS,
        /// before returning null.
        /// </summary>
        public static readonly string ASSEMBLIES = "ASSEMBLIES";
        public static readonly string REST = "REST";
        public static readonly string HANG = "HANG";
        public static readonly string PCLA = "PCLA";
        public static readonly string HELE = "HELE";
        public static readonly string SCLA = "SCLA";
        /// <summary>
        /// R_HS keeps its underscore. RLWL and RLST share the prefix RL, the shortest form
        /// GetPelretecType tries for either.
        /// </summary>
        public static readonly string R_HS = "R_HS";
        public static readonly string RLWL = "RLWL";
        public static readonly string RLST = "RLST";
        public static readonly string GRUL = "GRUL";
        #endregion //Supports

        #region Structures
        public static readonly string CARD = "CARD";
        public static readonly string CASE = "CASE";
        public static readonly string CAST = "CAST";
        public static readonly string CASW = "CASW";
        public static readonly string CMPD = "CMPD";
        public static readonly string CMPT = "CMPT";
        public static readonly string CMPW = "CMPW";
        public static readonly string CONS = "CONS";
        public static readonly string CONT = "CONT";
        public static readonly string CONW = "CONW";
        public static readonly string FLUI = "FLUI";
        public static readonly string GROU = "GROU";
        public static readonly string GPWL = "GPWL";
        public static readonly string MATW = "MATW";
        /// <summary>
        /// RUN is three letters and a prefix of RUNW, so RUNW falls back to RUN's type when it is
        /// unregistered.
        /// </summary>
        public static readonly string RUN = "RUN";
        public static readonly string RUNW = "RUNW";
        public static readonly string SOLI = "SOLI";
        public static readonly string TABL = "TABL";
        public static readonly string TUBD = "TUBD";
        public static readonly string TDEN = "TDEN";
        public static readonly string SDEN = "SDEN";
        public static readonly string UWRL = "UWRL";
        public static readonly string UGRO = "UGRO";
        /// <summary>
        /// UDA is three letters, and GetPelretecType on it tries UDA and then UD.
        /// </summary>
        public static readonly string UDA = "UDA";
        #endregion //Structures

        #region Drawing Lists
        public static readonly string DEPT = "DEPT";
        public static readonly string REGI = "REGI";
        public static readonly string SHEE = "SHEE";
        public static readonly string VIEW = "VIEW";

        public static readonly string DLLB = "DLLB";
        public static readonly string IDLI = "IDLI";
        public static readonly string ADDE = "ADDE";
        public static readonly string REME = "REME";
        public static readonly string RPLB = "RPLB";

        /// <summary>
        /// Each R-prefixed code has an H-prefixed counterpart: RRST with HRST, RRUL with HRUL, and
        /// likewise STYL with HSTYL.
        /// </summary>
        public static readonly string RRST = "RRST";
        public static readonly string RRUL = "RRUL";
        public static readonly string STYL = "STYL"; //Style
        public static readonly string HRST = "HRST";
        public static readonly string HRUL = "HRUL";
        public static readonly string HSTYL = "HSTYL"; //HStyle
        #endregion //Drawing Lists

        #region 设计命令代码
        /// <summary>
        /// Message codes of the design commands, as (int) pairs in RegisterMessage: DTCFC is the design
        /// module and each code the PelretecEnum value its command is sent under.
        /// </summary>
        public const PelretecEnum DTCFC = PelretecEnum.DESI;
        /// <summary>
        /// Unlike the strings above these are const. The enum values are compiled into every
        /// caller, so they can be switch case labels, and a change here needs the callers rebuilt.
        /// </summary>
        public const PelretecEnum EQUIPTEAM = PelretecEnum.DesPrimitive;
        public const PelretecEnum EQUIPSYSTEM = PelretecEnum.Equipment;
        public const PelretecEnum STANDARDEQUIPMENT = PelretecEnum.eStandardEuqip;
        public const PelretecEnum SUBEQUIPMENT = PelretecEnum.SubEquipment;
        public const PelretecEnum NOZZLE = PelretecEnum.eMNozzleSpco;
        public const PelretecEnum NOZZLEFLANGE = PelretecEnum.DesNozzle;
        public const PelretecEnum EQUIPBOX = PelretecEnum.GTDesBox;
        public const PelretecEnum EQUIPCONE = PelretecEnum.GTDesCone;
        public const PelretecEnum EQUIPDISH = PelretecEnum.GTDesDish;
        public const PelretecEnum EQUIPCYLIND = PelretecEnum.GTDesCylinder;
        public const PelretecEnum EQUIPSLCYLI = PelretecEnum.GTDesSLCylinder;
        public const PelretecEnum EQUIPPYRAMI = PelretecEnum.GTDesPyramid;
        public const PelretecEnum EQUIPSNOUT = PelretecEnum.GTDesSnout;
        public const PelretecEnum EQUIPCTORUS = PelretecEnum.GTDesCircularTorus;
        public const PelretecEnum EQUIPRTORUS = PelretecEnum.GTDesRectangularTorus;
        public const PelretecEnum EQUIPEXTRUSI = PelretecEnum.DesExtrusion;
        public const PelretecEnum EQUIPREVOLUTI = PelretecEnum.DesRevolution;
        /// <summary>
        /// Each NEGETIVE entry mirrors an EQUIP primitive above, mapping a GTDes value to its
        /// GTNDes counterpart, or DesExtrusion and DesRevolution to their NDes forms. The list
        /// holds eleven of each.
        /// </summary>
        public const PelretecEnum NEGETIVEEQUIPBOX = PelretecEnum.GTNDesBox;
        public const PelretecEnum NEGETIVEEQUIPCONE = PelretecEnum.GTNDesCone;
        public const PelretecEnum NEGETIVEEQUIPDISH = PelretecEnum.GTNDesDish;
        public const PelretecEnum NEGETIVEEQUIPCYLIND = PelretecEnum.GTNDesCylinder;
        public const PelretecEnum NEGETIVEEQUIPSLC = PelretecEnum.GTNDesSLCylinder;
        public const PelretecEnum NEGETIVEEQUIPPYR = PelretecEnum.GTNDesPyramid;
        public const PelretecEnum NEGETIVEEQUIPSN = PelretecEnum.GTNDesSnout;
        public const PelretecEnum NEGETIVEEQUIPCTOR = PelretecEnum.GTNDesCircularTorus;
        public const PelretecEnum NEGETIVEEQUIPRTOR = PelretecEnum.GTNDesRectangularTorus;
        public const PelretecEnum NEGETIVEEQUIPEXTR = PelretecEnum.NDesExtrusion;
        public const PelretecEnum NEGETIVEEQUIPREVO = PelretecEnum.NDesRevolution;
        public const PelretecEnum POINTORIENT = PelretecEnum.ePointOrientModify;
        public const PelretecEnum ELEVATIONCONNE = PelretecEnum.eExplicitConnect;
        public const PelretecEnum POINTIPCON = PelretecEnum.eIPPointConnect;
        public const PelretecEnum EQUIPMENTEXPLICI = PelretecEnum.eEquipExplicitMove;
        public const PelretecEnum EQUIPMENGENERALP = PelretecEnum.eEquipGeneralMove;
        public const PelretecEnum EQUIPMENTRECTI = PelretecEnum.eEquipThrough;
        public const PelretecEnum EQUIPMENTCLEAR = PelretecEnum.eEquipClearance;
        public const PelretecEnum EQUIPMENTTOWARD = PelretecEnum.eEquipTowards;
        public const PelretecEnum IDEQUIPORIG = PelretecEnum.eIDEquipOrigin;
        public const PelretecEnum ECEQUIPORIG = PelretecEnum.eExplicitEquipOrigin;
        public const PelretecEnum REPRESE = PelretecEnum.eRepresent;
        public const PelretecEnum SHARE = PelretecEnum.eSlidPrimitive;
        #endregion
    }
}
