/*
 * Captures a fixed set of request values for a page, and looks up stored sign-on data by block
 * key. XStatus.OnInit copies each listed field from the request into a VContexts, so absent fields
 * read as empty strings, and the indexer can then read or override them. XLiveManagement is one
 * shared instance whose DbName must be set first. Each index read queries ZZLIVEBLOCK again and
 * returns LOGON_ID and LOGON_LANG from the first matching row, or an empty VContexts if no row
 * matches.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    public class XStatus
    {
        /// <summary>
        /// OnInit reads exactly these names; any other key is present only if it is set through the
        /// indexer.
        /// </summary>
        private static string[] _Fields = { "ZZLiveBlock", "ZZEventArgs", "ZZEventOpts", "ZZEventStatus", "ZZEventStage",
            "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE", "LOGON_LANG", "IsPostBack", "ZZXUID_CODE", "ZZUSQL_CODE" };

        private VContexts _Values = new VContexts();

        public void OnInit(HttpContext objHttpContext)
        {
            foreach (string _Field in _Fields)
            {
                _Values[_Field] = objHttpContext.Request[_Field];
            }
        }

        public string this[string cKey]
        {
            get { return _Values[cKey]; }
            set { _Values[cKey] = value; }
        }

        internal IEnumerable<string> Keys
        {
            get { return _Values.Keys; }
        }
    }

    public class XLiveManagement
    {
        private static XLiveManagement _Instance = new XLiveManagement();
        private string _DbName = "";

        public static XLiveManagement getInstance()
        {
            return _Instance;
        }

        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }

        public VContexts this[string cLiveBlock]
        {
            get
            {
                List<VContexts> objLives = VContexts.Select(new Dot.StreamObject.StreamContext(_DbName), new string[] { "LOGON_ID", "LOGON_LANG" },
                    "FROM ZZLIVEBLOCK WHERE LIVE_BLOCK = @p0", cLiveBlock);
                return objLives.Count > 0 ? objLives[0] : new VContexts();
            }
        }
    }
}
