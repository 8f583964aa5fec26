using System;

namespace Pelretec.P3e
{
	/// <summary>
	/// TASK for project - a mapping class to TASK table in P3E database
	/// </summary>
	public class Task : P3eBaseObject
	{
		#region Member Variables
        /// <summary>
        /// Every property is declared virtual so that NHibernate can build lazy-loading proxies of
        /// this class; a non-virtual member would bypass the proxy and read an unloaded field. The
        /// fields are protected rather than private so that subclasses, including generated
        /// proxies, can reach them.
        /// </summary>
        protected int taskId;
        protected string 	m_strAccountcodelist;
        protected string 	m_strAccountlist;
        /// <summary>
        /// Numeric fields default to 0 and string fields default to null until they are loaded or
        /// set. A zero cost or count therefore looks the same as a value that was never filled in.
        /// </summary>
        protected double 	m_dbActcost;
        protected double 	m_dbActdrtnhrcnt;
        /// <summary>
        /// DateTime fields are value types and cannot hold null. A date that was never assigned
        /// reads as DateTime.MinValue, so callers must treat that value as "no date" rather than as
        /// a real date.
        /// </summary>
        protected DateTime 	m_DateTimeActenddate;
        protected double 	m_dbActequipcost;
        protected double 	m_dbActequipqty;
        protected double 	m_dbActexpensecost;
        protected double 	m_dbActmatcost;
        protected double 	m_dbActpctspent;
        protected DateTime 	m_DateTimeActstartdate;
        protected double 	m_dbActthisperequipcost;
        protected double 	m_dbActthisperequipqty;
        protected double 	m_dbActthispermatcost;
        protected double 	m_dbActthisperworkcost;
        protected double 	m_dbActthisperworkqty;
        protected double 	m_dbActworkcost;
        protected double 	m_dbActworkqty;
        protected int 		m_nActivecnt;
        /// <summary>
        /// The earned-value figures (ACWP, BCWP, BCWS, CPI, SPI, CV, SV, EAC, ETC, VAC, TCPI and
        /// their work variants) are stored values only. Nothing in this class derives one from
        /// another. For example, setting BCWP to 80 and ACWP to 100 does not change CPI to 0.8;
        /// each figure must be assigned on its own.
        /// </summary>
        protected double 	m_dbACWP;
        /// <summary>
        /// Flag columns such as this one are kept as raw strings, not bools, so comparisons must
        /// use the exact stored text.
        /// </summary>
        protected string 	m_strAutocomputeactflag;
        protected double 	m_dbAV;
        protected double 	m_dbAvwork;
        protected double 	m_dbBAC;
        protected double 	m_dbBacwork;
        protected int 		m_nBaseactivecnt;
        protected int 		m_nBasecompletecnt;
        protected double 	m_dbBasecost;
        protected double 	m_dbBasedrtnhrcnt;
        protected DateTime 	m_DateTimeBaseenddate;
        protected double 	m_dbBaseequipcost;
        protected double 	m_dbBaseequipqty;
        protected double 	m_dbBaseexpensecost;
        protected double 	m_dbBasematcost;
        protected int 		m_nBasenotstartedcnt;
        protected DateTime 	m_DateTimeBasestartdate;
        /// <summary>
        /// Basetaskid, Basetaskid1 and Basetaskid2 are independent columns, and this class never
        /// keeps them in step.
        /// </summary>
        protected int 		m_nBasetaskid;
        protected int 		m_nBasetaskid1;
        protected int 		m_nBasetaskid2;
        protected double 	m_dbBaseworkcost;
        protected double 	m_dbBaseworkqty;
        protected double 	m_dbBCWP;
        protected double 	m_dbBCWS;
        protected double 	m_dbCalcphyscompletepct;
        protected int 		m_nClndrid;
        protected int 		m_nCompletecnt;
        protected double 	m_dbCompletepct;
        protected string 	m_strCompletepcttype;
        protected double 	m_dbCostcompletepct;
        protected double 	m_dbCPI;
        protected double 	m_dbCpiwork;
        protected DateTime 	m_DateTimeCreatedate;
        protected string 	m_strCreateuser;
        protected string 	m_strCriticalflag;
        protected DateTime 	m_DateTimeCstrdate;
        protected DateTime 	m_DateTimeCstrdate2;
        protected string 	m_strCstrtype;
        protected string 	m_strCstrtype2;
        protected double 	m_dbCV;
        protected double 	m_dbCvwork;
        protected double 	m_dbCVI;
        protected double 	m_dbCviwork;
        protected string 	m_strDrivingpathflag;
        protected double 	m_dbDrtncompletepct;
        protected double 	m_dbDrtnpctspent;
        protected string 	m_strDurationtype;
        protected double 	m_dbEAC;
        protected double 	m_dbEacwork;
        protected DateTime 	m_DateTimeEarlyenddate;
        protected DateTime 	m_DateTimeEarlystartdate;
        protected double 	m_dbEffortcompletepct;
        protected DateTime 	m_DateTimeEnddate;
        protected double 	m_dbEquipcompletepct;
        protected double 	m_dbEquipcostcompletepct;
        protected double 	m_dbEstwt;
        protected double 	m_dbETC;
        protected double 	m_dbEtcworkqty;
        protected DateTime 	m_DateTimeExpectenddate;
        protected double 	m_dbExpensecompletepct;
        protected DateTime 	m_DateTimeExternalearlystartdate;
        protected DateTime 	m_DateTimeExternallateenddate;
        protected int 		m_nFloatpath;
        protected int 		m_nFloatpathorder;
        protected double 	m_dbFreefloathrcnt;
        /// <summary>
        /// Inside this class the simple name Guid resolves to this string property, not to
        /// System.Guid. Code added here that needs the System.Guid type must qualify it in full.
        /// </summary>
        protected string 	m_strGuid;
        protected string 	m_strInputlist;
        protected DateTime 	m_DateTimeLateenddate;
        protected DateTime 	m_DateTimeLatestartdate;
        protected string 	m_strLockplanflag;
        protected double 	m_dbMatcostcompletepct;
        protected int 		m_nNotstartedcnt;
        protected double 	m_dbPerfmcompletepct;
        protected double 	m_dbPerfmworkqty;
        protected string 	m_strPredlist;
        protected int 		m_nPrimarybaseactivecnt;
        protected int 		m_nPrimarybasecompletecnt;
        protected double 	m_dbPrimarybasecost;
        protected double 	m_dbPrimarybasedrtnhrcnt;
        protected DateTime 	m_DateTimePrimarybaseenddate;
        protected double 	m_dbPrimarybaseequipcost;
        protected double 	m_dbPrimarybaseequipqty;
        protected double 	m_dbPrimarybaseexpensecost;
        protected double 	m_dbPrimarybasematcost;
        protected int 		m_nPrimarybasenotstartedcnt;
        protected DateTime 	m_DateTimePrimarybasestartdate;
        protected double 	m_dbPrimarybaseworkcost;
        protected double 	m_dbPrimarybaseworkqty;
        protected string 	m_strPrioritytype;
        protected int 		m_nProjbasetaskid;
        protected int 		m_nProjid;
        protected DateTime 	m_DateTimeReenddate;
        protected DateTime 	m_DateTimeRemlateenddate;
        protected DateTime 	m_DateTimeRemlatestartdate;
        protected double 	m_dbRemaincost;
        protected double 	m_dbRemaindrtnhrcnt;
        protected double 	m_dbRemainequipcost;
        protected double 	m_dbRemainequipqty;
        protected double 	m_dbRemainexpensecost;
        protected double 	m_dbRemainfloathrcnt;
        protected double 	m_dbRemainmatcost;
        protected double 	m_dbRemainworkcost;
        protected double 	m_dbRemainworkqty;
        protected string 	m_strResourcecodelist;
        protected string 	m_strResourcelist;
        protected DateTime 	m_DateTimeRestartdate;
        protected DateTime 	m_DateTimeResumedate;
        protected string 	m_strRevfdbkflag;
        protected DateTime 	m_DateTimeReviewenddate;
        protected string 	m_strReviewtype;
        protected string 	m_strRolecodelist;
        protected string 	m_strRolelist;
        protected int 		m_nRowcount;
        protected int 		m_nRsrcid;
        protected double 	m_dbSchedcompletepct;
        protected double 	m_dbSchedworkqty;
        protected DateTime 	m_DateTimeSecondarybaseenddate;
        protected DateTime 	m_DateTimeSecondarybasestartdate;
        protected double 	m_dbSPI;
        protected double 	m_dbSpiwork;
        protected DateTime 	m_DateTimeStartdate;
        protected string 	m_strStatuscode;
        protected int 		m_nStepactivecnt;
        protected int 		m_nStepcnt;
        protected int 		m_nStepcompletecnt;
        protected int 		m_nStepnotstartedcnt;
        protected string 	m_strSucclist;
        protected DateTime 	m_DateTimeSuspenddate;
        protected double 	m_dbSV;
        protected double 	m_dbSvwork;
        protected double 	m_dbSVI;
        protected double 	m_dbSviwork;
        protected double 	m_dbTargetcost;
        protected double 	m_dbTargetdrtnhrcnt;
        protected DateTime 	m_DateTimeTargetenddate;
        protected double 	m_dbTargetequipcost;
        protected double 	m_dbTargetequipqty;
        protected double 	m_dbTargetexpensecost;
        protected double 	m_dbTargetmatcost;
        protected DateTime 	m_DateTimeTargetstartdate;
        protected double 	m_dbTargetworkcost;
        protected double 	m_dbTargetworkqty;
        protected string 	m_strTaskcode;
        protected string 	m_strTaskfdbk;
        protected string 	m_strTaskname;
        protected string 	m_strTasknote;
        protected string 	m_strTasktype;
        protected int 		m_nTaskrsrccnt;
        protected double 	m_dbTCPI;
        protected DateTime 	m_DateTimeTertiarybaseenddate;
        protected DateTime 	m_DateTimeTertiarybasestartdate;
        protected string 	m_strTmplguid;
        protected double 	m_dbTotalcost;
        protected double 	m_dbTotaldrtnhrcnt;
        protected double 	m_dbTotalequipcost;
        protected double 	m_dbTotalequipqty;
        protected double 	m_dbTotalexpensecost;
        protected double 	m_dbTotalfloathrcnt;
        protected double 	m_dbTotalmatcost;
        protected double 	m_dbTotalworkcost;
        protected double 	m_dbTotalworkqty;
        protected DateTime 	m_DateTimeUpdatedate;
        protected string 	m_strUpdateuser;
        protected DateTime 	m_DateTimeUserenddate2;
        protected DateTime 	m_DateTimeUserenddate3;
        protected DateTime 	m_DateTimeUserenddate4;
        protected DateTime 	m_DateTimeUserenddate5;
        protected DateTime 	m_DateTimeUserenddate6;
        protected DateTime 	m_DateTimeUserenddate7;
        protected DateTime 	m_DateTimeUserenddate8;
        protected double 	m_dbUserfield130;
        protected string 	m_strUserfield135;
        protected string 	m_strUserfield141;
        protected DateTime 	m_DateTimeUserfield142;
        protected int 		m_nUserfield145;
        protected int 		m_nUserid;
        protected int 		m_nUserinteger1;
        protected int 		m_nUserinteger2;
        protected int 		m_nUserinteger3;
        protected int 		m_nUserinteger4;
        protected int 		m_nUserinteger5;
        protected int 		m_nUserinteger6;
        protected int 		m_nUserinteger7;
        protected int 		m_nUserinteger8;
        protected double 	m_dbUsernumber1;
        protected double 	m_dbUsernumber2;
        protected double 	m_dbUsernumber3;
        protected double 	m_dbUsernumber4;
        protected double 	m_dbUsernumber5;
        protected double 	m_dbUsernumber6;
        protected double 	m_dbUsernumber7;
        protected double 	m_dbUsernumber8;
        protected DateTime 	m_DateTimeUserstartdate1;
        protected DateTime 	m_DateTimeUserstartdate2;
        protected DateTime 	m_DateTimeUserstartdate3;
        protected DateTime 	m_DateTimeUserstartdate4;
        protected DateTime 	m_DateTimeUserstartdate5;
        protected DateTime 	m_DateTimeUserstartdate6;
        protected DateTime 	m_DateTimeUserstartdate7;
        protected DateTime 	m_DateTimeUserstartdate8;
        protected string 	m_strUsertext1;
        protected string 	m_strUsertext2;
        protected string 	m_strUsertext3;
        protected string 	m_strUsertext4;
        protected string 	m_strUsertext5;
        protected string 	m_strUsertext6;
        protected string 	m_strUsertext7;
        protected string 	m_strUsertext8;
        protected double 	m_dbVAC;
        protected double 	m_dbVacwork;
        protected double 	m_dbVarcost;
        protected double 	m_dbVardrtnhrcnt;
        protected double 	m_dbVarenddatedrtnhrcnt;
        protected double 	m_dbVarequipcost;
        protected double 	m_dbVarequipqty;
        protected double 	m_dbVarexpensecost;
        protected double 	m_dbVarmatcost;
        protected double 	m_dbVarprimarycost;
        protected double 	m_dbVarprimarydrtnhrcnt;
        protected double 	m_dbVarprimaryenddatedrtnhrcnt;
        protected double 	m_dbVarprimaryequipcost;
        protected double 	m_dbVarprimaryequipqty;
        protected double 	m_dbVarprimaryexpensecost;
        protected double 	m_dbVarprimarymatcost;
        protected double 	m_dbVarprimarystartdatedrtnhrcnt;
        protected double 	m_dbVarprimaryworkcost;
        protected double 	m_dbVarprimaryworkqty;
        protected double 	m_dbVarstartdatedrtnhrcnt;
        protected double 	m_dbVarworkcost;
        protected double 	m_dbVarworkqty;
        protected int 		m_nWbsid;
        protected string 	m_strWbsname;
        protected string 	m_strWbspath;
        protected double 	m_dbWorkcompletepct;
        protected double 	m_dbWorkcostcompletepct;
	    #endregion

