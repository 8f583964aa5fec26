/*
 * Holds one project record as a plain property bag: each protected field has a matching virtual
 * property that only reads or writes it, with no validation or conversion. The constructor assigns
 * nothing, so until a caller sets them every String is null, every Int32 and double is zero and
 * every DateTime is DateTime.MinValue. The overrides of ObjId, Name and ShortName route the
 * base-class identity members through the Projid, Projname and Projshortname properties.
 * OriBasePrj separately links the record to another Project instance by reference.
 */
using System;

namespace Pelretec.P3e
{
    /// <summary>
    /// Derives from P3eBaseObject and overrides its ObjId, Name and ShortName members, so code
    /// holding a P3eBaseObject reaches this record's id and names without knowing the concrete
    /// type.
    /// </summary>
    public class Project:P3eBaseObject
    {
        /// <summary>
        /// Protected, so a subclass can write it directly and skip any override of the Projid
        /// setter; ObjId still reads it through the Projid getter.
        /// </summary>
        protected int m_Projid; 
        /// <summary>
        /// ObjId reads this property rather than the field, so an override of this getter changes
        /// ObjId too; for example, after Projid = 42 both report 42, and on a fresh instance both
        /// report 0.
        /// </summary>
        public virtual int Projid
        {
            get { return m_Projid; }
            set { m_Projid = value; }
        }
        /// <summary>
        /// Int32 is the same type as int, so these fields share Projid's range; none is
        /// range-checked, and 0 is both the default and an assignable value, so a zero does not
        /// show whether a value was ever set.
        /// </summary>
        protected Int32 m_nAccesslevel;
        protected Int32 m_nAcctid;
        /// <summary>
        /// The String fields start as null and accept any text, including the empty string, which
        /// stays distinct from null; nothing in this class interprets their contents beyond storing
        /// them.
        /// </summary>
        protected String m_strActpctlinkflag; 
        protected String m_strActthisperlinkflag; 
        protected String m_strAddactremainflag; 
        protected String m_strAddbyname; 
        /// <summary>
        /// DateTime is a value type, so an unset date reads as DateTime.MinValue rather than null,
        /// and callers cannot tell it apart from an explicitly assigned DateTime.MinValue; each get
        /// hands back a copy, so the stored date changes only through the setter.
        /// </summary>
        protected DateTime m_DateTimeAdddate; 
        protected String m_strAllowcompleteflag;
        protected String m_strAllownegactflag;
        /// <summary>
        /// Unlike OriBasePrj, which holds an object reference, these three hold plain numbers;
        /// nothing here resolves them to Project instances or keeps them in step with OriBasePrj or
        /// with each other.
        /// </summary>
        protected Int32 m_nBaseprojid;
        protected Int32 m_nBaseprojid1;
        protected Int32 m_nBaseprojid2;
        protected Int32 m_nBasetypeid;
        protected DateTime m_DateTimeBaselinedatadate; 
        protected String m_strBaselinename; 
        protected String m_strBatchsumflag; 
        protected DateTime m_DateTimeCheckoutdate; 
        protected String m_strCheckoutflag; 
        protected Int32 m_nCheckoutuserid;
        protected String m_strChngeffcmppctflag;
        protected Int32 m_nClndrid;
        protected String m_strCostqtyrecalcflag; 
        /// <summary>
        /// The double fields accept any double, including negative values, NaN and the infinities,
        /// because the setters store value unchanged.
        /// </summary>
        protected double m_dbCriticaldrtnhrcnt; 
        protected String m_strCriticalpathtype; 
        protected DateTime m_DateTimeDatadate; 
        protected String m_strDefcompletepcttype; 
        protected double m_dbDefcostperqty; 
        protected String m_strDefdurationtype; 
        protected String m_strDefqtytype; 
        protected String m_strDefratetype; 
        protected String m_strDefrollupdatesflag; 
        protected String m_strDeftasktype; 
        protected String m_strDefaultflag; 
        protected DateTime m_DateTimeFcststartdate; 
        protected Int32 m_nFystartmonthnum;
        /// <summary>
        /// Kept as a String, not System.Guid, so no format check happens on assignment and the
        /// value stays null until set.
        /// </summary>
        protected String m_strGuid; 
        protected Int32 m_nLastchecksum;
        protected Int32 m_nLastfindatesid;
        protected DateTime m_DateTimeLasttasksumdate; 
        protected String m_strMspmanagedflag; 
        protected Int32 m_nNewfindatesid;
        protected String m_strOpenstate; 
        protected Int32 m_nOrigprojid;
        protected DateTime m_DateTimePlanenddate; 
        protected DateTime m_DateTimePlanstartdate; 
        protected Int32 m_nPrioritynum;
        /// <summary>
        /// These ten Int32 fields start at 0 and, like the rest, are read only by their own
        /// property getter within this class.
        /// </summary>
        protected Int32 m_nProjcatg0ndstbfwwoaid;
        protected Int32 m_nProjcatgcontracttypeid;
        protected Int32 m_nProjcatgdivisionid;
        protected Int32 m_nProjcatgdivisionofficeid;
        protected Int32 m_nProjcatgindustryid;
        protected Int32 m_nProjcatgprojectmanagerid;
        protected Int32 m_nProjcatgprojectregionid;
        protected Int32 m_nProjcatguaszzlfwwoaid;
        protected Int32 m_nProjcatgvma7rrfwwoaid;
        protected Int32 m_nProjcatgwinconfidenceid;
        /// <summary>
        /// Name reads and writes this value through the Projname property, so Name and Projname
        /// report the same string unless a subclass overrides Name itself.
        /// </summary>
        protected String m_strProjname; 
        /// <summary>
        /// ShortName goes through Projshortname the same way, so both stay in step unless ShortName
        /// is overridden.
        /// </summary>
        protected String m_strProjshortname; 
        protected String m_strProjurl; 
        protected String m_strRemtargetlinkflag; 
        protected String m_strResetplannedflag; 
        protected Int32 m_nRisklevel; 
        protected Int32 m_nRootwbsid;
        protected String m_strRsrcmultiassignflag; 
        protected String m_strRsrcselfaddflag; 
        protected DateTime m_DateTimeScdenddate; 
        protected Int32 m_nScopelevel;
        protected Int32 m_nSourceprojid;
        protected String m_strStepcompleteflag; 
        protected Int32 m_nStrgyprioritynum;
        protected String m_strSumassignlevel; 
        protected Int32 m_nSumbaseprojid;
        protected DateTime m_DateTimeSumdatadate; 
        protected String m_strSumonlyflag; 
        protected Int32 m_nTaskcodebase;
        protected String m_strTaskcodeprefix; 
        protected String m_strTaskcodeprefixflag; 
        protected Int32 m_nTaskcodestep;
        protected double m_dbTotfunding; 
        protected String m_strTsrsrcmarkactfinishflag; 
        protected String m_strTsrsrcvwinactactvflag; 
        protected String m_strUseprojectbaselineflag; 
        /// <summary>
        /// The thirteen usercost fields are numbered 3 through 15 and listed in text order, so 10
        /// to 15 come before 3 to 9; each is an independent double defaulting to 0.0.
        /// </summary>
        protected double m_dbUsercost10; 
        protected double m_dbUsercost11; 
        protected double m_dbUsercost12; 
        protected double m_dbUsercost13; 
        protected double m_dbUsercost14; 
        protected double m_dbUsercost15; 
        protected double m_dbUsercost3; 
        protected double m_dbUsercost4; 
        protected double m_dbUsercost5; 
        protected double m_dbUsercost6; 
        protected double m_dbUsercost7; 
        protected double m_dbUsercost8; 
        protected double m_dbUsercost9; 
        /// <summary>
        /// Userstartdate1 and 2 and Userenddate1 and 2 are separate DateTime slots; nothing
        /// compares a start with its end, so an end earlier than its start is stored as given.
        /// </summary>
        protected DateTime m_DateTimeUserenddate1; 
        protected DateTime m_DateTimeUserenddate2; 
        /// <summary>
        /// The numbers in these seven names are part of the names only; no lookup or ordering in
        /// this class uses them.
        /// </summary>
        protected String m_strUserfield136; 
        protected String m_strUserfield137; 
        protected String m_strUserfield138; 
        protected String m_strUserfield163; 
        protected String m_strUserfield164; 
        protected String m_strUserfield168; 
        protected String m_strUserfield169; 
        /// <summary>
        /// Ten doubles listed in text order, so Usernumber10 sits between Usernumber1 and
        /// Usernumber2; all start at 0.0.
        /// </summary>
        protected double m_dbUsernumber1; 
        protected double m_dbUsernumber10; 
        protected double m_dbUsernumber2; 
        protected double m_dbUsernumber3; 
        protected double m_dbUsernumber4; 
        protected double m_dbUsernumber5; 
        protected double m_dbUsernumber6; 
        protected double m_dbUsernumber7; 
        protected double m_dbUsernumber8; 
        protected double m_dbUsernumber9; 
        protected DateTime m_DateTimeUserstartdate1; 
        protected DateTime m_DateTimeUserstartdate2; 
        /// <summary>
        /// Six free-text slots, null by default; the setters accept any length, and an empty string
        /// stays distinct from null.
        /// </summary>
        protected String m_strUsertext1; 
        protected String m_strUsertext2; 
        protected String m_strUsertext3; 
        protected String m_strUsertext4; 
        protected String m_strUsertext5; 
        protected String m_strUsertext6; 
        protected Int32 m_nWbsmaxsumlevel;
        protected String m_strWeblocalrootpath; 

