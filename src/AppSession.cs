/*
 * Holds the mutable state of one session: identity passed to the constructor, search inputs,
 * paging counters, processing flags, a settings reference, lists of targets, results, logs and id
 * strings, three counters and a UTC timestamp. The constructor gives all 22 properties a starting
 * value, and every list starts as a new empty instance. SetData swaps in new result and log lists
 * and refreshes LastUpdate. The class does no locking and no validation; each property simply
 * reads or writes its field.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Obsalin
{
    public class AppSession
    {
        /// <summary>
        /// DebuggerBrowsable set to Never hides each backing field from debugger variable windows,
        /// so inspecting a session shows only the public properties that wrap them.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string mu;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string mv;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string mw;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string mx;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string my;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int mz;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool na;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool nb;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int nc;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int nd;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool ne;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool nf;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private AppSettings ng;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<LeadTarget> nh;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<Lead> ni;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<Log> nj;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<string> nk;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<string> nl;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int nm;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int nn;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int no;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime np;
        
        /// <summary>
        /// Every property is a plain pass-through with no checks, so setters accept null, including
        /// the list properties, which would undo the non-null lists set up by the constructor.
        /// </summary>
        public string Code
        {
            get { return mu; }
            set { mu = value; }
        }
        
        public string Name
        {
            get { return mv; }
            set { mv = value; }
        }
        
        public string LastProcess
        {
            get { return mw; }
            set { mw = value; }
        }
        
        public string SearchKeyword
        {
            get { return mx; }
            set { mx = value; }
        }
        
        public string Category
        {
            get { return my; }
            set { my = value; }
        }
        
        /// <summary>
        /// Any int is accepted here; the constructor starts it at 10, but nothing in this class
        /// requires a positive value.
        /// </summary>
        public int TargetLimit
        {
            get { return mz; }
            set { mz = value; }
        }
        
        public bool IsDebug
        {
            get { return na; }
            set { na = value; }
        }
        
        public bool IsLoadImage
        {
            get { return nb; }
            set { nb = value; }
        }
        
        /// <summary>
        /// Page and ScrollKe both start at 1 in the constructor, so they count from one rather than
        /// zero.
        /// </summary>
        public int Page
        {
            get { return nc; }
            set { nc = value; }
        }
        
        public int ScrollKe
        {
            get { return nd; }
            set { nd = value; }
        }
        
        /// <summary>
        /// These two flags are plain bools with no synchronization, so this class does not
        /// coordinate reads and writes made from different threads.
        /// </summary>
        public bool IsProcessing
        {
            get { return ne; }
            set { ne = value; }
        }
        
        public bool IsStopScroll
        {
            get { return nf; }
            set { nf = value; }
        }
        
        public AppSettings Cfg
        {
            get { return ng; }
            set { ng = value; }
        }
        
        /// <summary>
        /// Assigning a list replaces the reference, and any code still holding the previous list
        /// keeps working on that old instance.
        /// </summary>
        public List<LeadTarget> Targets
        {
            get { return nh; }
            set { nh = value; }
        }
        
        public List<Lead> Results
        {
            get { return ni; }
            set { ni = value; }
        }
        
        public List<Log> Logs
        {
            get { return nj; }
            set { nj = value; }
        }
        
        public List<string> ListIds
        {
            get { return nk; }
            set { nk = value; }
        }
        
        public List<string> ListIdsStr
        {
            get { return nl; }
            set { nl = value; }
        }
        
        public int JmlInsert
        {
            get { return nm; }
            set { nm = value; }
        }
        
        public int JmlUpdate
        {
            get { return nn; }
            set { nn = value; }
        }
        
        public int JmlIgnored
        {
            get { return no; }
            set { no = value; }
        }
        
        public DateTime LastUpdate
        {
            get { return np; }
            set { np = value; }
        }
        
        /// <summary>
        /// code, name and cfg are stored as given, with no null checks. The string properties start
        /// as empty strings rather than null, so string calls on them succeed straight after
        /// construction.
        /// </summary>
        public AppSession(string code, string name, AppSettings cfg)
        {
            Code = code;
            Name = name;
            LastProcess = "";
            SearchKeyword = "";
            Category = "";
            TargetLimit = 10;
            IsDebug = false;
            IsLoadImage = false;
            Page = 1;
            ScrollKe = 1;
            IsProcessing = false;
            IsStopScroll = false;
            Cfg = cfg;
            Targets = new List<LeadTarget>();
            Results = new List<Lead>();
            Logs = new List<Log>();
            ListIds = new List<string>();
            ListIdsStr = new List<string>();
            JmlInsert = 0;
            JmlUpdate = 0;
            JmlIgnored = 0;
            // The timestamp is in UTC, so any comparison with LastUpdate needs a UTC value too.
            LastUpdate = DateTime.UtcNow;
        }
        
        /// <summary>
        /// Stores the caller's list references directly without copying, so later changes to those
        /// lists show through Results and Logs, and null arguments are stored as null. Only
        /// LastUpdate is refreshed; Targets, the id lists and the counters keep their values.
        /// </summary>
        public void SetData(List<Lead> results, List<Log> logs)
        {
            Results = results;
            Logs = logs;
            LastUpdate = DateTime.UtcNow;
        }
    }
}
