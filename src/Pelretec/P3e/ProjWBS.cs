using System;

namespace Pelretec.P3e
{
	/// <summary>
	/// This object contains the definition of a WBS element of a project in P3e
	/// </summary>
	public class ProjWBS : P3eBaseObject
	{
		#region Member Variables

		/// <summary>
		/// Every field keeps its type's default until set: 0 for numbers, null for strings and
		/// DateTime.MinValue for dates. So a stored zero or MinValue cannot be told apart from a
		/// value that was never loaded.
		/// </summary>
		protected int m_Wbsid;
		/// <summary>
		/// The cost, quantity and index figures are kept exactly as given. Nothing in this class
		/// recomputes one figure from another, so totals, variances and indexes only agree with
		/// each other if the source data agrees.
		/// </summary>
		protected double m_dbActcost;
		protected double m_dbActdrtnhrcnt;
		/// <summary>
		/// DateTime is a value type and cannot be null. A missing date therefore shows up as
		/// DateTime.MinValue, and display or comparison code has to treat that as "no date".
		/// </summary>
		protected System.DateTime m_DateTimeActenddate;
		protected double m_dbActequipcost;
		protected double m_dbActequipqty;
		protected double m_dbActexpensecost;
		protected double m_dbActmatcost;
		protected double m_dbActpctspent;
		protected System.DateTime m_DateTimeActstartdate;
		protected double m_dbActthisperequipcost;
		protected double m_dbActthisperequipqty;
		protected double m_dbActthispermatcost;
		protected double m_dbActthisperworkcost;
		protected double m_dbActthisperworkqty;
		protected double m_dbActworkcost;
		protected double m_dbActworkqty;
		protected int m_nActivecnt;
		protected double m_dbACWP;
		protected System.DateTime m_DateTimeAnticipenddate;
		protected System.DateTime m_DateTimeAnticipstartdate;
		protected double m_dbAV;
		protected double m_dbAvwork;
		protected double m_dbBac;
		protected double m_dbBacwork;
		protected int m_nBaseactivecnt;
		protected int m_nBasecompletecnt;
		protected double m_dbBasecost;
		protected double m_dbBasedrtnhrcnt;
		protected System.DateTime m_DateTimeBaseenddate;
		protected double m_dbBaseequipcost;
		protected double m_dbBaseequipqty;
		protected double m_dbBaseexpensecost;
		protected double m_dbBasematcost;
		protected int m_nBasenotstartedcnt;
		protected System.DateTime m_DateTimeBasestartdate;
		protected double m_dbBaseworkcost;
		protected double m_dbBaseworkqty;
		protected double m_dbBcwp;
		protected double m_dbBcws;
		protected int m_nCompletecnt;
		protected double m_dbCostcompletepct;
		protected double m_dbCPI;
		protected double m_dbCpiwork;
		protected double m_dbCurvar;
		protected double m_dbCurrbudg;
		protected double m_dbCV;
		protected double m_dbCvwork;
		protected double m_dbCVI;
		protected double m_dbCviwork;
		protected double m_dbDistribcurbudg;
		protected double m_dbDrtnpctspent;
		protected double m_dbEAC;
		protected double m_dbEacwork;
		protected double m_dbEffortcompletepct;
		protected System.DateTime m_DateTimeEnddate;
		protected double m_dbEquipcompletepct;
		protected double m_dbEquipcostcompletepct;
		protected double m_dbEstwt;
		protected double m_dbEtc;
		protected double m_dbEtcworkqty;
		protected string m_strEvcomputetype;
		protected string m_strEvetccomputetype;
		protected double m_dbEvetcuservalue;
		protected int m_nEvuserpct;
		protected double m_dbExpensecompletepct;
		protected System.DateTime m_DateTimeForecastenddate;
		protected System.DateTime m_DateTimeForecaststartdate;
		protected string m_strGuid;
		protected double m_dbIndepremaintotalcost;
		protected double m_dbIndepremainworkqty;
		protected string m_strInputlist;
		protected double m_dbMatcostcompletepct;
		protected string m_strNodetype;
		protected int m_nNotstartedcnt;
		protected int m_nObsid;
		protected double m_dbOrigcost;
		protected string m_strOSPEDeleteProj;
		protected string m_strOSPENewProj;
		protected string m_strOSPGAddEPSActCodes;
		protected string m_strOSPGDeleteEPSActCodes;
		protected string m_strOSPGEditEPSActCodes;
		protected string m_strOSPPActCodes;
		protected string m_strOSPPAddActCodes;
		protected string m_strOSPPAddEditProjectLayout;
		protected string m_strOSPPAdminExtApp;
		protected string m_strOSPPApplyActuals;
		protected string m_strOSPPAssignIssueForms;
		protected string m_strOSPPBase;
		protected string m_strOSPPBaselineAssign;
		protected string m_strOSPPBaselineUpdate;
		protected string m_strOSPPCalendar;
		protected string m_strOSPPCheckInOut;
		protected string m_strOSPPCloseOut;
		protected string m_strOSPPCost;
		protected string m_strOSPPCreateWorkgroup;
		protected string m_strOSPPDeleteActCodes;
		protected string m_strOSPPDeleteWorkgroup;
		protected string m_strOSPPEditExpProjectLink;
		protected string m_strOSPPEditFuturePeriods;
		protected string m_strOSPPEditPeriodPerformance;
		protected string m_strOSPPEditTemplate;
		protected string m_strOSPPEditWorkspace;
		protected string m_strOSPPEdReport;
		protected string m_strOSPPLevel;
		protected string m_strOSPPMonitor;
		protected string m_strOSPPProp;
		protected string m_strOSPPPublish;
		protected string m_strOSPPResourceRequest;
		protected string m_strOSPPRunGlobalChange;
		protected string m_strOSPPSched;
		protected string m_strOSPPSumProj;
		protected string m_strOSPPSuper;
		protected string m_strOSPPViewTimesheets;
		protected string m_strOSPPViewExpedition;
		protected string m_strOSPPWPsDocs;
		protected string m_strOSPWDeleteTask;
		protected string m_strOSPWDeleteTaskTSActuals;
		protected string m_strOSPWEditAssignmentForResourcePlanning;
		protected string m_strOSPWEditCommittedFlagForResourcePlanning;
		protected string m_strOSPWEditRoleAssignmentForResourcePlanning;
		protected string m_strOSPWEPSFin;
		protected string m_strOSPWEPSNoFin;
		protected string m_strOSPWEst;
		protected string m_strOSPWExpense;
		protected string m_strOSPWPred;
		protected string m_strOSPWRisk;
		protected string m_strOSPWTaskNoPred;
		protected string m_strOSPWTsht;
		protected string m_strOSPWWBSFin;
		protected string m_strOSPWWBSNoFin;
		/// <summary>
		/// Zero is also the default, so a top-level element and an element whose parent was never
		/// set look the same here.
		/// </summary>
		protected int m_nParentwbsid;
		protected double m_dbPerfmcompletepct;
		protected double m_dbPerfmworkqty;
		protected int m_nPhaseid;
		protected System.DateTime m_DateTimePrimarybaseenddate;
		protected System.DateTime m_DateTimePrimarybasestartdate;
		protected int m_nProjcatg0ndstbfwwoaid;
		protected int m_nProjcatgcontracttypeid;
		protected int m_nProjcatgdivisionid;
		protected int m_nProjcatgdivisionofficeid;
		protected int m_nProjcatgindustryid;
		protected int m_nProjcatgprojectmanagerid;
		protected int m_nProjcatgprojectregionid;
		protected int m_nProjcatguaszzlfwwoaid;
		protected int m_nProjcatgvma7rrfwwoaid;
		protected int m_nProjcatgwinconfidenceid;
		/// <summary>
		/// This id and the Prj reference further down are stored separately. Setting one never
		/// updates the other.
		/// </summary>
		protected int m_nProjid;
		protected System.DateTime m_DateTimeReenddate;
		protected double m_dbRemaincost;
		protected double m_dbRemaindrtnhrcnt;
		protected double m_dbRemainequipcost;
		protected double m_dbRemainequipqty;
		protected double m_dbRemainexpensecost;
		protected double m_dbRemainmatcost;
		protected double m_dbRemainworkcost;
		protected double m_dbRemainworkqty;
		protected double m_dbRequestcost;
		protected System.DateTime m_DateTimeRestartdate;
		protected double m_dbSchedcompletepct;
		protected double m_dbSchedworkqty;
		protected System.DateTime m_DateTimeSecondarybaseenddate;
		protected System.DateTime m_DateTimeSecondarybasestartdate;
		protected int m_nSeqnum;
		protected string m_strSPPEditActivityID;
		protected double m_dbSPI;
		protected double m_dbSpiwork;
		protected System.DateTime m_DateTimeStartdate;
		protected string m_strStatuscode;
		protected double m_dbStepscompletepct;
		protected string m_strSumdataflag;
		protected double m_dbSV;
		protected double m_dbSvwork;
		protected double m_dbSVI;
		protected double m_dbSviwork;
		protected int m_nTaskcnt;
		protected int m_nTasksumid;
		protected double m_dbTCPI;
		protected System.DateTime m_DateTimeTertiarybaseenddate;
		protected System.DateTime m_DateTimeTertiarybasestartdate;
		protected string m_strTmplguid;
		protected double m_dbTotbenefitplan;
		protected double m_dbTotbenefitplantally;
		protected double m_dbTotspendplan;
		protected double m_dbTotspendplantally;
		protected double m_dbTotalcost;
		protected double m_dbTotaldrtnhrcnt;
		protected double m_dbTotalequipcost;
		protected double m_dbTotalequipqty;
		protected double m_dbTotalexpensecost;
		protected double m_dbTotalfloathrcnt;
		protected double m_dbTotalmatcost;
		protected double m_dbTotalworkcost;
		protected double m_dbTotalworkqty;
		protected int m_nTreeindentlevel;
		protected string m_strTreesortstring;
		protected double m_dbUnallocbudg;
		protected double m_dbUndistribcurvar;
		protected double m_dbUsercost1;
		protected string m_strUserfield140;
		protected string m_strUserfield156;
		protected string m_strUserfield170;
		protected string m_strUserfield174;
		protected int m_nUserprofid;
		protected double m_dbVAC;
		protected double m_dbVacwork;
		protected double m_dbVarcost;
		protected double m_dbVardrtnhrcnt;
		protected double m_dbVarenddatedrtnhrcnt;
		protected double m_dbVarequipcost;
		protected double m_dbVarequipqty;
		protected double m_dbVarexpensecost;
		protected double m_dbVarmatcost;
		protected double m_dbVarstartdatedrtnhrcnt;
		protected double m_dbVarworkcost;
		protected double m_dbVarworkqty;
		protected string m_strWbsconcatname;
		protected string m_strWbsname;
		protected string m_strWbspath;
		protected string m_strWbsshortname;
		/// <summary>
		/// The property comment gives a 0.0 to 1.0 range, for example 0.25 for a quarter done. The
		/// setter does not enforce that range.
		/// </summary>
		protected double m_dbWorkcompletepct;
		protected double m_dbWorkcostcompletepct;