        #region Properties


        /// <summary>
        /// This is the row identifier. ObjId returns it, so a Task that has not been loaded or
        /// assigned reports 0.
        /// </summary>
        public virtual int Taskid
        {
            get { return taskId; }
            set { taskId = value; }
        }

        /// <summary>
        /// NHibernate needs a parameterless constructor to create instances when it loads rows. The
        /// constructor sets no values, so every field starts at its type default.
        /// </summary>
        public Task()
            : base()
        {

        }
        
        /// <summary>
        ///	ACCOUNTCODELIST property
        ///	Mapped to ACCOUNTCODELIST in the P6 Project
            /// </summary>
        public virtual string 	Accountcodelist
        { 	
		    get { return m_strAccountcodelist; }
		    set { m_strAccountcodelist = value;}
        }

	    /// <summary>
	    ///	ACCOUNTLIST property
	    ///	Mapped to ACCOUNTLIST in the P6 Project
        /// </summary>
        public virtual string 	Accountlist
        { 	
		    get { return m_strAccountlist; }
		    set { m_strAccountlist = value;}
        }

	    /// <summary>
	    ///	ACTCOST property
	    ///	Mapped to ACTCOST in the P6 Project
        /// </summary>
        public virtual double 	Actcost
        { 	
		    get { return m_dbActcost; }
		    set { m_dbActcost = value;}
        }

	    /// <summary>
	    ///	ACTDRTNHRCNT property
	    ///	Mapped to ACTDRTNHRCNT in the P6 Project
        /// </summary>
        public virtual double 	Actdrtnhrcnt
        { 	
		    get { return m_dbActdrtnhrcnt; }
		    set { m_dbActdrtnhrcnt = value;}
        }

	    /// <summary>
	    ///	ACTENDDATE property
	    ///	Mapped to ACTENDDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Actenddate
        { 	
		    get { return m_DateTimeActenddate; }
		    set { m_DateTimeActenddate = value;}
        }

	    /// <summary>
	    ///	ACTEQUIPCOST property
	    ///	Mapped to ACTEQUIPCOST in the P6 Project
        /// </summary>
        public virtual double 	Actequipcost
        { 	
		    get { return m_dbActequipcost; }
		    set { m_dbActequipcost = value;}
        }

	    /// <summary>
	    ///	ACTEQUIPQTY property
	    ///	Mapped to ACTEQUIPQTY in the P6 Project
        /// </summary>
        public virtual double 	Actequipqty
        { 	
		    get { return m_dbActequipqty; }
		    set { m_dbActequipqty = value;}
        }

	    /// <summary>
	    ///	ACTEXPENSECOST property
	    ///	Mapped to ACTEXPENSECOST in the P6 Project
        /// </summary>
        public virtual double 	Actexpensecost
        { 	
		    get { return m_dbActexpensecost; }
		    set { m_dbActexpensecost = value;}
        }

	    /// <summary>
	    ///	ACTMATCOST property
	    ///	Mapped to ACTMATCOST in the P6 Project
        /// </summary>
        public virtual double 	Actmatcost
        { 	
		    get { return m_dbActmatcost; }
		    set { m_dbActmatcost = value;}
        }

	    /// <summary>
	    ///	ACTPCTSPENT property
	    ///	Mapped to ACTPCTSPENT in the P6 Project
        /// </summary>
        public virtual double 	Actpctspent
        { 	
		    get { return m_dbActpctspent; }
		    set { m_dbActpctspent = value;}
        }

	    /// <summary>
	    ///	ACTSTARTDATE property
	    ///	Mapped to ACTSTARTDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Actstartdate
        { 	
		    get { return m_DateTimeActstartdate; }
		    set { m_DateTimeActstartdate = value;}
        }

	    /// <summary>
	    ///	ACTTHISPEREQUIPCOST property
	    ///	Mapped to ACTTHISPEREQUIPCOST in the P6 Project
        /// </summary>
        public virtual double 	Actthisperequipcost
        { 	
		    get { return m_dbActthisperequipcost; }
		    set { m_dbActthisperequipcost = value;}
        }

	    /// <summary>
	    ///	ACTTHISPEREQUIPQTY property
	    ///	Mapped to ACTTHISPEREQUIPQTY in the P6 Project
        /// </summary>
        public virtual double 	Actthisperequipqty
        { 	
		    get { return m_dbActthisperequipqty; }
		    set { m_dbActthisperequipqty = value;}
        }

	    /// <summary>
	    ///	ACTTHISPERMATCOST property
	    ///	Mapped to ACTTHISPERMATCOST in the P6 Project
        /// </summary>
        public virtual double 	Actthispermatcost
        { 	
		    get { return m_dbActthispermatcost; }
		    set { m_dbActthispermatcost = value;}
        }

	    /// <summary>
	    ///	ACTTHISPERWORKCOST property
	    ///	Mapped to ACTTHISPERWORKCOST in the P6 Project
        /// </summary>
        public virtual double 	Actthisperworkcost
        { 	
		    get { return m_dbActthisperworkcost; }
		    set { m_dbActthisperworkcost = value;}
        }

	    /// <summary>
	    ///	ACTTHISPERWORKQTY property
	    ///	Mapped to ACTTHISPERWORKQTY in the P6 Project
        /// </summary>
        public virtual double 	Actthisperworkqty
        { 	
		    get { return m_dbActthisperworkqty; }
		    set { m_dbActthisperworkqty = value;}
        }

	    /// <summary>
	    ///	ACTWORKCOST property
	    ///	Mapped to ACTWORKCOST in the P6 Project
        /// </summary>
        public virtual double 	Actworkcost
        { 	
		    get { return m_dbActworkcost; }
		    set { m_dbActworkcost = value;}
        }

	    /// <summary>
	    ///	ACTWORKQTY property
	    ///	Mapped to ACTWORKQTY in the P6 Project
        /// </summary>
        public virtual double 	Actworkqty
        { 	
		    get { return m_dbActworkqty; }
		    set { m_dbActworkqty = value;}
        }

	    /// <summary>
	    ///	ACTIVECNT property
	    ///	Mapped to ACTIVECNT in the P6 Project
        /// </summary>
        public virtual int 	Activecnt
        { 	
		    get { return m_nActivecnt; }
		    set { m_nActivecnt = value;}
        }

	    /// <summary>
	    ///	ACWP property
	    ///	Mapped to ACWP in the P6 Project
        /// </summary>
        public virtual double 	ACWP
        { 	
		    get { return m_dbACWP; }
		    set { m_dbACWP = value;}
        }

	    /// <summary>
	    ///	AUTOCOMPUTEACTFLAG property
	    ///	Mapped to AUTOCOMPUTEACTFLAG in the P6 Project
        /// </summary>
        public virtual string 	Autocomputeactflag
        { 	
		    get { return m_strAutocomputeactflag; }
		    set { m_strAutocomputeactflag = value;}
        }

	    /// <summary>
	    ///	AV property
	    ///	Mapped to AV in the P6 Project
        /// </summary>
        public virtual double 	AV
        { 	
		    get { return m_dbAV; }
		    set { m_dbAV = value;}
        }

	    /// <summary>
	    ///	AVWORK property
	    ///	Mapped to AVWORK in the P6 Project
        /// </summary>
        public virtual double 	Avwork
        { 	
		    get { return m_dbAvwork; }
		    set { m_dbAvwork = value;}
        }

	    /// <summary>
	    ///	BAC property
	    ///	Mapped to BAC in the P6 Project
        /// </summary>
        public virtual double 	BAC
        { 	
		    get { return m_dbBAC; }
		    set { m_dbBAC = value;}
        }

	    /// <summary>
	    ///	BACWORK property
	    ///	Mapped to BACWORK in the P6 Project
        /// </summary>
        public virtual double 	Bacwork
        { 	
		    get { return m_dbBacwork; }
		    set { m_dbBacwork = value;}
        }

	    /// <summary>
	    ///	BASEACTIVECNT property
	    ///	Mapped to BASEACTIVECNT in the P6 Project
        /// </summary>
        public virtual int 	Baseactivecnt
        { 	
		    get { return m_nBaseactivecnt; }
		    set { m_nBaseactivecnt = value;}
        }

	    /// <summary>
	    ///	BASECOMPLETECNT property
	    ///	Mapped to BASECOMPLETECNT in the P6 Project
        /// </summary>
        public virtual int 	Basecompletecnt
        { 	
		    get { return m_nBasecompletecnt; }
		    set { m_nBasecompletecnt = value;}
        }

	    /// <summary>
	    ///	BASECOST property
	    ///	Mapped to BASECOST in the P6 Project
        /// </summary>
        public virtual double 	Basecost
        { 	
		    get { return m_dbBasecost; }
		    set { m_dbBasecost = value;}
        }

