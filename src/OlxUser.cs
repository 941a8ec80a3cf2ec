/*
 * Wraps a single OlxUserData value behind a lowercase data property, with its backing field hidden
 * from the debugger.
 */
using System.Diagnostics;

namespace Obsalin
{
    public class OlxUser
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private OlxUserData nq;
        
        public OlxUserData data
        {
            get { return nq; }
            set { nq = value; }
        }
    }
}