		#endregion Member Variables

		#region Instance Methods

		#region Properties

		/// <summary>
		/// Gets or sets the wbsid property (database ID)
		/// </summary>
		public virtual int Wbsid
		{
			// All members are virtual so NHibernate can create runtime proxy subclasses for lazy
			// loading. A non-virtual public member would stop proxy generation for this type.
			get { return m_Wbsid; }
			set { m_Wbsid = value; }
		} //end property


		/// <summary>
		/// Gets or sets the actcost property (sum of activity actual costs)
		/// </summary>
		public virtual double Actcost
		{
			get { return m_dbActcost; }
			set { m_dbActcost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the actdrtnhrcnt property (sum of activity actual duration hours)
		/// </summary>
		public virtual double Actdrtnhrcnt
		{
			get { return m_dbActdrtnhrcnt; }
			set { m_dbActdrtnhrcnt = value; }
		} //end property


		/// <summary>
		/// Gets or sets the actenddate property (maximum of activity actual finishes)
		/// </summary>
		public virtual System.DateTime Actenddate
		{
			get { return m_DateTimeActenddate; }
			set { m_DateTimeActenddate = value; }
		} //end property


		/// <summary>
		/// Gets or sets the actequipcost property (sum of activity actual equipment costs)
		/// </summary>
		public virtual double Actequipcost
		{
			get { return m_dbActequipcost; }
			set { m_dbActequipcost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the actequipqty property (sum of activity actual equipment quantities)
		/// </summary>
		public virtual double Actequipqty
		{
			get { return m_dbActequipqty; }
			set { m_dbActequipqty = value; }
		} //end property


		/// <summary>
		/// Gets or sets the actexpensecost property (sum of activity actual expense costs)
		/// </summary>
		public virtual double Actexpensecost
		{
			get { return m_dbActexpensecost; }
			set { m_dbActexpensecost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the actmatcost property (sum of activity actual material costs)
		/// </summary>
		public virtual double Actmatcost
		{
			get { return m_dbActmatcost; }
			set { m_dbActmatcost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the actpctspent property (activity actual percent spent)
		/// </summary>
		public virtual double Actpctspent
		{
			get { return m_dbActpctspent; }
			set { m_dbActpctspent = value; }
		} //end property


		/// <summary>
		/// Gets or sets the actstartdate property (minimum activity actual start)
		/// </summary>
		public virtual System.DateTime Actstartdate
		{
			get { return m_DateTimeActstartdate; }
			set { m_DateTimeActstartdate = value; }
		} //end property


		/// <summary>
		/// Gets or sets the actthisperequipcost property (sum of activity actual equipment costs for current period)
		/// </summary>
		public virtual double Actthisperequipcost
		{
			get { return m_dbActthisperequipcost; }
			set { m_dbActthisperequipcost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the actthisperequipqty property (sum of activity actual equipment quantities for current period)
		/// </summary>
		public virtual double Actthisperequipqty
		{
			get { return m_dbActthisperequipqty; }
			set { m_dbActthisperequipqty = value; }
		} //end property


		/// <summary>
		/// Gets or sets the actthispermatcost property (sum of activity actual material costs for current period)
		/// </summary>
		public virtual double Actthispermatcost
		{
			get { return m_dbActthispermatcost; }
			set { m_dbActthispermatcost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the actthisperworkcost property (sum of activity actual labor costs for current period)
		/// </summary>
		public virtual double Actthisperworkcost
		{
			get { return m_dbActthisperworkcost; }
			set { m_dbActthisperworkcost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the actthisperworkqty property (sum of activity actual labor quantities for current period)
		/// </summary>
		public virtual double Actthisperworkqty
		{
			get { return m_dbActthisperworkqty; }
			set { m_dbActthisperworkqty = value; }
		} //end property


		/// <summary>
		/// Gets or sets the actworkcost property (sum of activity actual labor costs)
		/// </summary>
		public virtual double Actworkcost
		{
			get { return m_dbActworkcost; }
			set { m_dbActworkcost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the actworkqty property (sum of activity actual labor quantities)
		/// </summary>
		public virtual double Actworkqty
		{
			get { return m_dbActworkqty; }
			set { m_dbActworkqty = value; }
		} //end property


		/// <summary>
		/// Gets or sets the activecnt property (count of active activities excluding summaries)
		/// </summary>
		public virtual int Activecnt
		{
			get { return m_nActivecnt; }
			set { m_nActivecnt = value; }
		} //end property


		/// <summary>
		/// Gets or sets the ACWP property (sum of activity actual costs)
		/// </summary>
		public virtual double ACWP
		{
			get { return m_dbACWP; }
			set { m_dbACWP = value; }
		} //end property


		/// <summary>
		/// Gets or sets the anticipenddate property (maximum of activity anticipated finishes)
		/// </summary>
		public virtual System.DateTime Anticipenddate
		{
			get { return m_DateTimeAnticipenddate; }
			set { m_DateTimeAnticipenddate = value; }
		} //end property


		/// <summary>
		/// Gets or sets the anticipstartdate property (minimum of activity anticipated starts)
		/// </summary>
		public virtual System.DateTime Anticipstartdate
		{
			get { return m_DateTimeAnticipstartdate; }
			set { m_DateTimeAnticipstartdate = value; }
		} //end property


		/// <summary>
		/// Gets or sets the AV property (sum of activity variances)
		/// </summary>
		public virtual double AV
		{
			get { return m_dbAV; }
			set { m_dbAV = value; }
		} //end property


		/// <summary>
		/// Gets or sets the avwork property (sum of activity labor variances)
		/// </summary>
		public virtual double Avwork
		{
			get { return m_dbAvwork; }
			set { m_dbAvwork = value; }
		} //end property


		/// <summary>
		/// Gets or sets the BAC property (baseline at completion, the summed budget for the project or WBS element excluding future periods)
		/// </summary>
		public virtual double Bac
		{
			// Bac and Bacwork share the same summary text. They are still separate fields, and
			// neither is derived from the other here.
			get { return m_dbBac; }
			set { m_dbBac = value; }
		} //end property


		/// <summary>
		/// Gets or sets the bacwork property (baseline at completion, the summed budget for the project or WBS element excluding future periods)
		/// </summary>
		public virtual double Bacwork
		{
			get { return m_dbBacwork; }
			set { m_dbBacwork = value; }
		} //end property


		/// <summary>
		/// Gets or sets the baseactivecnt property (count of active activities excluding summaries with baseline dates)
		/// </summary>
		public virtual int Baseactivecnt
		{
			get { return m_nBaseactivecnt; }
			set { m_nBaseactivecnt = value; }
		} //end property


		/// <summary>
		/// Gets or sets the basecompletecnt property (count of activities that are active or completed which are summaries or non-summaries with baseline dates)
		/// </summary>
		public virtual int Basecompletecnt
		{
			get { return m_nBasecompletecnt; }
			set { m_nBasecompletecnt = value; }
		} //end property


		/// <summary>
		/// Gets or sets the basecost property (sum of activity baseline costs)
		/// </summary>
		public virtual double Basecost
		{
			get { return m_dbBasecost; }
			set { m_dbBasecost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the basedrtnhrcnt property (sum of activity baseline duration hours)
		/// </summary>
		public virtual double Basedrtnhrcnt
		{
			get { return m_dbBasedrtnhrcnt; }
			set { m_dbBasedrtnhrcnt = value; }
		} //end property


		/// <summary>
		/// Gets or sets the baseenddate property (maximum of activity baseline finishes)
		/// </summary>
		public virtual System.DateTime Baseenddate
		{
			get { return m_DateTimeBaseenddate; }
			set { m_DateTimeBaseenddate = value; }
		} //end property


		/// <summary>
		/// Gets or sets the baseequipcost property (sum of activity baseline equipment costs)
		/// </summary>
		public virtual double Baseequipcost
		{
			get { return m_dbBaseequipcost; }
			set { m_dbBaseequipcost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the baseequipqty property (sum of activity baseline equipment quantities)
		/// </summary>
		public virtual double Baseequipqty
		{
			get { return m_dbBaseequipqty; }
			set { m_dbBaseequipqty = value; }
		} //end property


		/// <summary>
		/// Gets or sets the baseexpensecost property (sum of activity baseline expense costs)
		/// </summary>
		public virtual double Baseexpensecost
		{
			get { return m_dbBaseexpensecost; }
			set { m_dbBaseexpensecost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the basematcost property (sum of activity baseline material costs)
		/// </summary>
		public virtual double Basematcost
		{
			get { return m_dbBasematcost; }
			set { m_dbBasematcost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the basenotstartedcnt property (count of activities not started that are summaries or non-summaries with baseline dates)
		/// </summary>
		public virtual int Basenotstartedcnt
		{
			get { return m_nBasenotstartedcnt; }
			set { m_nBasenotstartedcnt = value; }
		} //end property


		/// <summary>
		/// Gets or sets the basestartdate property (minimum activity baseline start)
		/// </summary>
		public virtual System.DateTime Basestartdate
		{
			get { return m_DateTimeBasestartdate; }
			set { m_DateTimeBasestartdate = value; }
		} //end property


		/// <summary>
		/// Gets or sets the baseworkcost property (sum of activity baseline label costs)
		/// </summary>
		public virtual double Baseworkcost
		{
			get { return m_dbBaseworkcost; }
			set { m_dbBaseworkcost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the baseworkqty property (sum of activity baseline labor quantities)
		/// </summary>
		public virtual double Baseworkqty
		{
			get { return m_dbBaseworkqty; }
			set { m_dbBaseworkqty = value; }
		} //end property


		/// <summary>
		/// Gets or sets the BCWP property (Budgeted cost Work Performed, same as EV)
		/// </summary>
		public virtual double Bcwp
		{
			// Bcwp, Bcws and ACWP are stored, not calculated. Setting them does not update CPI,
			// SPI, CV or SV.
			get { return m_dbBcwp; }
			set { m_dbBcwp = value; }
		} //end property


		/// <summary>
		/// Gets or sets the BCWS property (Budgeted cost Work Scheduled, same as PV)
		/// </summary>
		public virtual double Bcws
		{
			get { return m_dbBcws; }
			set { m_dbBcws = value; }
		} //end property


		/// <summary>
		/// Gets or sets the completecnt property (count of completed)
		/// </summary>
		public virtual int Completecnt
		{
			get { return m_nCompletecnt; }
			set { m_nCompletecnt = value; }
		} //end property


		/// <summary>
		/// Gets or sets the costcompletepct property (Percentage Cost Complete for WBS, P3e field label calls this "Cost % Complete" on WBS page)
		/// </summary>
		public virtual double Costcompletepct
		{
			get { return m_dbCostcompletepct; }
			set { m_dbCostcompletepct = value; }
		} //end property


		/// <summary>
		/// Gets or sets the CPI property (cost performance index)
		/// </summary>
		public virtual double CPI
		{
			// CPI is held as a plain value. A caller that derives it as Bcwp / ACWP must avoid
			// dividing by zero when ACWP is 0, for example on an element with no actuals.
			get { return m_dbCPI; }
			set { m_dbCPI = value; }
		} //end property


		/// <summary>
		/// Gets or sets the cpiwork property (cost performance index, labor only)
		/// </summary>
		public virtual double Cpiwork
		{
			get { return m_dbCpiwork; }
			set { m_dbCpiwork = value; }
		} //end property


		/// <summary>
		/// Gets or sets the curvar property (sum of activity current variance)
		/// </summary>
		public virtual double Curvar
		{
			get { return m_dbCurvar; }
			set { m_dbCurvar = value; }
		} //end property


		/// <summary>
		/// Gets or sets the currbudg property (activity distributed budget plus undistributed budget up to the status date plus future period budget)
		/// </summary>
		public virtual double Currbudg
		{
			get { return m_dbCurrbudg; }
			set { m_dbCurrbudg = value; }
		} //end property


		/// <summary>
		/// Gets or sets the CV property (Cost Variance)
		/// </summary>
		public virtual double CV
		{
			get { return m_dbCV; }
			set { m_dbCV = value; }
		} //end property


		/// <summary>
		/// Gets or sets the cvwork property (cost variance, labor only)
		/// </summary>
		public virtual double Cvwork
		{
			get { return m_dbCvwork; }
			set { m_dbCvwork = value; }
		} //end property


		/// <summary>
		/// Gets or sets the CVI property (cost variance index)
		/// </summary>
		public virtual double CVI
		{
			get { return m_dbCVI; }
			set { m_dbCVI = value; }
		} //end property


		/// <summary>
		/// Gets or sets the cviwork property (cost variance index, labor only)
		/// </summary>
		public virtual double Cviwork
		{
			get { return m_dbCviwork; }
			set { m_dbCviwork = value; }
		} //end property


		/// <summary>
		/// Gets or sets the distribcurbudg property (activity distributed budget up to the status date plus future period budget)
		/// </summary>
		public virtual double Distribcurbudg
		{
			get { return m_dbDistribcurbudg; }
			set { m_dbDistribcurbudg = value; }
		} //end property


		/// <summary>
		/// Gets or sets the drtnpctspent property (sum of activity duration percent spent)
		/// </summary>
		public virtual double Drtnpctspent
		{
			get { return m_dbDrtnpctspent; }
			set { m_dbDrtnpctspent = value; }
		} //end property


		/// <summary>
		/// Gets or sets the EAC property (estimate at completion, sum of activity Remaining Early Cost + Percent Complete)
		/// </summary>
		public virtual double EAC
		{
			get { return m_dbEAC; }
			set { m_dbEAC = value; }
		} //end property


		/// <summary>
		/// Gets or sets the eacwork property (estimate at complete, labor only)
		/// </summary>
		public virtual double Eacwork
		{
			get { return m_dbEacwork; }
			set { m_dbEacwork = value; }
		} //end property


		/// <summary>
		/// Gets or sets the effortcompletepct property (labor quantity percent complete)
		/// </summary>
		public virtual double Effortcompletepct
		{
			get { return m_dbEffortcompletepct; }
			set { m_dbEffortcompletepct = value; }
		} //end property


		/// <summary>
		/// Gets or sets the enddate property (maximum of activity early finishes)
		/// </summary>
		public virtual System.DateTime Enddate
		{
			get { return m_DateTimeEnddate; }
			set { m_DateTimeEnddate = value; }
		} //end property


		/// <summary>
		/// Gets or sets the equipcompletepct property (equipment quantity percentage complete)
		/// </summary>
		public virtual double Equipcompletepct
		{
			get { return m_dbEquipcompletepct; }
			set { m_dbEquipcompletepct = value; }
		} //end property


		/// <summary>
		/// Gets or sets the equipcostcompletepct property (equipment cost percentage complete)
		/// </summary>
		public virtual double Equipcostcompletepct
		{
			get { return m_dbEquipcostcompletepct; }
			set { m_dbEquipcostcompletepct = value; }
		} //end property


		/// <summary>
		/// Gets or sets the estwt property (estimate weight in a WBS rollup)
		/// </summary>
		public virtual double Estwt
		{
			get { return m_dbEstwt; }
			set { m_dbEstwt = value; }
		} //end property


		/// <summary>
		/// Gets or sets the etc property (sum of activity Remaining Totat Cost)
		/// </summary>
		public virtual double Etc
		{
			get { return m_dbEtc; }
			set { m_dbEtc = value; }
		} //end property


		/// <summary>
		/// Gets or sets the etcworkqty property (sum of activity Remaining Total Labor Quantities)
		/// </summary>
		public virtual double Etcworkqty
		{
			get { return m_dbEtcworkqty; }
			set { m_dbEtcworkqty = value; }
		} //end property


		/// <summary>
		/// Gets or sets the evcomputetype property
		/// </summary>
		public virtual string Evcomputetype
		{
			get { return m_strEvcomputetype; }
			set { m_strEvcomputetype = value; }
		} //end property


		/// <summary>
		/// Gets or sets the evetccomputetype property
		/// </summary>
		public virtual string Evetccomputetype
		{
			get { return m_strEvetccomputetype; }
			set { m_strEvetccomputetype = value; }
		} //end property


		/// <summary>
		/// Gets or sets the evetcuservalue property
		/// </summary>
		public virtual double Evetcuservalue
		{
			get { return m_dbEvetcuservalue; }
			set { m_dbEvetcuservalue = value; }
		} //end property


		/// <summary>
		/// Gets or sets the evuserpct property
		/// </summary>
		public virtual int Evuserpct
		{
			get { return m_nEvuserpct; }
			set { m_nEvuserpct = value; }
		} //end property


		/// <summary>
		/// Gets or sets the expensecompletepct property
		/// </summary>
		public virtual double Expensecompletepct
		{
			get { return m_dbExpensecompletepct; }
			set { m_dbExpensecompletepct = value; }
		} //end property


		/// <summary>
		/// Gets or sets the forecastenddate property (maximum of activity forecast finishes)
		/// </summary>
		public virtual System.DateTime Forecastenddate
		{
			get { return m_DateTimeForecastenddate; }
			set { m_DateTimeForecastenddate = value; }
		} //end property


		/// <summary>
		/// Gets or sets the forecaststartdate property (minimum of activity forecast starts)
		/// </summary>
		public virtual System.DateTime Forecaststartdate
		{
			get { return m_DateTimeForecaststartdate; }
			set { m_DateTimeForecaststartdate = value; }
		} //end property


		/// <summary>
		/// Gets or sets the guid property
		/// </summary>
		public virtual string Guid
		{
			get { return m_strGuid; }
			set { m_strGuid = value; }
		} //end property


		/// <summary>
		/// Gets or sets the indepremaintotalcost property
		/// </summary>
		public virtual double Indepremaintotalcost
		{
			get { return m_dbIndepremaintotalcost; }
			set { m_dbIndepremaintotalcost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the indepremainworkqty property (as of this period, the labor quantity the effort of work remaining will need)
		/// </summary>
		public virtual double Indepremainworkqty
		{
			get { return m_dbIndepremainworkqty; }
			set { m_dbIndepremainworkqty = value; }
		} //end property


		/// <summary>
		/// Gets or sets the inputlist property (contains rounded inputs to performance calculations)
		/// </summary>
		public virtual string Inputlist
		{
			get { return m_strInputlist; }
			set { m_strInputlist = value; }
		} //end property


		/// <summary>
		/// Gets or sets the matcostcompletepct property (material cost percentage complete)
		/// </summary>
		public virtual double Matcostcompletepct
		{
			get { return m_dbMatcostcompletepct; }
			set { m_dbMatcostcompletepct = value; }
		} //end property


		/// <summary>
		/// Gets or sets the nodetype property (field labelled task type in user interface) (WBS, Task, Risk, Summary)
		/// </summary>
		public virtual string Nodetype
		{
			get { return m_strNodetype; }
			set { m_strNodetype = value; }
		} //end property


		/// <summary>
		/// Gets or sets the notstartedcnt property (count of activities not started)
		/// </summary>
		public virtual int Notstartedcnt
		{
			get { return m_nNotstartedcnt; }
			set { m_nNotstartedcnt = value; }
		} //end property


		/// <summary>
		/// Gets or sets the ObsId property
		/// </summary>
		public virtual int Obsid
		{
			get { return m_nObsid; }
			set { m_nObsid = value; }
		} //end property


		/// <summary>
		/// Gets or sets the origcost property (sum of activity original costs)
		/// </summary>
		public virtual double Origcost
		{
			get { return m_dbOrigcost; }
			set { m_dbOrigcost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPEDeleteProj property (privilege)
		/// </summary>
		public virtual string OSPEDeleteProj
		{
			// All privilege flags are strings taken as they stand. No values are checked or
			// converted to booleans here, so every reader must interpret the raw text.
			get { return m_strOSPEDeleteProj; }
			set { m_strOSPEDeleteProj = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPENewProj property (privilege)
		/// </summary>
		public virtual string OSPENewProj
		{
			get { return m_strOSPENewProj; }
			set { m_strOSPENewProj = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPGAddEPSActCodes property (privilege)
		/// </summary>
		public virtual string OSPGAddEPSActCodes
		{
			get { return m_strOSPGAddEPSActCodes; }
			set { m_strOSPGAddEPSActCodes = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPGDeleteEPSActCodes property (privilege)
		/// </summary>
		public virtual string OSPGDeleteEPSActCodes
		{
			get { return m_strOSPGDeleteEPSActCodes; }
			set { m_strOSPGDeleteEPSActCodes = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPGEditEPSActCodes property (privilege)
		/// </summary>
		public virtual string OSPGEditEPSActCodes
		{
			get { return m_strOSPGEditEPSActCodes; }
			set { m_strOSPGEditEPSActCodes = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPActCodes property (privilege)
		/// </summary>
		public virtual string OSPPActCodes
		{
			get { return m_strOSPPActCodes; }
			set { m_strOSPPActCodes = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPAddActCodes property (privilege)
		/// </summary>
		public virtual string OSPPAddActCodes
		{
			get { return m_strOSPPAddActCodes; }
			set { m_strOSPPAddActCodes = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPAddEditProjectLayout property (privilege)
		/// </summary>
		public virtual string OSPPAddEditProjectLayout
		{
			get { return m_strOSPPAddEditProjectLayout; }
			set { m_strOSPPAddEditProjectLayout = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPAdminExtApp property (privilege)
		/// </summary>
		public virtual string OSPPAdminExtApp
		{
			get { return m_strOSPPAdminExtApp; }
			set { m_strOSPPAdminExtApp = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPApplyActuals property (privilege)
		/// </summary>
		public virtual string OSPPApplyActuals
		{
			get { return m_strOSPPApplyActuals; }
			set { m_strOSPPApplyActuals = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPAssignIssueForms property (privilege)
		/// </summary>
		public virtual string OSPPAssignIssueForms
		{
			get { return m_strOSPPAssignIssueForms; }
			set { m_strOSPPAssignIssueForms = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPBase property (privilege)
		/// </summary>
		public virtual string OSPPBase
		{
			get { return m_strOSPPBase; }
			set { m_strOSPPBase = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPBaselineAssign property (privilege)
		/// </summary>
		public virtual string OSPPBaselineAssign
		{
			get { return m_strOSPPBaselineAssign; }
			set { m_strOSPPBaselineAssign = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPBaselineUpdate property (privilege)
		/// </summary>
		public virtual string OSPPBaselineUpdate
		{
			get { return m_strOSPPBaselineUpdate; }
			set { m_strOSPPBaselineUpdate = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPCalendar property (privilege)
		/// </summary>
		public virtual string OSPPCalendar
		{
			get { return m_strOSPPCalendar; }
			set { m_strOSPPCalendar = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPCheckInOut property (privilege)
		/// </summary>
		public virtual string OSPPCheckInOut
		{
			get { return m_strOSPPCheckInOut; }
			set { m_strOSPPCheckInOut = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPCloseOut property (privilege)
		/// </summary>
		public virtual string OSPPCloseOut
		{
			get { return m_strOSPPCloseOut; }
			set { m_strOSPPCloseOut = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPCost property (privilege)
		/// </summary>
		public virtual string OSPPCost
		{
			get { return m_strOSPPCost; }
			set { m_strOSPPCost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPCreateWorkgroup property (privilege)
		/// </summary>
		public virtual string OSPPCreateWorkgroup
		{
			get { return m_strOSPPCreateWorkgroup; }
			set { m_strOSPPCreateWorkgroup = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPDeleteActCodes property (privilege)
		/// </summary>
		public virtual string OSPPDeleteActCodes
		{
			get { return m_strOSPPDeleteActCodes; }
			set { m_strOSPPDeleteActCodes = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPDeleteWorkgroup property (privilege)
		/// </summary>
		public virtual string OSPPDeleteWorkgroup
		{
			get { return m_strOSPPDeleteWorkgroup; }
			set { m_strOSPPDeleteWorkgroup = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPEditExpProjectLink property (privilege)
		/// </summary>
		public virtual string OSPPEditExpProjectLink
		{
			get { return m_strOSPPEditExpProjectLink; }
			set { m_strOSPPEditExpProjectLink = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPEditFuturePeriods property (privilege)
		/// </summary>
		public virtual string OSPPEditFuturePeriods
		{
			get { return m_strOSPPEditFuturePeriods; }
			set { m_strOSPPEditFuturePeriods = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPEditPeriodPerformance property (privilege)
		/// </summary>
		public virtual string OSPPEditPeriodPerformance
		{
			get { return m_strOSPPEditPeriodPerformance; }
			set { m_strOSPPEditPeriodPerformance = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPEditTemplate property (privilege)
		/// </summary>
		public virtual string OSPPEditTemplate
		{
			get { return m_strOSPPEditTemplate; }
			set { m_strOSPPEditTemplate = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPEditWorkspace property (privilege)
		/// </summary>
		public virtual string OSPPEditWorkspace
		{
			get { return m_strOSPPEditWorkspace; }
			set { m_strOSPPEditWorkspace = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPEdReport property (privilege)
		/// </summary>
		public virtual string OSPPEdReport
		{
			get { return m_strOSPPEdReport; }
			set { m_strOSPPEdReport = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPLevel property (privilege)
		/// </summary>
		public virtual string OSPPLevel
		{
			get { return m_strOSPPLevel; }
			set { m_strOSPPLevel = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPMonitor property (privilege)
		/// </summary>
		public virtual string OSPPMonitor
		{
			get { return m_strOSPPMonitor; }
			set { m_strOSPPMonitor = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPProp property (privilege)
		/// </summary>
		public virtual string OSPPProp
		{
			get { return m_strOSPPProp; }
			set { m_strOSPPProp = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPPublish property (privilege)
		/// </summary>
		public virtual string OSPPPublish
		{
			get { return m_strOSPPPublish; }
			set { m_strOSPPPublish = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPResourceRequest property (privilege)
		/// </summary>
		public virtual string OSPPResourceRequest
		{
			get { return m_strOSPPResourceRequest; }
			set { m_strOSPPResourceRequest = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPRunGlobalChange property (privilege)
		/// </summary>
		public virtual string OSPPRunGlobalChange
		{
			get { return m_strOSPPRunGlobalChange; }
			set { m_strOSPPRunGlobalChange = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPSched property (privilege)
		/// </summary>
		public virtual string OSPPSched
		{
			get { return m_strOSPPSched; }
			set { m_strOSPPSched = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPSumProj property (privilege)
		/// </summary>
		public virtual string OSPPSumProj
		{
			get { return m_strOSPPSumProj; }
			set { m_strOSPPSumProj = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPSuper property (privilege)
		/// </summary>
		public virtual string OSPPSuper
		{
			get { return m_strOSPPSuper; }
			set { m_strOSPPSuper = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPViewTimesheets property (privilege)
		/// </summary>
		public virtual string OSPPViewTimesheets
		{
			get { return m_strOSPPViewTimesheets; }
			set { m_strOSPPViewTimesheets = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPViewExpedition property (privilege)
		/// </summary>
		public virtual string OSPPViewExpedition
		{
			get { return m_strOSPPViewExpedition; }
			set { m_strOSPPViewExpedition = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPPWPsDocs property (privilege)
		/// </summary>
		public virtual string OSPPWPsDocs
		{
			get { return m_strOSPPWPsDocs; }
			set { m_strOSPPWPsDocs = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPWDeleteTask property (privilege)
		/// </summary>
		public virtual string OSPWDeleteTask
		{
			get { return m_strOSPWDeleteTask; }
			set { m_strOSPWDeleteTask = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPWDeleteTaskTSActuals property (privilege)
		/// </summary>
		public virtual string OSPWDeleteTaskTSActuals
		{
			get { return m_strOSPWDeleteTaskTSActuals; }
			set { m_strOSPWDeleteTaskTSActuals = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPWEditAssignmentForResourcePlanning property (privilege)
		/// </summary>
		public virtual string OSPWEditAssignmentForResourcePlanning
		{
			get { return m_strOSPWEditAssignmentForResourcePlanning; }
			set { m_strOSPWEditAssignmentForResourcePlanning = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPWEditCommittedFlagForResourcePlanning property (privilege)
		/// </summary>
		public virtual string OSPWEditCommittedFlagForResourcePlanning
		{
			get { return m_strOSPWEditCommittedFlagForResourcePlanning; }
			set { m_strOSPWEditCommittedFlagForResourcePlanning = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPWEditRoleAssignmentForResourcePlanning property (privilege)
		/// </summary>
		public virtual string OSPWEditRoleAssignmentForResourcePlanning
		{
			get { return m_strOSPWEditRoleAssignmentForResourcePlanning; }
			set { m_strOSPWEditRoleAssignmentForResourcePlanning = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPWEPSFin property (privilege)
		/// </summary>
		public virtual string OSPWEPSFin
		{
			get { return m_strOSPWEPSFin; }
			set { m_strOSPWEPSFin = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPWEPSNoFin property (privilege)
		/// </summary>
		public virtual string OSPWEPSNoFin
		{
			get { return m_strOSPWEPSNoFin; }
			set { m_strOSPWEPSNoFin = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPWEst property (privilege)
		/// </summary>
		public virtual string OSPWEst
		{
			get { return m_strOSPWEst; }
			set { m_strOSPWEst = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPWExpense property (privilege)
		/// </summary>
		public virtual string OSPWExpense
		{
			get { return m_strOSPWExpense; }
			set { m_strOSPWExpense = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPWPred property (privilege)
		/// </summary>
		public virtual string OSPWPred
		{
			get { return m_strOSPWPred; }
			set { m_strOSPWPred = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPWRisk property (privilege)
		/// </summary>
		public virtual string OSPWRisk
		{
			get { return m_strOSPWRisk; }
			set { m_strOSPWRisk = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPWTaskNoPred property (privilege)
		/// </summary>
		public virtual string OSPWTaskNoPred
		{
			get { return m_strOSPWTaskNoPred; }
			set { m_strOSPWTaskNoPred = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPWTsht property (privilege)
		/// </summary>
		public virtual string OSPWTsht
		{
			get { return m_strOSPWTsht; }
			set { m_strOSPWTsht = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPWWBSFin property (privilege)
		/// </summary>
		public virtual string OSPWWBSFin
		{
			get { return m_strOSPWWBSFin; }
			set { m_strOSPWWBSFin = value; }
		} //end property


		/// <summary>
		/// Gets or sets the osPWWBSNoFin property (privilege)
		/// </summary>
		public virtual string OSPWWBSNoFin
		{
			get { return m_strOSPWWBSNoFin; }
			set { m_strOSPWWBSNoFin = value; }
		} //end property


		/// <summary>
		/// Gets or sets the parentwbsid property
		/// </summary>
		public virtual int Parentwbsid
		{
			get { return m_nParentwbsid; }
			set { m_nParentwbsid = value; }
		} //end property


		/// <summary>
		/// Gets or sets the perfmcompletepct property
		/// </summary>
		public virtual double Perfmcompletepct
		{
			get { return m_dbPerfmcompletepct; }
			set { m_dbPerfmcompletepct = value; }
		} //end property


		/// <summary>
		/// Gets or sets the perfmworkqty property
		/// </summary>
		public virtual double Perfmworkqty
		{
			get { return m_dbPerfmworkqty; }
			set { m_dbPerfmworkqty = value; }
		} //end property


		/// <summary>
		/// Gets or sets the phaseid property
		/// </summary>
		public virtual int Phaseid
		{
			get { return m_nPhaseid; }
			set { m_nPhaseid = value; }
		} //end property


		/// <summary>
		/// Gets or sets the primarybaseenddate property (maximum activity baseline finish of primary)
		/// </summary>
		public virtual System.DateTime Primarybaseenddate
		{
			get { return m_DateTimePrimarybaseenddate; }
			set { m_DateTimePrimarybaseenddate = value; }
		} //end property


		/// <summary>
		/// Gets or sets the primarybasestartdate property (minimum activity baseline start of primary)
		/// </summary>
		public virtual System.DateTime Primarybasestartdate
		{
			get { return m_DateTimePrimarybasestartdate; }
			set { m_DateTimePrimarybasestartdate = value; }
		} //end property


		/// <summary>
		/// Gets or sets the projcatg0ndstbfwwoaid property
		/// </summary>
		public virtual int Projcatg0ndstbfwwoaid
		{
			get { return m_nProjcatg0ndstbfwwoaid; }
			set { m_nProjcatg0ndstbfwwoaid = value; }
		} //end property


		/// <summary>
		/// Gets or sets the projcatgcontracttypeid property
		/// </summary>
		public virtual int Projcatgcontracttypeid
		{
			get { return m_nProjcatgcontracttypeid; }
			set { m_nProjcatgcontracttypeid = value; }
		} //end property


		/// <summary>
		/// Gets or sets the projcatgdivisionid property
		/// </summary>
		public virtual int Projcatgdivisionid
		{
			get { return m_nProjcatgdivisionid; }
			set { m_nProjcatgdivisionid = value; }
		} //end property


		/// <summary>
		/// Gets or sets the projcatgdivisionofficeid property
		/// </summary>
		public virtual int Projcatgdivisionofficeid
		{
			get { return m_nProjcatgdivisionofficeid; }
			set { m_nProjcatgdivisionofficeid = value; }
		} //end property


		/// <summary>
		/// Gets or sets the projcatgindustryid property
		/// </summary>
		public virtual int Projcatgindustryid
		{
			get { return m_nProjcatgindustryid; }
			set { m_nProjcatgindustryid = value; }
		} //end property


		/// <summary>
		/// Gets or sets the projcatgprojectmanagerid property
		/// </summary>
		public virtual int Projcatgprojectmanagerid
		{
			get { return m_nProjcatgprojectmanagerid; }
			set { m_nProjcatgprojectmanagerid = value; }
		} //end property


		/// <summary>
		/// Gets or sets the projcatgprojectregionid property
		/// </summary>
		public virtual int Projcatgprojectregionid
		{
			get { return m_nProjcatgprojectregionid; }
			set { m_nProjcatgprojectregionid = value; }
		} //end property


		/// <summary>
		/// Gets or sets the projcatguaszzlfwwoaid property
		/// </summary>
		public virtual int Projcatguaszzlfwwoaid
		{
			get { return m_nProjcatguaszzlfwwoaid; }
			set { m_nProjcatguaszzlfwwoaid = value; }
		} //end property


		/// <summary>
		/// Gets or sets the projcatgvma7rrfwwoaid property
		/// </summary>
		public virtual int Projcatgvma7rrfwwoaid
		{
			get { return m_nProjcatgvma7rrfwwoaid; }
			set { m_nProjcatgvma7rrfwwoaid = value; }
		} //end property


		/// <summary>
		/// Gets or sets the projcatgwinconfidenceid property
		/// </summary>
		public virtual int Projcatgwinconfidenceid
		{
			get { return m_nProjcatgwinconfidenceid; }
			set { m_nProjcatgwinconfidenceid = value; }
		} //end property


		/// <summary>
		/// Gets or sets the projectid property (parent project reference)
		/// </summary>
		public virtual int Projid
		{
			get { return m_nProjid; }
			set { m_nProjid = value; }
		} //end property


		/// <summary>
		/// Gets or sets the reenddate property (maximum activity restart of completed)
		/// </summary>
		public virtual System.DateTime Reenddate
		{
			get { return m_DateTimeReenddate; }
			set { m_DateTimeReenddate = value; }
		} //end property


		/// <summary>
		/// Gets or sets the remaincost property (sum of activity remaining early cost)
		/// </summary>
		public virtual double Remaincost
		{
			get { return m_dbRemaincost; }
			set { m_dbRemaincost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the remaindrtnhrcnt property (sum of activity remaining duration hours)
		/// </summary>
		public virtual double Remaindrtnhrcnt
		{
			get { return m_dbRemaindrtnhrcnt; }
			set { m_dbRemaindrtnhrcnt = value; }
		} //end property


		/// <summary>
		/// Gets or sets the remainequipcost property (sum of activity remaining equipment costs)
		/// </summary>
		public virtual double Remainequipcost
		{
			get { return m_dbRemainequipcost; }
			set { m_dbRemainequipcost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the remainequipqty property (sum of activity remaining equipment quantities)
		/// </summary>
		public virtual double Remainequipqty
		{
			get { return m_dbRemainequipqty; }
			set { m_dbRemainequipqty = value; }
		} //end property


		/// <summary>
		/// Gets or sets the remainexpensecost property (sum of activity remaining expense costs)
		/// </summary>
		public virtual double Remainexpensecost
		{
			get { return m_dbRemainexpensecost; }
			set { m_dbRemainexpensecost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the remainmatcost property (sum of activity remaining material costs)
		/// </summary>
		public virtual double Remainmatcost
		{
			get { return m_dbRemainmatcost; }
			set { m_dbRemainmatcost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the remainworkcost property (sum of activity remaining labor costs)
		/// </summary>
		public virtual double Remainworkcost
		{
			get { return m_dbRemainworkcost; }
			set { m_dbRemainworkcost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the remainworkqty property (sum of activity remaining labor quantities)
		/// </summary>
		public virtual double Remainworkqty
		{
			get { return m_dbRemainworkqty; }
			set { m_dbRemainworkqty = value; }
		} //end property


		/// <summary>
		/// Gets or sets the requestcost property (sum of requested costs)
		/// </summary>
		public virtual double Requestcost
		{
			get { return m_dbRequestcost; }
			set { m_dbRequestcost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the restartdate property (minimum activity restart of completed)
		/// </summary>
		public virtual System.DateTime Restartdate
		{
			get { return m_DateTimeRestartdate; }
			set { m_DateTimeRestartdate = value; }
		} //end property


		/// <summary>
		/// Gets or sets the schedcompletepct property
		/// </summary>
		public virtual double Schedcompletepct
		{
			get { return m_dbSchedcompletepct; }
			set { m_dbSchedcompletepct = value; }
		} //end property


		/// <summary>
		/// Gets or sets the schedworkqty property
		/// </summary>
		public virtual double Schedworkqty
		{
			get { return m_dbSchedworkqty; }
			set { m_dbSchedworkqty = value; }
		} //end property


		/// <summary>
		/// Gets or sets the secondarybaseenddate property (maximum activity baseline finish of secondary)
		/// </summary>
		public virtual System.DateTime Secondarybaseenddate
		{
			get { return m_DateTimeSecondarybaseenddate; }
			set { m_DateTimeSecondarybaseenddate = value; }
		} //end property


		/// <summary>
		/// Gets or sets the secondarybasestartdate property (minimum activity baseline start of secondary)
		/// </summary>
		public virtual System.DateTime Secondarybasestartdate
		{
			get { return m_DateTimeSecondarybasestartdate; }
			set { m_DateTimeSecondarybasestartdate = value; }
		} //end property


		/// <summary>
		/// Gets or sets the seqnum property
		/// </summary>
		public virtual int Seqnum
		{
			get { return m_nSeqnum; }
			set { m_nSeqnum = value; }
		} //end property


		/// <summary>
		/// Gets or sets the sppEditActivityId property
		/// </summary>
		public virtual string SPPEditActivityID
		{
			get { return m_strSPPEditActivityID; }
			set { m_strSPPEditActivityID = value; }
		} //end property


		/// <summary>
		/// Gets or sets the spi property (schedule performance index)
		/// </summary>
		public virtual double SPI
		{
			get { return m_dbSPI; }
			set { m_dbSPI = value; }
		} //end property


		/// <summary>
		/// Gets or sets the spiwork property (schedule performance index, labor only)
		/// </summary>
		public virtual double Spiwork
		{
			get { return m_dbSpiwork; }
			set { m_dbSpiwork = value; }
		} //end property


		/// <summary>
		/// Gets or sets the startdate property (minimum of activity early starts)
		/// </summary>
		public virtual System.DateTime Startdate
		{
			get { return m_DateTimeStartdate; }
			set { m_DateTimeStartdate = value; }
		} //end property


		/// <summary>
		/// Gets or sets the statuscode property
		/// </summary>
		public virtual string Statuscode
		{
			get { return m_strStatuscode; }
			set { m_strStatuscode = value; }
		} //end property


		/// <summary>
		/// Gets or sets the stepscompletepct property
		/// </summary>
		public virtual double Stepscompletepct
		{
			get { return m_dbStepscompletepct; }
			set { m_dbStepscompletepct = value; }
		} //end property


		/// <summary>
		/// Gets or sets the sumdataflag property
		/// </summary>
		public virtual string Sumdataflag
		{
			get { return m_strSumdataflag; }
			set { m_strSumdataflag = value; }
		} //end property


		/// <summary>
		/// Gets or sets the sv property (WBS-level rolled-up variance between budgeted cost of work performed and cost of the work performed)
		/// </summary>
		public virtual double SV
		{
			get { return m_dbSV; }
			set { m_dbSV = value; }
		} //end property


		/// <summary>
		/// Gets or sets the svwork property (WBS-level rolled-up variance between budgeted cost of work performed and cost of the work performed, labor only)
		/// </summary>
		public virtual double Svwork
		{
			get { return m_dbSvwork; }
			set { m_dbSvwork = value; }
		} //end property


		/// <summary>
		/// Gets or sets the svi property (WBS-level rolled-up index between budgeted cost of work performed and cost of the work performed)
		/// </summary>
		public virtual double SVI
		{
			get { return m_dbSVI; }
			set { m_dbSVI = value; }
		} //end property


		/// <summary>
		/// Gets or sets the sviwork property (WBS-level rolled-up index between budgeted cost of work performed and cost of the work performed, labor only)
		/// </summary>
		public virtual double Sviwork
		{
			get { return m_dbSviwork; }
			set { m_dbSviwork = value; }
		} //end property


		/// <summary>
		/// Gets or sets the taskcnt property (count of non-manager, non-summary activities at or below the wbsId)
		/// </summary>
		public virtual int Taskcnt
		{
			get { return m_nTaskcnt; }
			set { m_nTaskcnt = value; }
		} //end property


		/// <summary>
		/// Gets or sets the tasksumid property (for WBS, this is the taskid of the summary task)
		/// </summary>
		public virtual int Tasksumid
		{
			get { return m_nTasksumid; }
			set { m_nTasksumid = value; }
		} //end property


		/// <summary>
		/// Gets or sets the tcpi property (to complete performance index, WBS-level)
		/// </summary>
		public virtual double TCPI
		{
			get { return m_dbTCPI; }
			set { m_dbTCPI = value; }
		} //end property


		/// <summary>
		/// Gets or sets the tertiarybaseenddate property (maximum activity baseline finish of tertiary)
		/// </summary>
		public virtual System.DateTime Tertiarybaseenddate
		{
			get { return m_DateTimeTertiarybaseenddate; }
			set { m_DateTimeTertiarybaseenddate = value; }
		} //end property


		/// <summary>
		/// Gets or sets the tertiarybasestartdate property (minimum activity baseline start of tertiary)
		/// </summary>
		public virtual System.DateTime Tertiarybasestartdate
		{
			get { return m_DateTimeTertiarybasestartdate; }
			set { m_DateTimeTertiarybasestartdate = value; }
		} //end property


		/// <summary>
		/// Gets or sets the tmplguid property
		/// </summary>
		public virtual string Tmplguid
		{
			get { return m_strTmplguid; }
			set { m_strTmplguid = value; }
		} //end property


		/// <summary>
		/// Gets or sets the totbenefitplan property
		/// </summary>
		public virtual double Totbenefitplan
		{
			get { return m_dbTotbenefitplan; }
			set { m_dbTotbenefitplan = value; }
		} //end property


		/// <summary>
		/// Gets or sets the totbenefitplantally property
		/// </summary>
		public virtual double Totbenefitplantally
		{
			get { return m_dbTotbenefitplantally; }
			set { m_dbTotbenefitplantally = value; }
		} //end property


		/// <summary>
		/// Gets or sets the totspendplan property
		/// </summary>
		public virtual double Totspendplan
		{
			get { return m_dbTotspendplan; }
			set { m_dbTotspendplan = value; }
		} //end property


		/// <summary>
		/// Gets or sets the totspendplantally property
		/// </summary>
		public virtual double Totspendplantally
		{
			get { return m_dbTotspendplantally; }
			set { m_dbTotspendplantally = value; }
		} //end property


		/// <summary>
		/// Gets or sets the totalcost property (sum of early cost baseline)
		/// </summary>
		public virtual double Totalcost
		{
			get { return m_dbTotalcost; }
			set { m_dbTotalcost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the totaldrtnhrcnt property (sum of duration hours)
		/// </summary>
		public virtual double Totaldrtnhrcnt
		{
			get { return m_dbTotaldrtnhrcnt; }
			set { m_dbTotaldrtnhrcnt = value; }
		} //end property


		/// <summary>
		/// Gets or sets the totalequipcost property (sum of equipment costs)
		/// </summary>
		public virtual double Totalequipcost
		{
			get { return m_dbTotalequipcost; }
			set { m_dbTotalequipcost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the totalequipqty property (sum of equipment quantities)
		/// </summary>
		public virtual double Totalequipqty
		{
			get { return m_dbTotalequipqty; }
			set { m_dbTotalequipqty = value; }
		} //end property


		/// <summary>
		/// Gets or sets the totalexpensecost property (sum of expense costs)
		/// </summary>
		public virtual double Totalexpensecost
		{
			get { return m_dbTotalexpensecost; }
			set { m_dbTotalexpensecost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the totalfloathrcnt property (sum of total float hours)
		/// </summary>
		public virtual double Totalfloathrcnt
		{
			get { return m_dbTotalfloathrcnt; }
			set { m_dbTotalfloathrcnt = value; }
		} //end property


		/// <summary>
		/// Gets or sets the totalmatcost property (sum of material costs)
		/// </summary>
		public virtual double Totalmatcost
		{
			get { return m_dbTotalmatcost; }
			set { m_dbTotalmatcost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the totalworkcost property (sum of labor costs)
		/// </summary>
		public virtual double Totalworkcost
		{
			get { return m_dbTotalworkcost; }
			set { m_dbTotalworkcost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the totalworkqty property (sum of labor quantities)
		/// </summary>
		public virtual double Totalworkqty
		{
			get { return m_dbTotalworkqty; }
			set { m_dbTotalworkqty = value; }
		} //end property


		/// <summary>
		/// Gets or sets the treeindentlevel property
		/// </summary>
		public virtual int Treeindentlevel
		{
			get { return m_nTreeindentlevel; }
			set { m_nTreeindentlevel = value; }
		} //end property


		/// <summary>
		/// Gets or sets the Treesortstring property
		/// </summary>
		public virtual string Treesortstring
		{
			get { return m_strTreesortstring; }
			set { m_strTreesortstring = value; }
		} //end property


		/// <summary>
		/// Gets or sets the unallocbudg property (activity undistributed budget up to the status date)
		/// </summary>
		public virtual double Unallocbudg
		{
			get { return m_dbUnallocbudg; }
			set { m_dbUnallocbudg = value; }
		} //end property


		/// <summary>
		/// Gets or sets the undistribcurvar property (activity undistributed current variance up to the status date)
		/// </summary>
		public virtual double Undistribcurvar
		{
			get { return m_dbUndistribcurvar; }
			set { m_dbUndistribcurvar = value; }
		} //end property


		/// <summary>
		/// Gets or sets the usercost1 property
		/// </summary>
		public virtual double Usercost1
		{
			get { return m_dbUsercost1; }
			set { m_dbUsercost1 = value; }
		} //end property


		/// <summary>
		/// Gets or sets the userfield140 property (part of the user defined WBS including the design of operating plans)
		/// </summary>
		public virtual string Userfield140
		{
			get { return m_strUserfield140; }
			set { m_strUserfield140 = value; }
		} //end property


		/// <summary>
		/// Gets or sets the userfield156 property
		/// </summary>
		public virtual string Userfield156
		{
			get { return m_strUserfield156; }
			set { m_strUserfield156 = value; }
		} //end property


		/// <summary>
		/// Gets or sets the userfield170 property
		/// </summary>
		public virtual string Userfield170
		{
			get { return m_strUserfield170; }
			set { m_strUserfield170 = value; }
		} //end property


		/// <summary>
		/// Gets or sets the userfield174 property
		/// </summary>
		public virtual string Userfield174
		{
			get { return m_strUserfield174; }
			set { m_strUserfield174 = value; }
		} //end property


		/// <summary>
		/// Gets or sets the userprofid property
		/// </summary>
		public virtual int Userprofid
		{
			get { return m_nUserprofid; }
			set { m_nUserprofid = value; }
		} //end property


		/// <summary>
		/// Gets or sets the vac property (variance at completion)
		/// </summary>
		public virtual double VAC
		{
			get { return m_dbVAC; }
			set { m_dbVAC = value; }
		} //end property


		/// <summary>
		/// Gets or sets the vacwork property (variance at completion, labor only)
		/// </summary>
		public virtual double Vacwork
		{
			get { return m_dbVacwork; }
			set { m_dbVacwork = value; }
		} //end property


		/// <summary>
		/// Gets or sets the varcost property
		/// </summary>
		public virtual double Varcost
		{
			get { return m_dbVarcost; }
			set { m_dbVarcost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the vardrtnhrcnt property (duration hour count variance)
		/// </summary>
		public virtual double Vardrtnhrcnt
		{
			get { return m_dbVardrtnhrcnt; }
			set { m_dbVardrtnhrcnt = value; }
		} //end property


		/// <summary>
		/// Gets or sets the varenddatedrtnhrcnt property (end date duration hours variance)
		/// </summary>
		public virtual double Varenddatedrtnhrcnt
		{
			get { return m_dbVarenddatedrtnhrcnt; }
			set { m_dbVarenddatedrtnhrcnt = value; }
		} //end property


		/// <summary>
		/// Gets or sets the varequipcost property (equipment cost variance)
		/// </summary>
		public virtual double Varequipcost
		{
			get { return m_dbVarequipcost; }
			set { m_dbVarequipcost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the varequipqty property (equipment quantity variance)
		/// </summary>
		public virtual double Varequipqty
		{
			get { return m_dbVarequipqty; }
			set { m_dbVarequipqty = value; }
		} //end property


		/// <summary>
		/// Gets or sets the varexpensecost property (expense cost variance)
		/// </summary>
		public virtual double Varexpensecost
		{
			get { return m_dbVarexpensecost; }
			set { m_dbVarexpensecost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the varmatcost property (material cost variance)
		/// </summary>
		public virtual double Varmatcost
		{
			get { return m_dbVarmatcost; }
			set { m_dbVarmatcost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the varstartdatedrtnhrcnt property (start date duration hours variance)
		/// </summary>
		public virtual double Varstartdatedrtnhrcnt
		{
			get { return m_dbVarstartdatedrtnhrcnt; }
			set { m_dbVarstartdatedrtnhrcnt = value; }
		} //end property


		/// <summary>
		/// Gets or sets the varworkcost property (labor cost variance)
		/// </summary>
		public virtual double Varworkcost
		{
			get { return m_dbVarworkcost; }
			set { m_dbVarworkcost = value; }
		} //end property


		/// <summary>
		/// Gets or sets the varworkqty property (labor quantity variance)
		/// </summary>
		public virtual double Varworkqty
		{
			get { return m_dbVarworkqty; }
			set { m_dbVarworkqty = value; }
		} //end property


		/// <summary>
		/// Gets or sets the wbsconcatname property (Concatenated WBS Code name)
		/// </summary>
		public virtual string Wbsconcatname
		{
			get { return m_strWbsconcatname; }
			set { m_strWbsconcatname = value; }
		} //end property


		/// <summary>
		/// Gets or sets the wbsname property
		/// </summary>
		public virtual string Wbsname
		{
			get { return m_strWbsname; }
			set { m_strWbsname = value; }
		} //end property


		/// <summary>
		/// Gets or sets the wbspath property
		/// </summary>
		public virtual string Wbspath
		{
			get { return m_strWbspath; }
			set { m_strWbspath = value; }
		} //end property


		/// <summary>
		/// Gets or sets the wbsshortname property
		/// </summary>
		public virtual string Wbsshortname
		{
			get { return m_strWbsshortname; }
			set { m_strWbsshortname = value; }
		} //end property


		/// <summary>
		/// Gets or sets the workcompletepct property (Labor Unit % Complete - 0.0 <= value <= 1.0)
		/// </summary>
		public virtual double Workcompletepct
		{
			get { return m_dbWorkcompletepct; }
			set { m_dbWorkcompletepct = value; }
		} //end property


		/// <summary>
		/// Gets or sets the workcostcompletepct property
		/// </summary>
		public virtual double Workcostcompletepct
		{
			get { return m_dbWorkcostcompletepct; }
			set { m_dbWorkcostcompletepct = value; }
		} //end property

		#endregion //Properties

		#endregion //Instance Methods

		#region Overrides

		/// <summary>
		/// Return the database ID as the object ID
		/// </summary>
		public override int ObjId
		{
			// ObjId is read-only and follows Wbsid. It stays 0 until Wbsid is assigned, for
			// example on an element that has not been saved.
			get { return this.Wbsid; }
		} //end property


		/// <summary>
		/// Get or set the name
		/// </summary>
		public override string Name
		{
			get
			{
				// Name is an alias for Wbsname and has no storage of its own. Setting either one
				// changes the same field.
				return this.Wbsname;
			}
			set
			{
				Wbsname = value;
			}
		} //end property


		/// <summary>
		/// Set and get the shortname property
		/// </summary>
		public override string ShortName
		{
			get
			{
				// ShortName is an alias for Wbsshortname in the same way, so both always return
				// the same value.
				return this.Wbsshortname;
			}
			set
			{
				this.Wbsshortname = value;
			}
		} //end property

		#endregion Overrides

		/// <summary>
		/// The owning project is held as an object reference. It stays null until it is assigned or
		/// loaded, so callers must check it before use.
		/// </summary>
		private Project m_prj;
		public virtual Project Prj { get { return m_prj; } set { m_prj = value; } }
	}
}