	    /// <summary>
	    ///	BASEDRTNHRCNT property
	    ///	Mapped to BASEDRTNHRCNT in the P6 Project
        /// </summary>
        public virtual double 	Basedrtnhrcnt
        { 	
		    get { return m_dbBasedrtnhrcnt; }
		    set { m_dbBasedrtnhrcnt = value;}
        }

	    /// <summary>
	    ///	BASEENDDATE property
	    ///	Mapped to BASEENDDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Baseenddate
        { 	
		    get { return m_DateTimeBaseenddate; }
		    set { m_DateTimeBaseenddate = value;}
        }

	    /// <summary>
	    ///	BASEEQUIPCOST property
	    ///	Mapped to BASEEQUIPCOST in the P6 Project
        /// </summary>
        public virtual double 	Baseequipcost
        { 	
		    get { return m_dbBaseequipcost; }
		    set { m_dbBaseequipcost = value;}
        }

	    /// <summary>
	    ///	BASEEQUIPQTY property
	    ///	Mapped to BASEEQUIPQTY in the P6 Project
        /// </summary>
        public virtual double 	Baseequipqty
        { 	
		    get { return m_dbBaseequipqty; }
		    set { m_dbBaseequipqty = value;}
        }

	    /// <summary>
	    ///	BASEEXPENSECOST property
	    ///	Mapped to BASEEXPENSECOST in the P6 Project
        /// </summary>
        public virtual double 	Baseexpensecost
        { 	
		    get { return m_dbBaseexpensecost; }
		    set { m_dbBaseexpensecost = value;}
        }

	    /// <summary>
	    ///	BASEMATCOST property
	    ///	Mapped to BASEMATCOST in the P6 Project
        /// </summary>
        public virtual double 	Basematcost
        { 	
		    get { return m_dbBasematcost; }
		    set { m_dbBasematcost = value;}
        }

	    /// <summary>
	    ///	BASENOTSTARTEDCNT property
	    ///	Mapped to BASENOTSTARTEDCNT in the P6 Project
        /// </summary>
        public virtual int 	Basenotstartedcnt
        { 	
		    get { return m_nBasenotstartedcnt; }
		    set { m_nBasenotstartedcnt = value;}
        }

	    /// <summary>
	    ///	BASESTARTDATE property
	    ///	Mapped to BASESTARTDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Basestartdate
        { 	
		    get { return m_DateTimeBasestartdate; }
		    set { m_DateTimeBasestartdate = value;}
        }

	    /// <summary>
	    ///	BASETASKID property
	    ///	Mapped to BASETASKID in the P6 Project
        /// </summary>
        public virtual int 	Basetaskid
        { 	
		    get { return m_nBasetaskid; }
		    set { m_nBasetaskid = value;}
        }

	    /// <summary>
	    ///	BASETASKID1 property
	    ///	Mapped to BASETASKID1 in the P6 Project
        /// </summary>
        public virtual int 	Basetaskid1
        { 	
		    get { return m_nBasetaskid1; }
		    set { m_nBasetaskid1 = value;}
        }

	    /// <summary>
	    ///	BASETASKID2 property
	    ///	Mapped to BASETASKID2 in the P6 Project
        /// </summary>
        public virtual int 	Basetaskid2
        { 	
		    get { return m_nBasetaskid2; }
		    set { m_nBasetaskid2 = value;}
        }

	    /// <summary>
	    ///	BASEWORKCOST property
	    ///	Mapped to BASEWORKCOST in the P6 Project
        /// </summary>
        public virtual double 	Baseworkcost
        { 	
		    get { return m_dbBaseworkcost; }
		    set { m_dbBaseworkcost = value;}
        }

	    /// <summary>
	    ///	BASEWORKQTY property
	    ///	Mapped to BASEWORKQTY in the P6 Project
        /// </summary>
        public virtual double 	Baseworkqty
        { 	
		    get { return m_dbBaseworkqty; }
		    set { m_dbBaseworkqty = value;}
        }

	    /// <summary>
	    ///	BCWP property
	    ///	Mapped to BCWP in the P6 Project
        /// </summary>
        public virtual double 	BCWP
        { 	
		    get { return m_dbBCWP; }
		    set { m_dbBCWP = value;}
        }

	    /// <summary>
	    ///	BCWS property
	    ///	Mapped to BCWS in the P6 Project
        /// </summary>
        public virtual double 	BCWS
        { 	
		    get { return m_dbBCWS; }
		    set { m_dbBCWS = value;}
        }

	    /// <summary>
	    ///	CALCPHYSCOMPLETEPCT property
	    ///	Mapped to CALCPHYSCOMPLETEPCT in the P6 Project
        /// </summary>
        public virtual double 	Calcphyscompletepct
        { 	
		    get { return m_dbCalcphyscompletepct; }
		    set { m_dbCalcphyscompletepct = value;}
        }

	    /// <summary>
	    ///	CLNDRID property
	    ///	Mapped to CLNDRID in the P6 Project
        /// </summary>
        public virtual int 	Clndrid
        { 	
		    get { return m_nClndrid; }
		    set { m_nClndrid = value;}
        }

	    /// <summary>
	    ///	COMPLETECNT property
	    ///	Mapped to COMPLETECNT in the P6 Project
        /// </summary>
        public virtual int 	Completecnt
        { 	
		    get { return m_nCompletecnt; }
		    set { m_nCompletecnt = value;}
        }

	    /// <summary>
	    ///	COMPLETEPCT property
	    ///	Mapped to COMPLETEPCT in the P6 Project
        /// </summary>
        public virtual double 	Completepct
        { 	
		    get { return m_dbCompletepct; }
		    set { m_dbCompletepct = value;}
        }

	    /// <summary>
	    ///	COMPLETEPCTTYPE property
	    ///	Mapped to COMPLETEPCTTYPE in the P6 Project
        /// </summary>
        public virtual string 	Completepcttype
        { 	
		    get { return m_strCompletepcttype; }
		    set { m_strCompletepcttype = value;}
        }

	    /// <summary>
	    ///	COSTCOMPLETEPCT property
	    ///	Mapped to COSTCOMPLETEPCT in the P6 Project
        /// </summary>
        public virtual double 	Costcompletepct
        { 	
		    get { return m_dbCostcompletepct; }
		    set { m_dbCostcompletepct = value;}
        }

	    /// <summary>
	    ///	CPI property
	    ///	Mapped to CPI in the P6 Project
        /// </summary>
        public virtual double 	CPI
        { 	
		    get { return m_dbCPI; }
		    set { m_dbCPI = value;}
        }

	    /// <summary>
	    ///	CPIWORK property
	    ///	Mapped to CPIWORK in the P6 Project
        /// </summary>
        public virtual double 	Cpiwork
        { 	
		    get { return m_dbCpiwork; }
		    set { m_dbCpiwork = value;}
        }

	    /// <summary>
	    ///	CREATEDATE property
	    ///	Mapped to CREATEDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Createdate
        { 	
		    get { return m_DateTimeCreatedate; }
		    set { m_DateTimeCreatedate = value;}
        }

	    /// <summary>
	    ///	CREATEUSER property
	    ///	Mapped to CREATEUSER in the P6 Project
        /// </summary>
        public virtual string 	Createuser
        { 	
		    get { return m_strCreateuser; }
		    set { m_strCreateuser = value;}
        }

	    /// <summary>
	    ///	CRITICALFLAG property
	    ///	Mapped to CRITICALFLAG in the P6 Project
        /// </summary>
        public virtual string 	Criticalflag
        { 	
		    get { return m_strCriticalflag; }
		    set { m_strCriticalflag = value;}
        }

	    /// <summary>
	    ///	CSTRDATE property
	    ///	Mapped to CSTRDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Cstrdate
        { 	
		    get { return m_DateTimeCstrdate; }
		    set { m_DateTimeCstrdate = value;}
        }

	    /// <summary>
	    ///	CSTRDATE2 property
	    ///	Mapped to CSTRDATE2 in the P6 Project
        /// </summary>
        public virtual DateTime 	Cstrdate2
        { 	
		    get { return m_DateTimeCstrdate2; }
		    set { m_DateTimeCstrdate2 = value;}
        }

	    /// <summary>
	    ///	CSTRTYPE property
	    ///	Mapped to CSTRTYPE in the P6 Project
        /// </summary>
        public virtual string 	Cstrtype
        { 	
		    get { return m_strCstrtype; }
		    set { m_strCstrtype = value;}
        }

	    /// <summary>
	    ///	CSTRTYPE2 property
	    ///	Mapped to CSTRTYPE2 in the P6 Project
        /// </summary>
        public virtual string 	Cstrtype2
        { 	
		    get { return m_strCstrtype2; }
		    set { m_strCstrtype2 = value;}
        }

	    /// <summary>
	    ///	CV property
	    ///	Mapped to CV in the P6 Project
        /// </summary>
        public virtual double 	CV
        { 	
		    get { return m_dbCV; }
		    set { m_dbCV = value;}
        }

	    /// <summary>
	    ///	CVWORK property
	    ///	Mapped to CVWORK in the P6 Project
        /// </summary>
        public virtual double 	Cvwork
        { 	
		    get { return m_dbCvwork; }
		    set { m_dbCvwork = value;}
        }

	    /// <summary>
	    ///	CVI property
	    ///	Mapped to CVI in the P6 Project
        /// </summary>
        public virtual double 	CVI
        { 	
		    get { return m_dbCVI; }
		    set { m_dbCVI = value;}
        }

	    /// <summary>
	    ///	CVIWORK property
	    ///	Mapped to CVIWORK in the P6 Project
        /// </summary>
        public virtual double 	Cviwork
        { 	
		    get { return m_dbCviwork; }
		    set { m_dbCviwork = value;}
        }

	    /// <summary>
	    ///	DRIVINGPATHFLAG property
	    ///	Mapped to DRIVINGPATHFLAG in the P6 Project
        /// </summary>
        public virtual string 	Drivingpathflag
        { 	
		    get { return m_strDrivingpathflag; }
		    set { m_strDrivingpathflag = value;}
        }

	    /// <summary>
	    ///	DRTNCOMPLETEPCT property
	    ///	Mapped to DRTNCOMPLETEPCT in the P6 Project
        /// </summary>
        public virtual double 	Drtncompletepct
        { 	
		    get { return m_dbDrtncompletepct; }
		    set { m_dbDrtncompletepct = value;}
        }

	    /// <summary>
	    ///	DRTNPCTSPENT property
	    ///	Mapped to DRTNPCTSPENT in the P6 Project
        /// </summary>
        public virtual double 	Drtnpctspent
        { 	
		    get { return m_dbDrtnpctspent; }
		    set { m_dbDrtnpctspent = value;}
        }

	    /// <summary>
	    ///	DURATIONTYPE property
	    ///	Mapped to DURATIONTYPE in the P6 Project
        /// </summary>
        public virtual string 	Durationtype
        { 	
		    get { return m_strDurationtype; }
		    set { m_strDurationtype = value;}
        }

	    /// <summary>
	    ///	EAC property
	    ///	Mapped to EAC in the P6 Project
        /// </summary>
        public virtual double 	EAC
        { 	
		    get { return m_dbEAC; }
		    set { m_dbEAC = value;}
        }

	    /// <summary>
	    ///	EACWORK property
	    ///	Mapped to EACWORK in the P6 Project
        /// </summary>
        public virtual double 	Eacwork
        { 	
		    get { return m_dbEacwork; }
		    set { m_dbEacwork = value;}
        }