        /// <summary>
        /// Assigns nothing, so every field keeps its type default: null strings, zero numbers,
        /// DateTime.MinValue dates and a null base-project link; C# implicitly runs P3eBaseObject's
        /// parameterless constructor first.
        /// </summary>
        public Project()
        {
        }
        /// <summary>
        /// Every property from here on is virtual and only forwards to its field, so a subclass can
        /// override any single accessor to add checks or side effects while callers keep using the
        /// same name.
        /// </summary>
        public virtual Int32 Accesslevel
        {
            get { return m_nAccesslevel; }
            set { m_nAccesslevel = value; }
        }
        public virtual Int32 Acctid
        {
            get { return m_nAcctid; }
            set { m_nAcctid = value; }
        }
        public virtual String Actpctlinkflag
        {
            get { return m_strActpctlinkflag; }
            set { m_strActpctlinkflag = value; }
        }
        public virtual String Actthisperlinkflag
        {
            get { return m_strActthisperlinkflag; }
            set { m_strActthisperlinkflag = value; }
        }
        public virtual String Addactremainflag
        {
            get { return m_strAddactremainflag; }
            set { m_strAddactremainflag = value; }
        }
        public virtual String Addbyname
        {
            get { return m_strAddbyname; }
            set { m_strAddbyname = value; }
        }
        /// <summary>
        /// Returns the stored DateTime unchanged, including the Kind the caller gave it; no
        /// conversion between local time and UTC happens here.
        /// </summary>
        public virtual DateTime Adddate
        {
            get { return m_DateTimeAdddate; }
            set { m_DateTimeAdddate = value; }
        }
        public virtual String Allowcompleteflag
        {
            get { return m_strAllowcompleteflag; }
            set { m_strAllowcompleteflag = value; }
        }
        public virtual String Allownegactflag
        {
            get { return m_strAllownegactflag; }
            set { m_strAllownegactflag = value; }
        }
        public virtual Int32 Baseprojid
        {
            get { return m_nBaseprojid; }
            set { m_nBaseprojid = value; }
        }
        public virtual Int32 Baseprojid1
        {
            get { return m_nBaseprojid1; }
            set { m_nBaseprojid1 = value; }
        }
        public virtual Int32 Baseprojid2
        {
            get { return m_nBaseprojid2; }
            set { m_nBaseprojid2 = value; }
        }
        public virtual Int32 Basetypeid
        {
            get { return m_nBasetypeid; }
            set { m_nBasetypeid = value; }
        }
        public virtual DateTime Baselinedatadate
        {
            get { return m_DateTimeBaselinedatadate; }
            set { m_DateTimeBaselinedatadate = value; }
        }
        public virtual String Baselinename
        {
            get { return m_strBaselinename; }
            set { m_strBaselinename = value; }
        }
        public virtual String Batchsumflag
        {
            get { return m_strBatchsumflag; }
            set { m_strBatchsumflag = value; }
        }
        /// <summary>
        /// These three checkout values are stored independently; assigning one leaves the other two
        /// as they were.
        /// </summary>
        public virtual DateTime Checkoutdate
        {
            get { return m_DateTimeCheckoutdate; }
            set { m_DateTimeCheckoutdate = value; }
        }
        public virtual String Checkoutflag
        {
            get { return m_strCheckoutflag; }
            set { m_strCheckoutflag = value; }
        }
        public virtual Int32 Checkoutuserid
        {
            get { return m_nCheckoutuserid; }
            set { m_nCheckoutuserid = value; }
        }
        public virtual String Chngeffcmppctflag
        {
            get { return m_strChngeffcmppctflag; }
            set { m_strChngeffcmppctflag = value; }
        }
        public virtual Int32 Clndrid
        {
            get { return m_nClndrid; }
            set { m_nClndrid = value; }
        }
        public virtual String Costqtyrecalcflag
        {
            get { return m_strCostqtyrecalcflag; }
            set { m_strCostqtyrecalcflag = value; }
        }
        /// <summary>
        /// The value round-trips exactly: setting 8.5 reads back 8.5, and setting double.NaN reads
        /// back NaN, which compares unequal to itself, so equality tests against this property fail
        /// in that case.
        /// </summary>
        public virtual double Criticaldrtnhrcnt
        {
            get { return m_dbCriticaldrtnhrcnt; }
            set { m_dbCriticaldrtnhrcnt = value; }
        }
        public virtual String Criticalpathtype
        {
            get { return m_strCriticalpathtype; }
            set { m_strCriticalpathtype = value; }
        }
        public virtual DateTime Datadate
        {
            get { return m_DateTimeDatadate; }
            set { m_DateTimeDatadate = value; }
        }
        public virtual String Defcompletepcttype
        {
            get { return m_strDefcompletepcttype; }
            set { m_strDefcompletepcttype = value; }
        }
        /// <summary>
        /// Stored as a binary double, so a decimal amount such as 0.1 is kept as its nearest double
        /// and sums of such values can drift slightly; no rounding happens here.
        /// </summary>
        public virtual double Defcostperqty
        {
            get { return m_dbDefcostperqty; }
            set { m_dbDefcostperqty = value; }
        }
        public virtual String Defdurationtype
        {
            get { return m_strDefdurationtype; }
            set { m_strDefdurationtype = value; }
        }
        public virtual String Defqtytype
        {
            get { return m_strDefqtytype; }
            set { m_strDefqtytype = value; }
        }
        public virtual String Defratetype
        {
            get { return m_strDefratetype; }
            set { m_strDefratetype = value; }
        }
        public virtual String Defrollupdatesflag
        {
            get { return m_strDefrollupdatesflag; }
            set { m_strDefrollupdatesflag = value; }
        }
        public virtual String Deftasktype
        {
            get { return m_strDeftasktype; }
            set { m_strDeftasktype = value; }
        }
        public virtual String Defaultflag
        {
            get { return m_strDefaultflag; }
            set { m_strDefaultflag = value; }
        }
        public virtual DateTime Fcststartdate
        {
            get { return m_DateTimeFcststartdate; }
            set { m_DateTimeFcststartdate = value; }
        }
        /// <summary>
        /// Accepts any Int32, including zero and negative values; the setter stores value
        /// unchanged.
        /// </summary>
        public virtual Int32 Fystartmonthnum
        {
            get { return m_nFystartmonthnum; }
            set { m_nFystartmonthnum = value; }
        }
        /// <summary>
        /// Inside this class the simple name Guid binds to this String property, not to the
        /// System.Guid type, so code added here that needs the type must write System.Guid in full.
        /// </summary>
        public virtual String Guid
        {
            get { return m_strGuid; }
            set { m_strGuid = value; }
        }
        public virtual Int32 Lastchecksum
        {
            get { return m_nLastchecksum; }
            set { m_nLastchecksum = value; }
        }
        public virtual Int32 Lastfindatesid
        {
            get { return m_nLastfindatesid; }
            set { m_nLastfindatesid = value; }
        }
        public virtual DateTime Lasttasksumdate
        {
            get { return m_DateTimeLasttasksumdate; }
            set { m_DateTimeLasttasksumdate = value; }
        }
        public virtual String Mspmanagedflag
        {
            get { return m_strMspmanagedflag; }
            set { m_strMspmanagedflag = value; }
        }
        public virtual Int32 Newfindatesid
        {
            get { return m_nNewfindatesid; }
            set { m_nNewfindatesid = value; }
        }
        public virtual String Openstate
        {
            get { return m_strOpenstate; }
            set { m_strOpenstate = value; }
        }
        public virtual Int32 Origprojid
        {
            get { return m_nOrigprojid; }
            set { m_nOrigprojid = value; }
        }
        /// <summary>
        /// Planstartdate and Planenddate are independent; setting one does not move or check the
        /// other, so an end before the start is stored as given.
        /// </summary>
        public virtual DateTime Planenddate
        {
            get { return m_DateTimePlanenddate; }
            set { m_DateTimePlanenddate = value; }
        }
        public virtual DateTime Planstartdate
        {
            get { return m_DateTimePlanstartdate; }
            set { m_DateTimePlanstartdate = value; }
        }
        public virtual Int32 Prioritynum
        {
            get { return m_nPrioritynum; }
            set { m_nPrioritynum = value; }
        }
        public virtual Int32 Projcatg0ndstbfwwoaid
        {
            get { return m_nProjcatg0ndstbfwwoaid; }
            set { m_nProjcatg0ndstbfwwoaid = value; }
        }
        public virtual Int32 Projcatgcontracttypeid
        {
            get { return m_nProjcatgcontracttypeid; }
            set { m_nProjcatgcontracttypeid = value; }
        }
        public virtual Int32 Projcatgdivisionid
        {
            get { return m_nProjcatgdivisionid; }
            set { m_nProjcatgdivisionid = value; }
        }
        public virtual Int32 Projcatgdivisionofficeid
        {
            get { return m_nProjcatgdivisionofficeid; }
            set { m_nProjcatgdivisionofficeid = value; }
        }
        public virtual Int32 Projcatgindustryid
        {
            get { return m_nProjcatgindustryid; }
            set { m_nProjcatgindustryid = value; }
        }
        public virtual Int32 Projcatgprojectmanagerid
        {
            get { return m_nProjcatgprojectmanagerid; }
            set { m_nProjcatgprojectmanagerid = value; }
        }
        public virtual Int32 Projcatgprojectregionid
        {
            get { return m_nProjcatgprojectregionid; }
            set { m_nProjcatgprojectregionid = value; }
        }
        public virtual Int32 Projcatguaszzlfwwoaid
        {
            get { return m_nProjcatguaszzlfwwoaid; }
            set { m_nProjcatguaszzlfwwoaid = value; }
        }
        public virtual Int32 Projcatgvma7rrfwwoaid
        {
            get { return m_nProjcatgvma7rrfwwoaid; }
            set { m_nProjcatgvma7rrfwwoaid = value; }
        }
        public virtual Int32 Projcatgwinconfidenceid
        {
            get { return m_nProjcatgwinconfidenceid; }
            set { m_nProjcatgwinconfidenceid = value; }
        }
        /// <summary>
        /// Also reached through Name, so a null assigned here makes Name return null as well.
        /// </summary>
        public virtual String Projname
        {
            get { return m_strProjname; }
            set { m_strProjname = value; }
        }
        /// <summary>
        /// Also reached through ShortName; both read the same field.
        /// </summary>
        public virtual String Projshortname
        {
            get { return m_strProjshortname; }
            set { m_strProjshortname = value; }
        }
        /// <summary>
        /// Stored as plain text; nothing parses it as a URI, so malformed text is kept as given.
        /// </summary>
        public virtual String Projurl
        {
            get { return m_strProjurl; }
            set { m_strProjurl = value; }
        }
        public virtual String Remtargetlinkflag
        {
            get { return m_strRemtargetlinkflag; }
            set { m_strRemtargetlinkflag = value; }
        }
        public virtual String Resetplannedflag
        {
            get { return m_strResetplannedflag; }
            set { m_strResetplannedflag = value; }
        }
        public virtual Int32 Risklevel
        {
            get { return m_nRisklevel; }
            set { m_nRisklevel = value; }
        }
        public virtual Int32 Rootwbsid
        {
            get { return m_nRootwbsid; }
            set { m_nRootwbsid = value; }
        }
        public virtual String Rsrcmultiassignflag
        {
            get { return m_strRsrcmultiassignflag; }
            set { m_strRsrcmultiassignflag = value; }
        }
        public virtual String Rsrcselfaddflag
        {
            get { return m_strRsrcselfaddflag; }
            set { m_strRsrcselfaddflag = value; }
        }
        public virtual DateTime Scdenddate
        {
            get { return m_DateTimeScdenddate; }
            set { m_DateTimeScdenddate = value; }
        }
        public virtual Int32 Scopelevel
        {
            get { return m_nScopelevel; }
            set { m_nScopelevel = value; }
        }
        public virtual Int32 Sourceprojid
        {
            get { return m_nSourceprojid; }
            set { m_nSourceprojid = value; }
        }
        public virtual String Stepcompleteflag
        {
            get { return m_strStepcompleteflag; }
            set { m_strStepcompleteflag = value; }
        }
        public virtual Int32 Strgyprioritynum
        {
            get { return m_nStrgyprioritynum; }
            set { m_nStrgyprioritynum = value; }
        }
        public virtual String Sumassignlevel
        {
            get { return m_strSumassignlevel; }
            set { m_strSumassignlevel = value; }
        }
        public virtual Int32 Sumbaseprojid
        {
            get { return m_nSumbaseprojid; }
            set { m_nSumbaseprojid = value; }
        }
        public virtual DateTime Sumdatadate
        {
            get { return m_DateTimeSumdatadate; }
            set { m_DateTimeSumdatadate = value; }
        }
        public virtual String Sumonlyflag
        {
            get { return m_strSumonlyflag; }
            set { m_strSumonlyflag = value; }
        }
        public virtual Int32 Taskcodebase
        {
            get { return m_nTaskcodebase; }
            set { m_nTaskcodebase = value; }
        }
        public virtual String Taskcodeprefix
        {
            get { return m_strTaskcodeprefix; }
            set { m_strTaskcodeprefix = value; }
        }
        public virtual String Taskcodeprefixflag
        {
            get { return m_strTaskcodeprefixflag; }
            set { m_strTaskcodeprefixflag = value; }
        }
        public virtual Int32 Taskcodestep
        {
            get { return m_nTaskcodestep; }
            set { m_nTaskcodestep = value; }
        }
        /// <summary>
        /// Any double is accepted as given, negative values included.
        /// </summary>
        public virtual double Totfunding
        {
            get { return m_dbTotfunding; }
            set { m_dbTotfunding = value; }
        }
        public virtual String Tsrsrcmarkactfinishflag
        {
            get { return m_strTsrsrcmarkactfinishflag; }
            set { m_strTsrsrcmarkactfinishflag = value; }
        }
        public virtual String Tsrsrcvwinactactvflag
        {
            get { return m_strTsrsrcvwinactactvflag; }
            set { m_strTsrsrcvwinactactvflag = value; }
        }
        public virtual String Useprojectbaselineflag
        {
            get { return m_strUseprojectbaselineflag; }
            set { m_strUseprojectbaselineflag = value; }
        }
        /// <summary>
        /// On an untouched instance, Usercost3 through Usercost15 all read 0.0, the same value an
        /// explicit zero would store.
        /// </summary>
        public virtual double Usercost10
        {
            get { return m_dbUsercost10; }
            set { m_dbUsercost10 = value; }
        }
        public virtual double Usercost11
        {
            get { return m_dbUsercost11; }
            set { m_dbUsercost11 = value; }
        }
        public virtual double Usercost12
        {
            get { return m_dbUsercost12; }
            set { m_dbUsercost12 = value; }
        }
        public virtual double Usercost13
        {
            get { return m_dbUsercost13; }
            set { m_dbUsercost13 = value; }
        }
        public virtual double Usercost14
        {
            get { return m_dbUsercost14; }
            set { m_dbUsercost14 = value; }
        }
        public virtual double Usercost15
        {
            get { return m_dbUsercost15; }
            set { m_dbUsercost15 = value; }
        }
        public virtual double Usercost3
        {
            get { return m_dbUsercost3; }
            set { m_dbUsercost3 = value; }
        }
        public virtual double Usercost4
        {
            get { return m_dbUsercost4; }
            set { m_dbUsercost4 = value; }
        }
        public virtual double Usercost5
        {
            get { return m_dbUsercost5; }
            set { m_dbUsercost5 = value; }
        }
        public virtual double Usercost6
        {
            get { return m_dbUsercost6; }
            set { m_dbUsercost6 = value; }
        }
        public virtual double Usercost7
        {
            get { return m_dbUsercost7; }
            set { m_dbUsercost7 = value; }
        }
        public virtual double Usercost8
        {
            get { return m_dbUsercost8; }
            set { m_dbUsercost8 = value; }
        }
        public virtual double Usercost9
        {
            get { return m_dbUsercost9; }
            set { m_dbUsercost9 = value; }
        }
        public virtual DateTime Userenddate1
        {
            get { return m_DateTimeUserenddate1; }
            set { m_DateTimeUserenddate1 = value; }
        }
        public virtual DateTime Userenddate2
        {
            get { return m_DateTimeUserenddate2; }
            set { m_DateTimeUserenddate2 = value; }
        }
        public virtual String Userfield136
        {
            get { return m_strUserfield136; }
            set { m_strUserfield136 = value; }
        }
        public virtual String Userfield137
        {
            get { return m_strUserfield137; }
            set { m_strUserfield137 = value; }
        }
        public virtual String Userfield138
        {
            get { return m_strUserfield138; }
            set { m_strUserfield138 = value; }
        }
        public virtual String Userfield163
        {
            get { return m_strUserfield163; }
            set { m_strUserfield163 = value; }
        }
        public virtual String Userfield164
        {
            get { return m_strUserfield164; }
            set { m_strUserfield164 = value; }
        }
        public virtual String Userfield168
        {
            get { return m_strUserfield168; }
            set { m_strUserfield168 = value; }
        }
        public virtual String Userfield169
        {
            get { return m_strUserfield169; }
            set { m_strUserfield169 = value; }
        }
        /// <summary>
        /// Usernumber1 through Usernumber10 all read 0.0 until set, with no range check on
        /// assignment.
        /// </summary>
        public virtual double Usernumber1
        {
            get { return m_dbUsernumber1; }
            set { m_dbUsernumber1 = value; }
        }
        public virtual double Usernumber10
        {
            get { return m_dbUsernumber10; }
            set { m_dbUsernumber10 = value; }
        }
        public virtual double Usernumber2
        {
            get { return m_dbUsernumber2; }
            set { m_dbUsernumber2 = value; }
        }
        public virtual double Usernumber3
        {
            get { return m_dbUsernumber3; }
            set { m_dbUsernumber3 = value; }
        }
        public virtual double Usernumber4
        {
            get { return m_dbUsernumber4; }
            set { m_dbUsernumber4 = value; }
        }
        public virtual double Usernumber5
        {
            get { return m_dbUsernumber5; }
            set { m_dbUsernumber5 = value; }
        }
        public virtual double Usernumber6
        {
            get { return m_dbUsernumber6; }
            set { m_dbUsernumber6 = value; }
        }
        public virtual double Usernumber7
        {
            get { return m_dbUsernumber7; }
            set { m_dbUsernumber7 = value; }
        }
        public virtual double Usernumber8
        {
            get { return m_dbUsernumber8; }
            set { m_dbUsernumber8 = value; }
        }
        public virtual double Usernumber9
        {
            get { return m_dbUsernumber9; }
            set { m_dbUsernumber9 = value; }
        }
        public virtual DateTime Userstartdate1
        {
            get { return m_DateTimeUserstartdate1; }
            set { m_DateTimeUserstartdate1 = value; }
        }
        public virtual DateTime Userstartdate2
        {
            get { return m_DateTimeUserstartdate2; }
            set { m_DateTimeUserstartdate2 = value; }
        }
        public virtual String Usertext1
        {
            get { return m_strUsertext1; }
            set { m_strUsertext1 = value; }
        }
        public virtual String Usertext2
        {
            get { return m_strUsertext2; }
            set { m_strUsertext2 = value; }
        }
        public virtual String Usertext3
        {
            get { return m_strUsertext3; }
            set { m_strUsertext3 = value; }
        }
        public virtual String Usertext4
        {
            get { return m_strUsertext4; }
            set { m_strUsertext4 = value; }
        }
        public virtual String Usertext5
        {
            get { return m_strUsertext5; }
            set { m_strUsertext5 = value; }
        }
        public virtual String Usertext6
        {
            get { return m_strUsertext6; }
            set { m_strUsertext6 = value; }
        }
        public virtual Int32 Wbsmaxsumlevel
        {
            get { return m_nWbsmaxsumlevel; }
            set { m_nWbsmaxsumlevel = value; }
        }
        /// <summary>
        /// Kept as a plain string; nothing here checks that the path exists or normalizes its
        /// separators.
        /// </summary>
        public virtual String Weblocalrootpath
        {
            get { return m_strWeblocalrootpath; }
            set { m_strWeblocalrootpath = value; }
        }
        #region 虚拟
        /// <summary>
        /// This override supplies only a getter and derives the id from Projid, so a fresh Project
        /// reports 0 and one with Projid = 7 reports 7; the id is changed by setting Projid.
        /// </summary>
        public override int ObjId
        {
            get
            {
                // Goes through the Projid property, not m_Projid, so a subclass override of
                // Projid's getter applies here too.
                return Projid;
            }
        }
        /// <summary>
        /// Both accessors pass through Projname, so after Name = "Alpha", Projname returns "Alpha",
        /// and a later Projname = "Beta" makes Name return "Beta"; no separate copy is kept.
        /// </summary>
        public override string Name
        {
            get
            {
                return Projname;
            }
            set
            {
                // Writes through the Projname setter, so any override of that setter also runs on
                // every Name assignment.
                Projname = value;
            }
        }

        /// <summary>
        /// Mirrors Name using Projshortname: setting ShortName to null makes Projshortname null,
        /// and a fresh instance reports null for both.
        /// </summary>
        public override string ShortName
        {
            get
            {
                return Projshortname;
            }
            set
            {
                Projshortname = value;
            }
        }
        #endregion

        #region 其它属性
        //基线
        private Project m_OriBasePrj;
        /// <summary>
        /// 原始父基线
        /// </summary>
        public virtual Project OriBasePrj
        {
            // Returns the stored reference itself, so changes made through it alter the same
            // Project instance that every other holder sees; null until assigned.
            get
            {
                return m_OriBasePrj;
            }
            // Stores the reference as given, null or this same instance included; it does not
            // touch Baseprojid or any other id field, so the numeric ids and this object link can
            // point at different projects.
            set
            {
                m_OriBasePrj = value;
            }
        }
        #endregion
    }
}
