/*
 * Base for the business classes: holds the StreamContext that every subclass queries through,
 * along with the live-block key and the logon id. Trans must be set before calling any subclass
 * method that runs a query.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    public class BLogic
    {
        private string _ZZLiveBlock = "";
        private StreamContext _Trans;
        private string _ZZLOGON_ID = "";

        public string ZZLiveBlock
        {
            get { return _ZZLiveBlock; }
            set { _ZZLiveBlock = value; }
        }

        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }

        public string ZZLOGON_ID
        {
            get { return _ZZLOGON_ID; }
            set { _ZZLOGON_ID = value; }
        }
    }
}