	    /// <summary>
	    ///	EARLYENDDATE property
	    ///	Mapped to EARLYENDDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Earlyenddate
        { 	
		    get { return m_DateTimeEarlyenddate; }
		    set { m_DateTimeEarlyenddate = value;}
        }

	    /// <summary>
	    ///	EARLYSTARTDATE property
	    ///	Mapped to EARLYSTARTDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Earlystartdate
        { 	
		    get { return m_DateTimeEarlystartdate; }
		    set { m_DateTimeEarlystartdate = value;}
        }

	    /// <summary>
	    ///	EFFORTCOMPLETEPCT property
	    ///	Mapped to EFFORTCOMPLETEPCT in the P6 Project
        /// </summary>
        public virtual double 	Effortcompletepct
        { 	
		    get { return m_dbEffortcompletepct; }
		    set { m_dbEffortcompletepct = value;}
        }

	    /// <summary>
	    ///	ENDDATE property
	    ///	Mapped to ENDDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Enddate
        { 	
		    get { return m_DateTimeEnddate; }
		    set { m_DateTimeEnddate = value;}
        }

	    /// <summary>
	    ///	EQUIPCOMPLETEPCT property
	    ///	Mapped to EQUIPCOMPLETEPCT in the P6 Project
        /// </summary>
        public virtual double 	Equipcompletepct
        { 	
		    get { return m_dbEquipcompletepct; }
		    set { m_dbEquipcompletepct = value;}
        }

	    /// <summary>
	    ///	EQUIPCOSTCOMPLETEPCT property
	    ///	Mapped to EQUIPCOSTCOMPLETEPCT in the P6 Project
        /// </summary>
        public virtual double 	Equipcostcompletepct
        { 	
		    get { return m_dbEquipcostcompletepct; }
		    set { m_dbEquipcostcompletepct = value;}
        }

	    /// <summary>
	    ///	ESTWT property
	    ///	Mapped to ESTWT in the P6 Project
        /// </summary>
        public virtual double 	Estwt
        { 	
		    get { return m_dbEstwt; }
		    set { m_dbEstwt = value;}
        }

	    /// <summary>
	    ///	ETC property
	    ///	Mapped to ETC in the P6 Project
        /// </summary>
        public virtual double 	ETC
        { 	
		    get { return m_dbETC; }
		    set { m_dbETC = value;}
        }

	    /// <summary>
	    ///	ETCWORKQTY property
	    ///	Mapped to ETCWORKQTY in the P6 Project
        /// </summary>
        public virtual double 	Etcworkqty
        { 	
		    get { return m_dbEtcworkqty; }
		    set { m_dbEtcworkqty = value;}
        }

	    /// <summary>
	    ///	EXPECTENDDATE property
	    ///	Mapped to EXPECTENDDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Expectenddate
        { 	
		    get { return m_DateTimeExpectenddate; }
		    set { m_DateTimeExpectenddate = value;}
        }

	    /// <summary>
	    ///	EXPENSECOMPLETEPCT property
	    ///	Mapped to EXPENSECOMPLETEPCT in the P6 Project
        /// </summary>
        public virtual double 	Expensecompletepct
        { 	
		    get { return m_dbExpensecompletepct; }
		    set { m_dbExpensecompletepct = value;}
        }

	    /// <summary>
	    ///	EXTERNALEARLYSTARTDATE property
	    ///	Mapped to EXTERNALEARLYSTARTDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Externalearlystartdate
        { 	
		    get { return m_DateTimeExternalearlystartdate; }
		    set { m_DateTimeExternalearlystartdate = value;}
        }

	    /// <summary>
	    ///	EXTERNALLATEENDDATE property
	    ///	Mapped to EXTERNALLATEENDDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Externallateenddate
        { 	
		    get { return m_DateTimeExternallateenddate; }
		    set { m_DateTimeExternallateenddate = value;}
        }

	    /// <summary>
	    ///	FLOATPATH property
	    ///	Mapped to FLOATPATH in the P6 Project
        /// </summary>
        public virtual int 	Floatpath
        { 	
		    get { return m_nFloatpath; }
		    set { m_nFloatpath = value;}
        }

	    /// <summary>
	    ///	FLOATPATHORDER property
	    ///	Mapped to FLOATPATHORDER in the P6 Project
        /// </summary>
        public virtual int 	Floatpathorder
        { 	
		    get { return m_nFloatpathorder; }
		    set { m_nFloatpathorder = value;}
        }

	    /// <summary>
	    ///	FREEFLOATHRCNT property
	    ///	Mapped to FREEFLOATHRCNT in the P6 Project
        /// </summary>
        public virtual double 	Freefloathrcnt
        { 	
		    get { return m_dbFreefloathrcnt; }
		    set { m_dbFreefloathrcnt = value;}
        }

	    /// <summary>
	    ///	GUID property
	    ///	Mapped to GUID in the P6 Project
        /// </summary>
        public virtual string 	Guid
        { 	
		    get { return m_strGuid; }
		    set { m_strGuid = value;}
        }

	    /// <summary>
	    ///	INPUTLIST property
	    ///	Mapped to INPUTLIST in the P6 Project
        /// </summary>
        public virtual string 	Inputlist
        { 	
		    get { return m_strInputlist; }
		    set { m_strInputlist = value;}
        }

	    /// <summary>
	    ///	LATEENDDATE property
	    ///	Mapped to LATEENDDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Lateenddate
        { 	
		    get { return m_DateTimeLateenddate; }
		    set { m_DateTimeLateenddate = value;}
        }

	    /// <summary>
	    ///	LATESTARTDATE property
	    ///	Mapped to LATESTARTDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Latestartdate
        { 	
		    get { return m_DateTimeLatestartdate; }
		    set { m_DateTimeLatestartdate = value;}
        }

	    /// <summary>
	    ///	LOCKPLANFLAG property
	    ///	Mapped to LOCKPLANFLAG in the P6 Project
        /// </summary>
        public virtual string 	Lockplanflag
        { 	
		    get { return m_strLockplanflag; }
		    set { m_strLockplanflag = value;}
        }

	    /// <summary>
	    ///	MATCOSTCOMPLETEPCT property
	    ///	Mapped to MATCOSTCOMPLETEPCT in the P6 Project
        /// </summary>
        public virtual double 	Matcostcompletepct
        { 	
		    get { return m_dbMatcostcompletepct; }
		    set { m_dbMatcostcompletepct = value;}
        }

	    /// <summary>
	    ///	NOTSTARTEDCNT property
	    ///	Mapped to NOTSTARTEDCNT in the P6 Project
        /// </summary>
        public virtual int 	Notstartedcnt
        { 	
		    get { return m_nNotstartedcnt; }
		    set { m_nNotstartedcnt = value;}
        }

	    /// <summary>
	    ///	PERFMCOMPLETEPCT property
	    ///	Mapped to PERFMCOMPLETEPCT in the P6 Project
        /// </summary>
        public virtual double 	Perfmcompletepct
        { 	
		    get { return m_dbPerfmcompletepct; }
		    set { m_dbPerfmcompletepct = value;}
        }

	    /// <summary>
	    ///	PERFMWORKQTY property
	    ///	Mapped to PERFMWORKQTY in the P6 Project
        /// </summary>
        public virtual double 	Perfmworkqty
        { 	
		    get { return m_dbPerfmworkqty; }
		    set { m_dbPerfmworkqty = value;}
        }

	    /// <summary>
	    ///	PREDLIST property
	    ///	Mapped to PREDLIST in the P6 Project
        /// </summary>
        public virtual string 	Predlist
        { 	
		    get { return m_strPredlist; }
		    set { m_strPredlist = value;}
        }

	    /// <summary>
	    ///	PRIMARYBASEACTIVECNT property
	    ///	Mapped to PRIMARYBASEACTIVECNT in the P6 Project
        /// </summary>
        public virtual int 	Primarybaseactivecnt
        { 	
		    get { return m_nPrimarybaseactivecnt; }
		    set { m_nPrimarybaseactivecnt = value;}
        }

	    /// <summary>
	    ///	PRIMARYBASECOMPLETECNT property
	    ///	Mapped to PRIMARYBASECOMPLETECNT in the P6 Project
        /// </summary>
        public virtual int 	Primarybasecompletecnt
        { 	
		    get { return m_nPrimarybasecompletecnt; }
		    set { m_nPrimarybasecompletecnt = value;}
        }

	    /// <summary>
	    ///	PRIMARYBASECOST property
	    ///	Mapped to PRIMARYBASECOST in the P6 Project
        /// </summary>
        public virtual double 	Primarybasecost
        { 	
		    get { return m_dbPrimarybasecost; }
		    set { m_dbPrimarybasecost = value;}
        }

	    /// <summary>
	    ///	PRIMARYBASEDRTNHRCNT property
	    ///	Mapped to PRIMARYBASEDRTNHRCNT in the P6 Project
        /// </summary>
        public virtual double 	Primarybasedrtnhrcnt
        { 	
		    get { return m_dbPrimarybasedrtnhrcnt; }
		    set { m_dbPrimarybasedrtnhrcnt = value;}
        }

	    /// <summary>
	    ///	PRIMARYBASEENDDATE property
	    ///	Mapped to PRIMARYBASEENDDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Primarybaseenddate
        { 	
		    get { return m_DateTimePrimarybaseenddate; }
		    set { m_DateTimePrimarybaseenddate = value;}
        }

	    /// <summary>
	    ///	PRIMARYBASEEQUIPCOST property
	    ///	Mapped to PRIMARYBASEEQUIPCOST in the P6 Project
        /// </summary>
        public virtual double 	Primarybaseequipcost
        { 	
		    get { return m_dbPrimarybaseequipcost; }
		    set { m_dbPrimarybaseequipcost = value;}
        }

	    /// <summary>
	    ///	PRIMARYBASEEQUIPQTY property
	    ///	Mapped to PRIMARYBASEEQUIPQTY in the P6 Project
        /// </summary>
        public virtual double 	Primarybaseequipqty
        { 	
		    get { return m_dbPrimarybaseequipqty; }
		    set { m_dbPrimarybaseequipqty = value;}
        }

	    /// <summary>
	    ///	PRIMARYBASEEXPENSECOST property
	    ///	Mapped to PRIMARYBASEEXPENSECOST in the P6 Project
        /// </summary>
        public virtual double 	Primarybaseexpensecost
        { 	
		    get { return m_dbPrimarybaseexpensecost; }
		    set { m_dbPrimarybaseexpensecost = value;}
        }

	    /// <summary>
	    ///	PRIMARYBASEMATCOST property
	    ///	Mapped to PRIMARYBASEMATCOST in the P6 Project
        /// </summary>
        public virtual double 	Primarybasematcost
        { 	
		    get { return m_dbPrimarybasematcost; }
		    set { m_dbPrimarybasematcost = value;}
        }

	    /// <summary>
	    ///	PRIMARYBASENOTSTARTEDCNT property
	    ///	Mapped to PRIMARYBASENOTSTARTEDCNT in the P6 Project
        /// </summary>
        public virtual int 	Primarybasenotstartedcnt
        { 	
		    get { return m_nPrimarybasenotstartedcnt; }
		    set { m_nPrimarybasenotstartedcnt = value;}
        }

	    /// <summary>
	    ///	PRIMARYBASESTARTDATE property
	    ///	Mapped to PRIMARYBASESTARTDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Primarybasestartdate
        { 	
		    get { return m_DateTimePrimarybasestartdate; }
		    set { m_DateTimePrimarybasestartdate = value;}
        }

	    /// <summary>
	    ///	PRIMARYBASEWORKCOST property
	    ///	Mapped to PRIMARYBASEWORKCOST in the P6 Project
        /// </summary>
        public virtual double 	Primarybaseworkcost
        { 	
		    get { return m_dbPrimarybaseworkcost; }
		    set { m_dbPrimarybaseworkcost = value;}
        }

	    /// <summary>
	    ///	PRIMARYBASEWORKQTY property
	    ///	Mapped to PRIMARYBASEWORKQTY in the P6 Project
        /// </summary>
        public virtual double 	Primarybaseworkqty
        { 	
		    get { return m_dbPrimarybaseworkqty; }
		    set { m_dbPrimarybaseworkqty = value;}
        }

	    /// <summary>
	    ///	PRIORITYTYPE property
	    ///	Mapped to PRIORITYTYPE in the P6 Project
        /// </summary>
        public virtual string 	Prioritytype
        { 	
		    get { return m_strPrioritytype; }
		    set { m_strPrioritytype = value;}
        }

	    /// <summary>
	    ///	PROJBASETASKID property
	    ///	Mapped to PROJBASETASKID in the P6 Project
        /// </summary>
        public virtual int 	Projbasetaskid
        { 	
		    get { return m_nProjbasetaskid; }
		    set { m_nProjbasetaskid = value;}
        }

	    /// <summary>
	    ///	PROJID property
	    ///	Mapped to PROJID in the P6 Project
        /// </summary>
        public virtual int 	Projid
        { 	
		    get { return m_nProjid; }
		    set { m_nProjid = value;}
        }

	    /// <summary>
	    ///	REENDDATE property
	    ///	Mapped to REENDDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Reenddate
        { 	
		    get { return m_DateTimeReenddate; }
		    set { m_DateTimeReenddate = value;}
        }

	    /// <summary>
	    ///	REMLATEENDDATE property
	    ///	Mapped to REMLATEENDDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Remlateenddate
        { 	
		    get { return m_DateTimeRemlateenddate; }
		    set { m_DateTimeRemlateenddate = value;}
        }

	    /// <summary>
	    ///	REMLATESTARTDATE property
	    ///	Mapped to REMLATESTARTDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Remlatestartdate
        { 	
		    get { return m_DateTimeRemlatestartdate; }
		    set { m_DateTimeRemlatestartdate = value;}
        }

	    /// <summary>
	    ///	REMAINCOST property
	    ///	Mapped to REMAINCOST in the P6 Project
        /// </summary>
        public virtual double 	Remaincost
        { 	
		    get { return m_dbRemaincost; }
		    set { m_dbRemaincost = value;}
        }

	    /// <summary>
	    ///	REMAINDRTNHRCNT property
	    ///	Mapped to REMAINDRTNHRCNT in the P6 Project
        /// </summary>
        public virtual double 	Remaindrtnhrcnt
        { 	
		    get { return m_dbRemaindrtnhrcnt; }
		    set { m_dbRemaindrtnhrcnt = value;}
        }

	    /// <summary>
	    ///	REMAINEQUIPCOST property
	    ///	Mapped to REMAINEQUIPCOST in the P6 Project
        /// </summary>
        public virtual double 	Remainequipcost
        { 	
		    get { return m_dbRemainequipcost; }
		    set { m_dbRemainequipcost = value;}
        }

	    /// <summary>
	    ///	REMAINEQUIPQTY property
	    ///	Mapped to REMAINEQUIPQTY in the P6 Project
        /// </summary>
        public virtual double 	Remainequipqty
        { 	
		    get { return m_dbRemainequipqty; }
		    set { m_dbRemainequipqty = value;}
        }

	    /// <summary>
	    ///	REMAINEXPENSECOST property
	    ///	Mapped to REMAINEXPENSECOST in the P6 Project
        /// </summary>
        public virtual double 	Remainexpensecost
        { 	
		    get { return m_dbRemainexpensecost; }
		    set { m_dbRemainexpensecost = value;}
        }

	    /// <summary>
	    ///	REMAINFLOATHRCNT property
	    ///	Mapped to REMAINFLOATHRCNT in the P6 Project
        /// </summary>
        public virtual double 	Remainfloathrcnt
        { 	
		    get { return m_dbRemainfloathrcnt; }
		    set { m_dbRemainfloathrcnt = value;}
        }

	    /// <summary>
	    ///	REMAINMATCOST property
	    ///	Mapped to REMAINMATCOST in the P6 Project
        /// </summary>
        public virtual double 	Remainmatcost
        { 	
		    get { return m_dbRemainmatcost; }
		    set { m_dbRemainmatcost = value;}
        }

	    /// <summary>
	    ///	REMAINWORKCOST property
	    ///	Mapped to REMAINWORKCOST in the P6 Project
        /// </summary>
        public virtual double 	Remainworkcost
        { 	
		    get { return m_dbRemainworkcost; }
		    set { m_dbRemainworkcost = value;}
        }

	    /// <summary>
	    ///	REMAINWORKQTY property
	    ///	Mapped to REMAINWORKQTY in the P6 Project
        /// </summary>
        public virtual double 	Remainworkqty
        { 	
		    get { return m_dbRemainworkqty; }
		    set { m_dbRemainworkqty = value;}
        }

	    /// <summary>
	    ///	RESOURCECODELIST property
	    ///	Mapped to RESOURCECODELIST in the P6 Project
        /// </summary>
        public virtual string 	Resourcecodelist
        { 	
		    get { return m_strResourcecodelist; }
		    set { m_strResourcecodelist = value;}
        }

	    /// <summary>
	    ///	RESOURCELIST property
	    ///	Mapped to RESOURCELIST in the P6 Project
        /// </summary>
        public virtual string 	Resourcelist
        { 	
		    get { return m_strResourcelist; }
		    set { m_strResourcelist = value;}
        }

	    /// <summary>
	    ///	RESTARTDATE property
	    ///	Mapped to RESTARTDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Restartdate
        { 	
		    get { return m_DateTimeRestartdate; }
		    set { m_DateTimeRestartdate = value;}
        }

	    /// <summary>
	    ///	RESUMEDATE property
	    ///	Mapped to RESUMEDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Resumedate
        { 	
		    get { return m_DateTimeResumedate; }
		    set { m_DateTimeResumedate = value;}
        }

	    /// <summary>
	    ///	REVFDBKFLAG property
	    ///	Mapped to REVFDBKFLAG in the P6 Project
        /// </summary>
        public virtual string 	Revfdbkflag
        { 	
		    get { return m_strRevfdbkflag; }
		    set { m_strRevfdbkflag = value;}
        }

	    /// <summary>
	    ///	REVIEWENDDATE property
	    ///	Mapped to REVIEWENDDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Reviewenddate
        { 	
		    get { return m_DateTimeReviewenddate; }
		    set { m_DateTimeReviewenddate = value;}
        }

	    /// <summary>
	    ///	REVIEWTYPE property
	    ///	Mapped to REVIEWTYPE in the P6 Project
        /// </summary>
        public virtual string 	Reviewtype
        { 	
		    get { return m_strReviewtype; }
		    set { m_strReviewtype = value;}
        }

	    /// <summary>
	    ///	ROLECODELIST property
	    ///	Mapped to ROLECODELIST in the P6 Project
        /// </summary>
        public virtual string 	Rolecodelist
        { 	
		    get { return m_strRolecodelist; }
		    set { m_strRolecodelist = value;}
        }

	    /// <summary>
	    ///	ROLELIST property
	    ///	Mapped to ROLELIST in the P6 Project
        /// </summary>
        public virtual string 	Rolelist
        { 	
		    get { return m_strRolelist; }
		    set { m_strRolelist = value;}
        }

	    /// <summary>
	    ///	ROWCOUNT property
	    ///	Mapped to ROWCOUNT in the P6 Project
        /// </summary>
        public virtual int 	Rowcount
        { 	
		    get { return m_nRowcount; }
		    set { m_nRowcount = value;}
        }

	    /// <summary>
	    ///	RSRCID property
	    ///	Mapped to RSRCID in the P6 Project
        /// </summary>
        public virtual int 	Rsrcid
        { 	
		    get { return m_nRsrcid; }
		    set { m_nRsrcid = value;}
        }

	    /// <summary>
	    ///	SCHEDCOMPLETEPCT property
	    ///	Mapped to SCHEDCOMPLETEPCT in the P6 Project
        /// </summary>
        public virtual double 	Schedcompletepct
        { 	
		    get { return m_dbSchedcompletepct; }
		    set { m_dbSchedcompletepct = value;}
        }

	    /// <summary>
	    ///	SCHEDWORKQTY property
	    ///	Mapped to SCHEDWORKQTY in the P6 Project
        /// </summary>
        public virtual double 	Schedworkqty
        { 	
		    get { return m_dbSchedworkqty; }
		    set { m_dbSchedworkqty = value;}
        }

	    /// <summary>
	    ///	SECONDARYBASEENDDATE property
	    ///	Mapped to SECONDARYBASEENDDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Secondarybaseenddate
        { 	
		    get { return m_DateTimeSecondarybaseenddate; }
		    set { m_DateTimeSecondarybaseenddate = value;}
        }

	    /// <summary>
	    ///	SECONDARYBASESTARTDATE property
	    ///	Mapped to SECONDARYBASESTARTDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Secondarybasestartdate
        { 	
		    get { return m_DateTimeSecondarybasestartdate; }
		    set { m_DateTimeSecondarybasestartdate = value;}
        }

	    /// <summary>
	    ///	SPI property
	    ///	Mapped to SPI in the P6 Project
        /// </summary>
        public virtual double 	SPI
        { 	
		    get { return m_dbSPI; }
		    set { m_dbSPI = value;}
        }

	    /// <summary>
	    ///	SPIWORK property
	    ///	Mapped to SPIWORK in the P6 Project
        /// </summary>
        public virtual double 	Spiwork
        { 	
		    get { return m_dbSpiwork; }
		    set { m_dbSpiwork = value;}
        }

	    /// <summary>
	    ///	STARTDATE property
	    ///	Mapped to STARTDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Startdate
        { 	
		    get { return m_DateTimeStartdate; }
		    set { m_DateTimeStartdate = value;}
        }

	    /// <summary>
	    ///	STATUSCODE property
	    ///	Mapped to STATUSCODE in the P6 Project
        /// </summary>
        public virtual string 	Statuscode
        { 	
		    get { return m_strStatuscode; }
		    set { m_strStatuscode = value;}
        }

	    /// <summary>
	    ///	STEPACTIVECNT property
	    ///	Mapped to STEPACTIVECNT in the P6 Project
        /// </summary>
        public virtual int 	Stepactivecnt
        { 	
		    get { return m_nStepactivecnt; }
		    set { m_nStepactivecnt = value;}
        }

	    /// <summary>
	    ///	STEPCNT property
	    ///	Mapped to STEPCNT in the P6 Project
        /// </summary>
        public virtual int 	Stepcnt
        { 	
		    get { return m_nStepcnt; }
		    set { m_nStepcnt = value;}
        }

	    /// <summary>
	    ///	STEPCOMPLETECNT property
	    ///	Mapped to STEPCOMPLETECNT in the P6 Project
        /// </summary>
        public virtual int 	Stepcompletecnt
        { 	
		    get { return m_nStepcompletecnt; }
		    set { m_nStepcompletecnt = value;}
        }

	    /// <summary>
	    ///	STEPNOTSTARTEDCNT property
	    ///	Mapped to STEPNOTSTARTEDCNT in the P6 Project
        /// </summary>
        public virtual int 	Stepnotstartedcnt
        { 	
		    get { return m_nStepnotstartedcnt; }
		    set { m_nStepnotstartedcnt = value;}
        }

	    /// <summary>
	    ///	SUCCLIST property
	    ///	Mapped to SUCCLIST in the P6 Project
        /// </summary>
        public virtual string 	Succlist
        { 	
		    get { return m_strSucclist; }
		    set { m_strSucclist = value;}
        }

	    /// <summary>
	    ///	SUSPENDDATE property
	    ///	Mapped to SUSPENDDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Suspenddate
        { 	
		    get { return m_DateTimeSuspenddate; }
		    set { m_DateTimeSuspenddate = value;}
        }

	    /// <summary>
	    ///	SV property
	    ///	Mapped to SV in the P6 Project
        /// </summary>
        public virtual double 	SV
        { 	
		    get { return m_dbSV; }
		    set { m_dbSV = value;}
        }

	    /// <summary>
	    ///	SVWORK property
	    ///	Mapped to SVWORK in the P6 Project
        /// </summary>
        public virtual double 	Svwork
        { 	
		    get { return m_dbSvwork; }
		    set { m_dbSvwork = value;}
        }

	    /// <summary>
	    ///	SVI property
	    ///	Mapped to SVI in the P6 Project
        /// </summary>
        public virtual double 	SVI
        { 	
		    get { return m_dbSVI; }
		    set { m_dbSVI = value;}
        }

	    /// <summary>
	    ///	SVIWORK property
	    ///	Mapped to SVIWORK in the P6 Project
        /// </summary>
        public virtual double 	Sviwork
        { 	
		    get { return m_dbSviwork; }
		    set { m_dbSviwork = value;}
        }

	    /// <summary>
	    ///	TARGETCOST property
	    ///	Mapped to TARGETCOST in the P6 Project
        /// </summary>
        public virtual double 	Targetcost
        { 	
		    get { return m_dbTargetcost; }
		    set { m_dbTargetcost = value;}
        }

	    /// <summary>
	    ///	TARGETDRTNHRCNT property
	    ///	Mapped to TARGETDRTNHRCNT in the P6 Project
        /// </summary>
        public virtual double 	Targetdrtnhrcnt
        { 	
		    get { return m_dbTargetdrtnhrcnt; }
		    set { m_dbTargetdrtnhrcnt = value;}
        }

	    /// <summary>
	    ///	TARGETENDDATE property
	    ///	Mapped to TARGETENDDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Targetenddate
        { 	
		    get { return m_DateTimeTargetenddate; }
		    set { m_DateTimeTargetenddate = value;}
        }

	    /// <summary>
	    ///	TARGETEQUIPCOST property
	    ///	Mapped to TARGETEQUIPCOST in the P6 Project
        /// </summary>
        public virtual double 	Targetequipcost
        { 	
		    get { return m_dbTargetequipcost; }
		    set { m_dbTargetequipcost = value;}
        }

	    /// <summary>
	    ///	TARGETEQUIPQTY property
	    ///	Mapped to TARGETEQUIPQTY in the P6 Project
        /// </summary>
        public virtual double 	Targetequipqty
        { 	
		    get { return m_dbTargetequipqty; }
		    set { m_dbTargetequipqty = value;}
        }

	    /// <summary>
	    ///	TARGETEXPENSECOST property
	    ///	Mapped to TARGETEXPENSECOST in the P6 Project
        /// </summary>
        public virtual double 	Targetexpensecost
        { 	
		    get { return m_dbTargetexpensecost; }
		    set { m_dbTargetexpensecost = value;}
        }

	    /// <summary>
	    ///	TARGETMATCOST property
	    ///	Mapped to TARGETMATCOST in the P6 Project
        /// </summary>
        public virtual double 	Targetmatcost
        { 	
		    get { return m_dbTargetmatcost; }
		    set { m_dbTargetmatcost = value;}
        }

	    /// <summary>
	    ///	TARGETSTARTDATE property
	    ///	Mapped to TARGETSTARTDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Targetstartdate
        { 	
		    get { return m_DateTimeTargetstartdate; }
		    set { m_DateTimeTargetstartdate = value;}
        }

	    /// <summary>
	    ///	TARGETWORKCOST property
	    ///	Mapped to TARGETWORKCOST in the P6 Project
        /// </summary>
        public virtual double 	Targetworkcost
        { 	
		    get { return m_dbTargetworkcost; }
		    set { m_dbTargetworkcost = value;}
        }

	    /// <summary>
	    ///	TARGETWORKQTY property
	    ///	Mapped to TARGETWORKQTY in the P6 Project
        /// </summary>
        public virtual double 	Targetworkqty
        { 	
		    get { return m_dbTargetworkqty; }
		    set { m_dbTargetworkqty = value;}
        }

	    /// <summary>
	    ///	TASKCODE property
	    ///	Mapped to TASKCODE in the P6 Project
        /// </summary>
        public virtual string 	Taskcode
        { 	
		    get { return m_strTaskcode; }
		    set { m_strTaskcode = value;}
        }

	    /// <summary>
	    ///	TASKFDBK property
	    ///	Mapped to TASKFDBK in the P6 Project
        /// </summary>
        public virtual string 	Taskfdbk
        { 	
		    get { return m_strTaskfdbk; }
		    set { m_strTaskfdbk = value;}
        }

	    /// <summary>
	    ///	TASKNAME property
	    ///	Mapped to TASKNAME in the P6 Project
        /// </summary>
        public virtual string 	Taskname
        { 	
		    get { return m_strTaskname; }
		    set { m_strTaskname = value;}
        }

	    /// <summary>
	    ///	TASKNOTE property
	    ///	Mapped to TASKNOTE in the P6 Project
        /// </summary>
        public virtual string 	Tasknote
        { 	
		    get { return m_strTasknote; }
		    set { m_strTasknote = value;}
        }

	    /// <summary>
	    ///	TASKTYPE property
	    ///	Mapped to TASKTYPE in the P6 Project
        /// </summary>
        public virtual string 	Tasktype
        { 	
		    get { return m_strTasktype; }
		    set { m_strTasktype = value;}
        }

	    /// <summary>
	    ///	TASKRSRCCNT property
	    ///	Mapped to TASKRSRCCNT in the P6 Project
        /// </summary>
        public virtual int 	Taskrsrccnt
        { 	
		    get { return m_nTaskrsrccnt; }
		    set { m_nTaskrsrccnt = value;}
        }

	    /// <summary>
	    ///	TCPI property
	    ///	Mapped to TCPI in the P6 Project
        /// </summary>
        public virtual double 	TCPI
        { 	
		    get { return m_dbTCPI; }
		    set { m_dbTCPI = value;}
        }

	    /// <summary>
	    ///	TERTIARYBASEENDDATE property
	    ///	Mapped to TERTIARYBASEENDDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Tertiarybaseenddate
        { 	
		    get { return m_DateTimeTertiarybaseenddate; }
		    set { m_DateTimeTertiarybaseenddate = value;}
        }

	    /// <summary>
	    ///	TERTIARYBASESTARTDATE property
	    ///	Mapped to TERTIARYBASESTARTDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Tertiarybasestartdate
        { 	
		    get { return m_DateTimeTertiarybasestartdate; }
		    set { m_DateTimeTertiarybasestartdate = value;}
        }

	    /// <summary>
	    ///	TMPLGUID property
	    ///	Mapped to TMPLGUID in the P6 Project
        /// </summary>
        public virtual string 	Tmplguid
        { 	
		    get { return m_strTmplguid; }
		    set { m_strTmplguid = value;}
        }

	    /// <summary>
	    ///	TOTALCOST property
	    ///	Mapped to TOTALCOST in the P6 Project
        /// </summary>
        public virtual double 	Totalcost
        { 	
		    get { return m_dbTotalcost; }
		    set { m_dbTotalcost = value;}
        }

	    /// <summary>
	    ///	TOTALDRTNHRCNT property
	    ///	Mapped to TOTALDRTNHRCNT in the P6 Project
        /// </summary>
        public virtual double 	Totaldrtnhrcnt
        { 	
		    get { return m_dbTotaldrtnhrcnt; }
		    set { m_dbTotaldrtnhrcnt = value;}
        }

	    /// <summary>
	    ///	TOTALEQUIPCOST property
	    ///	Mapped to TOTALEQUIPCOST in the P6 Project
        /// </summary>
        public virtual double 	Totalequipcost
        { 	
		    get { return m_dbTotalequipcost; }
		    set { m_dbTotalequipcost = value;}
        }

	    /// <summary>
	    ///	TOTALEQUIPQTY property
	    ///	Mapped to TOTALEQUIPQTY in the P6 Project
        /// </summary>
        public virtual double 	Totalequipqty
        { 	
		    get { return m_dbTotalequipqty; }
		    set { m_dbTotalequipqty = value;}
        }

	    /// <summary>
	    ///	TOTALEXPENSECOST property
	    ///	Mapped to TOTALEXPENSECOST in the P6 Project
        /// </summary>
        public virtual double 	Totalexpensecost
        { 	
		    get { return m_dbTotalexpensecost; }
		    set { m_dbTotalexpensecost = value;}
        }

	    /// <summary>
	    ///	TOTALFLOATHRCNT property
	    ///	Mapped to TOTALFLOATHRCNT in the P6 Project
        /// </summary>
        public virtual double 	Totalfloathrcnt
        { 	
		    get { return m_dbTotalfloathrcnt; }
		    set { m_dbTotalfloathrcnt = value;}
        }

	    /// <summary>
	    ///	TOTALMATCOST property
	    ///	Mapped to TOTALMATCOST in the P6 Project
        /// </summary>
        public virtual double 	Totalmatcost
        { 	
		    get { return m_dbTotalmatcost; }
		    set { m_dbTotalmatcost = value;}
        }

	    /// <summary>
	    ///	TOTALWORKCOST property
	    ///	Mapped to TOTALWORKCOST in the P6 Project
        /// </summary>
        public virtual double 	Totalworkcost
        { 	
		    get { return m_dbTotalworkcost; }
		    set { m_dbTotalworkcost = value;}
        }

	    /// <summary>
	    ///	TOTALWORKQTY property
	    ///	Mapped to TOTALWORKQTY in the P6 Project
        /// </summary>
        public virtual double 	Totalworkqty
        { 	
		    get { return m_dbTotalworkqty; }
		    set { m_dbTotalworkqty = value;}
        }

	    /// <summary>
	    ///	UPDATEDATE property
	    ///	Mapped to UPDATEDATE in the P6 Project
        /// </summary>
        public virtual DateTime 	Updatedate
        { 	
		    get { return m_DateTimeUpdatedate; }
		    set { m_DateTimeUpdatedate = value;}
        }

	    /// <summary>
	    ///	UPDATEUSER property
	    ///	Mapped to UPDATEUSER in the P6 Project
        /// </summary>
        public virtual string 	Updateuser
        { 	
		    get { return m_strUpdateuser; }
		    set { m_strUpdateuser = value;}
        }

	    /// <summary>
	    ///	USERENDDATE2 property
	    ///	Mapped to USERENDDATE2 in the P6 Project
        /// </summary>
        public virtual DateTime 	Userenddate2
        { 	
		    get { return m_DateTimeUserenddate2; }
		    set { m_DateTimeUserenddate2 = value;}
        }

	    /// <summary>
	    ///	USERENDDATE3 property
	    ///	Mapped to USERENDDATE3 in the P6 Project
        /// </summary>
        public virtual DateTime 	Userenddate3
        { 	
		    get { return m_DateTimeUserenddate3; }
		    set { m_DateTimeUserenddate3 = value;}
        }

	    /// <summary>
	    ///	USERENDDATE4 property
	    ///	Mapped to USERENDDATE4 in the P6 Project
        /// </summary>
        public virtual DateTime 	Userenddate4
        { 	
		    get { return m_DateTimeUserenddate4; }
		    set { m_DateTimeUserenddate4 = value;}
        }

	    /// <summary>
	    ///	USERENDDATE5 property
	    ///	Mapped to USERENDDATE5 in the P6 Project
        /// </summary>
        public virtual DateTime 	Userenddate5
        { 	
		    get { return m_DateTimeUserenddate5; }
		    set { m_DateTimeUserenddate5 = value;}
        }

	    /// <summary>
	    ///	USERENDDATE6 property
	    ///	Mapped to USERENDDATE6 in the P6 Project
        /// </summary>
        public virtual DateTime 	Userenddate6
        { 	
		    get { return m_DateTimeUserenddate6; }
		    set { m_DateTimeUserenddate6 = value;}
        }

	    /// <summary>
	    ///	USERENDDATE7 property
	    ///	Mapped to USERENDDATE7 in the P6 Project
        /// </summary>
        public virtual DateTime 	Userenddate7
        { 	
		    get { return m_DateTimeUserenddate7; }
		    set { m_DateTimeUserenddate7 = value;}
        }

	    /// <summary>
	    ///	USERENDDATE8 property
	    ///	Mapped to USERENDDATE8 in the P6 Project
        /// </summary>
        public virtual DateTime 	Userenddate8
        { 	
		    get { return m_DateTimeUserenddate8; }
		    set { m_DateTimeUserenddate8 = value;}
        }

	    /// <summary>
	    ///	USERFIELD130 property
	    ///	Mapped to USERFIELD130 in the P6 Project
        /// </summary>
        public virtual double 	Userfield130
        { 	
		    get { return m_dbUserfield130; }
		    set { m_dbUserfield130 = value;}
        }

	    /// <summary>
	    ///	USERFIELD135 property
	    ///	Mapped to USERFIELD135 in the P6 Project
        /// </summary>
        public virtual string 	Userfield135
        { 	
		    get { return m_strUserfield135; }
		    set { m_strUserfield135 = value;}
        }

	    /// <summary>
	    ///	USERFIELD141 property
	    ///	Mapped to USERFIELD141 in the P6 Project
        /// </summary>
        public virtual string 	Userfield141
        { 	
		    get { return m_strUserfield141; }
		    set { m_strUserfield141 = value;}
        }

	    /// <summary>
	    ///	USERFIELD142 property
	    ///	Mapped to USERFIELD142 in the P6 Project
        /// </summary>
        public virtual DateTime 	Userfield142
        { 	
		    get { return m_DateTimeUserfield142; }
		    set { m_DateTimeUserfield142 = value;}
        }

	    /// <summary>
	    ///	USERFIELD145 property
	    ///	Mapped to USERFIELD145 in the P6 Project
        /// </summary>
        public virtual int 	Userfield145
        { 	
		    get { return m_nUserfield145; }
		    set { m_nUserfield145 = value;}
        }

	    /// <summary>
	    ///	USERID property
	    ///	Mapped to USERID in the P6 Project
        /// </summary>
        public virtual int 	Userid
        { 	
		    get { return m_nUserid; }
		    set { m_nUserid = value;}
        }

	    /// <summary>
	    ///	USERINTEGER1 property
	    ///	Mapped to USERINTEGER1 in the P6 Project
        /// </summary>
        public virtual int 	Userinteger1
        { 	
		    get { return m_nUserinteger1; }
		    set { m_nUserinteger1 = value;}
        }

	    /// <summary>
	    ///	USERINTEGER2 property
	    ///	Mapped to USERINTEGER2 in the P6 Project
        /// </summary>
        public virtual int 	Userinteger2
        { 	
		    get { return m_nUserinteger2; }
		    set { m_nUserinteger2 = value;}
        }

	    /// <summary>
	    ///	USERINTEGER3 property
	    ///	Mapped to USERINTEGER3 in the P6 Project
        /// </summary>
        public virtual int 	Userinteger3
        { 	
		    get { return m_nUserinteger3; }
		    set { m_nUserinteger3 = value;}
        }

	    /// <summary>
	    ///	USERINTEGER4 property
	    ///	Mapped to USERINTEGER4 in the P6 Project
        /// </summary>
        public virtual int 	Userinteger4
        { 	
		    get { return m_nUserinteger4; }
		    set { m_nUserinteger4 = value;}
        }

	    /// <summary>
	    ///	USERINTEGER5 property
	    ///	Mapped to USERINTEGER5 in the P6 Project
        /// </summary>
        public virtual int 	Userinteger5
        { 	
		    get { return m_nUserinteger5; }
		    set { m_nUserinteger5 = value;}
        }

	    /// <summary>
	    ///	USERINTEGER6 property
	    ///	Mapped to USERINTEGER6 in the P6 Project
        /// </summary>
        public virtual int 	Userinteger6
        { 	
		    get { return m_nUserinteger6; }
		    set { m_nUserinteger6 = value;}
        }

	    /// <summary>
	    ///	USERINTEGER7 property
	    ///	Mapped to USERINTEGER7 in the P6 Project
        /// </summary>
        public virtual int 	Userinteger7
        { 	
		    get { return m_nUserinteger7; }
		    set { m_nUserinteger7 = value;}
        }

	    /// <summary>
	    ///	USERINTEGER8 property
	    ///	Mapped to USERINTEGER8 in the P6 Project
        /// </summary>
        public virtual int 	Userinteger8
        { 	
		    get { return m_nUserinteger8; }
		    set { m_nUserinteger8 = value;}
        }

	    /// <summary>
	    ///	USERNUMBER1 property
	    ///	Mapped to USERNUMBER1 in the P6 Project
        /// </summary>
        public virtual double 	Usernumber1
        { 	
		    get { return m_dbUsernumber1; }
		    set { m_dbUsernumber1 = value;}
        }

	    /// <summary>
	    ///	USERNUMBER2 property
	    ///	Mapped to USERNUMBER2 in the P6 Project
        /// </summary>
        public virtual double 	Usernumber2
        { 	
		    get { return m_dbUsernumber2; }
		    set { m_dbUsernumber2 = value;}
        }

	    /// <summary>
	    ///	USERNUMBER3 property
	    ///	Mapped to USERNUMBER3 in the P6 Project
        /// </summary>
        public virtual double 	Usernumber3
        { 	
		    get { return m_dbUsernumber3; }
		    set { m_dbUsernumber3 = value;}
        }

	    /// <summary>
	    ///	USERNUMBER4 property
	    ///	Mapped to USERNUMBER4 in the P6 Project
        /// </summary>
        public virtual double 	Usernumber4
        { 	
		    get { return m_dbUsernumber4; }
		    set { m_dbUsernumber4 = value;}
        }

	    /// <summary>
	    ///	USERNUMBER5 property
	    ///	Mapped to USERNUMBER5 in the P6 Project
        /// </summary>
        public virtual double 	Usernumber5
        { 	
		    get { return m_dbUsernumber5; }
		    set { m_dbUsernumber5 = value;}
        }

	    /// <summary>
	    ///	USERNUMBER6 property
	    ///	Mapped to USERNUMBER6 in the P6 Project
        /// </summary>
        public virtual double 	Usernumber6
        { 	
		    get { return m_dbUsernumber6; }
		    set { m_dbUsernumber6 = value;}
        }

	    /// <summary>
	    ///	USERNUMBER7 property
	    ///	Mapped to USERNUMBER7 in the P6 Project
        /// </summary>
        public virtual double 	Usernumber7
        { 	
		    get { return m_dbUsernumber7; }
		    set { m_dbUsernumber7 = value;}
        }

	    /// <summary>
	    ///	USERNUMBER8 property
	    ///	Mapped to USERNUMBER8 in the P6 Project
        /// </summary>
        public virtual double 	Usernumber8
        { 	
		    get { return m_dbUsernumber8; }
		    set { m_dbUsernumber8 = value;}
        }

	    /// <summary>
	    ///	USERSTARTDATE1 property
	    ///	Mapped to USERSTARTDATE1 in the P6 Project
        /// </summary>
        public virtual DateTime 	Userstartdate1
        { 	
		    get { return m_DateTimeUserstartdate1; }
		    set { m_DateTimeUserstartdate1 = value;}
        }

	    /// <summary>
	    ///	USERSTARTDATE2 property
	    ///	Mapped to USERSTARTDATE2 in the P6 Project
        /// </summary>
        public virtual DateTime 	Userstartdate2
        { 	
		    get { return m_DateTimeUserstartdate2; }
		    set { m_DateTimeUserstartdate2 = value;}
        }

	    /// <summary>
	    ///	USERSTARTDATE3 property
	    ///	Mapped to USERSTARTDATE3 in the P6 Project
        /// </summary>
        public virtual DateTime 	Userstartdate3
        { 	
		    get { return m_DateTimeUserstartdate3; }
		    set { m_DateTimeUserstartdate3 = value;}
        }

	    /// <summary>
	    ///	USERSTARTDATE4 property
	    ///	Mapped to USERSTARTDATE4 in the P6 Project
        /// </summary>
        public virtual DateTime 	Userstartdate4
        { 	
		    get { return m_DateTimeUserstartdate4; }
		    set { m_DateTimeUserstartdate4 = value;}
        }

	    /// <summary>
	    ///	USERSTARTDATE5 property
	    ///	Mapped to USERSTARTDATE5 in the P6 Project
        /// </summary>
        public virtual DateTime 	Userstartdate5
        { 	
		    get { return m_DateTimeUserstartdate5; }
		    set { m_DateTimeUserstartdate5 = value;}
        }

	    /// <summary>
	    ///	USERSTARTDATE6 property
	    ///	Mapped to USERSTARTDATE6 in the P6 Project
        /// </summary>
        public virtual DateTime 	Userstartdate6
        { 	
		    get { return m_DateTimeUserstartdate6; }
		    set { m_DateTimeUserstartdate6 = value;}
        }

	    /// <summary>
	    ///	USERSTARTDATE7 property
	    ///	Mapped to USERSTARTDATE7 in the P6 Project
        /// </summary>
        public virtual DateTime 	Userstartdate7
        { 	
		    get { return m_DateTimeUserstartdate7; }
		    set { m_DateTimeUserstartdate7 = value;}
        }

	    /// <summary>
	    ///	USERSTARTDATE8 property
	    ///	Mapped to USERSTARTDATE8 in the P6 Project
        /// </summary>
        public virtual DateTime 	Userstartdate8
        { 	
		    get { return m_DateTimeUserstartdate8; }
		    set { m_DateTimeUserstartdate8 = value;}
        }

	    /// <summary>
	    ///	USERTEXT1 property
	    ///	Mapped to USERTEXT1 in the P6 Project
        /// </summary>
        public virtual string 	Usertext1
        { 	
		    get { return m_strUsertext1; }
		    set { m_strUsertext1 = value;}
        }

	    /// <summary>
	    ///	USERTEXT2 property
	    ///	Mapped to USERTEXT2 in the P6 Project
        /// </summary>
        public virtual string 	Usertext2
        { 	
		    get { return m_strUsertext2; }
		    set { m_strUsertext2 = value;}
        }

	    /// <summary>
	    ///	USERTEXT3 property
	    ///	Mapped to USERTEXT3 in the P6 Project
        /// </summary>
        public virtual string 	Usertext3
        { 	
		    get { return m_strUsertext3; }
		    set { m_strUsertext3 = value;}
        }

	    /// <summary>
	    ///	USERTEXT4 property
	    ///	Mapped to USERTEXT4 in the P6 Project
        /// </summary>
        public virtual string 	Usertext4
        { 	
		    get { return m_strUsertext4; }
		    set { m_strUsertext4 = value;}
        }

	    /// <summary>
	    ///	USERTEXT5 property
	    ///	Mapped to USERTEXT5 in the P6 Project
        /// </summary>
        public virtual string 	Usertext5
        { 	
		    get { return m_strUsertext5; }
		    set { m_strUsertext5 = value;}
        }

	    /// <summary>
	    ///	USERTEXT6 property
	    ///	Mapped to USERTEXT6 in the P6 Project
        /// </summary>
        public virtual string 	Usertext6
        { 	
		    get { return m_strUsertext6; }
		    set { m_strUsertext6 = value;}
        }

	    /// <summary>
	    ///	USERTEXT7 property
	    ///	Mapped to USERTEXT7 in the P6 Project
        /// </summary>
        public virtual string 	Usertext7
        { 	
		    get { return m_strUsertext7; }
		    set { m_strUsertext7 = value;}
        }

	    /// <summary>
	    ///	USERTEXT8 property
	    ///	Mapped to USERTEXT8 in the P6 Project
        /// </summary>
        public virtual string 	Usertext8
        { 	
		    get { return m_strUsertext8; }
		    set { m_strUsertext8 = value;}
        }

	    /// <summary>
	    ///	VAC property
	    ///	Mapped to VAC in the P6 Project
        /// </summary>
        public virtual double 	VAC
        { 	
		    get { return m_dbVAC; }
		    set { m_dbVAC = value;}
        }

	    /// <summary>
	    ///	VACWORK property
	    ///	Mapped to VACWORK in the P6 Project
        /// </summary>
        public virtual double 	Vacwork
        { 	
		    get { return m_dbVacwork; }
		    set { m_dbVacwork = value;}
        }

	    /// <summary>
	    ///	VARCOST property
	    ///	Mapped to VARCOST in the P6 Project
        /// </summary>
        public virtual double 	Varcost
        { 	
		    get { return m_dbVarcost; }
		    set { m_dbVarcost = value;}
        }

	    /// <summary>
	    ///	VARDRTNHRCNT property
	    ///	Mapped to VARDRTNHRCNT in the P6 Project
        /// </summary>
        public virtual double 	Vardrtnhrcnt
        { 	
		    get { return m_dbVardrtnhrcnt; }
		    set { m_dbVardrtnhrcnt = value;}
        }

	    /// <summary>
	    ///	VARENDDATEDRTNHRCNT property
	    ///	Mapped to VARENDDATEDRTNHRCNT in the P6 Project
        /// </summary>
        public virtual double 	Varenddatedrtnhrcnt
        { 	
		    get { return m_dbVarenddatedrtnhrcnt; }
		    set { m_dbVarenddatedrtnhrcnt = value;}
        }

	    /// <summary>
	    ///	VAREQUIPCOST property
	    ///	Mapped to VAREQUIPCOST in the P6 Project
        /// </summary>
        public virtual double 	Varequipcost
        { 	
		    get { return m_dbVarequipcost; }
		    set { m_dbVarequipcost = value;}
        }

	    /// <summary>
	    ///	VAREQUIPQTY property
	    ///	Mapped to VAREQUIPQTY in the P6 Project
        /// </summary>
        public virtual double 	Varequipqty
        { 	
		    get { return m_dbVarequipqty; }
		    set { m_dbVarequipqty = value;}
        }

	    /// <summary>
	    ///	VAREXPENSECOST property
	    ///	Mapped to VAREXPENSECOST in the P6 Project
        /// </summary>
        public virtual double 	Varexpensecost
        { 	
		    get { return m_dbVarexpensecost; }
		    set { m_dbVarexpensecost = value;}
        }

	    /// <summary>
	    ///	VARMATCOST property
	    ///	Mapped to VARMATCOST in the P6 Project
        /// </summary>
        public virtual double 	Varmatcost
        { 	
		    get { return m_dbVarmatcost; }
		    set { m_dbVarmatcost = value;}
        }

	    /// <summary>
	    ///	VARPRIMARYCOST property
	    ///	Mapped to VARPRIMARYCOST in the P6 Project
        /// </summary>
        public virtual double 	Varprimarycost
        { 	
		    get { return m_dbVarprimarycost; }
		    set { m_dbVarprimarycost = value;}
        }

	    /// <summary>
	    ///	VARPRIMARYDRTNHRCNT property
	    ///	Mapped to VARPRIMARYDRTNHRCNT in the P6 Project
        /// </summary>
        public virtual double 	Varprimarydrtnhrcnt
        { 	
		    get { return m_dbVarprimarydrtnhrcnt; }
		    set { m_dbVarprimarydrtnhrcnt = value;}
        }

	    /// <summary>
	    ///	VARPRIMARYENDDATEDRTNHRCNT property
	    ///	Mapped to VARPRIMARYENDDATEDRTNHRCNT in the P6 Project
        /// </summary>
        public virtual double 	Varprimaryenddatedrtnhrcnt
        { 	
		    get { return m_dbVarprimaryenddatedrtnhrcnt; }
		    set { m_dbVarprimaryenddatedrtnhrcnt = value;}
        }

	    /// <summary>
	    ///	VARPRIMARYEQUIPCOST property
	    ///	Mapped to VARPRIMARYEQUIPCOST in the P6 Project
        /// </summary>
        public virtual double 	Varprimaryequipcost
        { 	
		    get { return m_dbVarprimaryequipcost; }
		    set { m_dbVarprimaryequipcost = value;}
        }

	    /// <summary>
	    ///	VARPRIMARYEQUIPQTY property
	    ///	Mapped to VARPRIMARYEQUIPQTY in the P6 Project
        /// </summary>
        public virtual double 	Varprimaryequipqty
        { 	
		    get { return m_dbVarprimaryequipqty; }
		    set { m_dbVarprimaryequipqty = value;}
        }

	    /// <summary>
	    ///	VARPRIMARYEXPENSECOST property
	    ///	Mapped to VARPRIMARYEXPENSECOST in the P6 Project
        /// </summary>
        public virtual double 	Varprimaryexpensecost
        { 	
		    get { return m_dbVarprimaryexpensecost; }
		    set { m_dbVarprimaryexpensecost = value;}
        }

	    /// <summary>
	    ///	VARPRIMARYMATCOST property
	    ///	Mapped to VARPRIMARYMATCOST in the P6 Project
        /// </summary>
        public virtual double 	Varprimarymatcost
        { 	
		    get { return m_dbVarprimarymatcost; }
		    set { m_dbVarprimarymatcost = value;}
        }

	    /// <summary>
	    ///	VARPRIMARYSTARTDATEDRTNHRCNT property
	    ///	Mapped to VARPRIMARYSTARTDATEDRTNHRCNT in the P6 Project
        /// </summary>
        public virtual double 	Varprimarystartdatedrtnhrcnt
        { 	
		    get { return m_dbVarprimarystartdatedrtnhrcnt; }
		    set { m_dbVarprimarystartdatedrtnhrcnt = value;}
        }

	    /// <summary>
	    ///	VARPRIMARYWORKCOST property
	    ///	Mapped to VARPRIMARYWORKCOST in the P6 Project
        /// </summary>
        public virtual double 	Varprimaryworkcost
        { 	
		    get { return m_dbVarprimaryworkcost; }
		    set { m_dbVarprimaryworkcost = value;}
        }

	    /// <summary>
	    ///	VARPRIMARYWORKQTY property
	    ///	Mapped to VARPRIMARYWORKQTY in the P6 Project
        /// </summary>
        public virtual double 	Varprimaryworkqty
        { 	
		    get { return m_dbVarprimaryworkqty; }
		    set { m_dbVarprimaryworkqty = value;}
        }

	    /// <summary>
	    ///	VARSTARTDATEDRTNHRCNT property
	    ///	Mapped to VARSTARTDATEDRTNHRCNT in the P6 Project
        /// </summary>
        public virtual double 	Varstartdatedrtnhrcnt
        { 	
		    get { return m_dbVarstartdatedrtnhrcnt; }
		    set { m_dbVarstartdatedrtnhrcnt = value;}
        }

	    /// <summary>
	    ///	VARWORKCOST property
	    ///	Mapped to VARWORKCOST in the P6 Project
        /// </summary>
        public virtual double 	Varworkcost
        { 	
		    get { return m_dbVarworkcost; }
		    set { m_dbVarworkcost = value;}
        }

	    /// <summary>
	    ///	VARWORKQTY property
	    ///	Mapped to VARWORKQTY in the P6 Project
        /// </summary>
        public virtual double 	Varworkqty
        { 	
		    get { return m_dbVarworkqty; }
		    set { m_dbVarworkqty = value;}
        }

	    /// <summary>
	    ///	WBSID property
	    ///	Mapped to WBSID in the P6 Project
        /// </summary>
        public virtual int 	Wbsid
        { 	
		    get { return m_nWbsid; }
		    set { m_nWbsid = value;}
        }

	    /// <summary>
	    ///	WBSNAME property
	    ///	Mapped to WBSNAME in the P6 Project
        /// </summary>
        public virtual string 	Wbsname
        { 	
		    get { return m_strWbsname; }
		    set { m_strWbsname = value;}
        }

	    /// <summary>
	    ///	WBSPATH property
	    ///	Mapped to WBSPATH in the P6 Project
        /// </summary>
        public virtual string 	Wbspath
        { 	
		    get { return m_strWbspath; }
		    set { m_strWbspath = value;}
        }

	    /// <summary>
	    ///	WORKCOMPLETEPCT property
	    ///	Mapped to WORKCOMPLETEPCT in the P6 Project
        /// </summary>
        public virtual double 	Workcompletepct
        { 	
		    get { return m_dbWorkcompletepct; }
		    set { m_dbWorkcompletepct = value;}
        }

	    /// <summary>
	    ///	WORKCOSTCOMPLETEPCT property
	    ///	Mapped to WORKCOSTCOMPLETEPCT in the P6 Project
        /// </summary>
        public virtual double 	Workcostcompletepct
        { 	
		    get { return m_dbWorkcostcompletepct; }
		    set { m_dbWorkcostcompletepct = value;}
        }
        #endregion

        /// <summary>
        /// This returns the value through the virtual Taskid property rather than the field, so a
        /// proxy still supplies the loaded value. It has no setter; the identifier can change only
        /// through Taskid.
        /// </summary>
        public override int ObjId
        {
            get { return Taskid; }
        }

        /// <summary>
        /// Name is another view of Taskname. Both read and write the same field, so setting either
        /// one changes the other.
        /// </summary>
        public override string Name
        {
            get { return Taskname; }
            set { Taskname = value; }
        }

        /// <summary>
        /// ShortName is another view of Taskcode. Both read and write the same field, so setting
        /// either one changes the other.
        /// </summary>
        public override string ShortName
        {
            get { return Taskcode; }
            set { Taskcode = value; }
        }

	}
}
