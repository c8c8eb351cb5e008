/*
 * Serves as the base HTTP handler for a page. ProcessRequest always runs OnInit, then Process,
 * then Render, so any state that Process needs, such as ZZEventArgs, must be set in an OnInit
 * override. Process sends the posted event code to one of the virtual hooks, all of which do
 * nothing until a subclass overrides them.
 */
using System;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    public abstract class BaseAction : IHttpHandler
    {
        private StreamContext _Trans;
        private string _DbName = "";
        private string _ZZEventArgs = "";
        private string _ZZVIEW_STATUS_CODE = "";

        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }

        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }

        public string ZZEventArgs
        {
            get { return _ZZEventArgs; }
            set { _ZZEventArgs = value; }
        }

        public string ZZVIEW_STATUS_CODE
        {
            get { return _ZZVIEW_STATUS_CODE; }
            set { _ZZVIEW_STATUS_CODE = value; }
        }

        /// <summary>
        /// Returning false keeps ASP.NET from reusing one handler instance across requests, so
        /// instance fields never leak between requests.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext objHttpContext)
        {
            OnInit(objHttpContext);
            Process();
            // The content type and charset are set after Process and before any output is written
            // by Render.
            objHttpContext.Response.ContentType = "text/html";
            objHttpContext.Response.Charset = "utf-8";
            Render(new HtmlTextWriter(objHttpContext.Response.Output));
        }

        public virtual void OnInit(HttpContext objHttpContext)
        {
        }

        public virtual void Process()
        {
            // Matching is exact and case-sensitive. An empty code, navigation codes, LOOKUP,
            // PICKUP and ACTIVETAB all count as retrievals. Any code not listed, including a
            // lowercase "update", falls through to OnUserDef.
            switch (_ZZEventArgs)
            {
                case "":
                case "FIRST":
                case "LAST":
                case "NEXT":
                case "PREV":
                case "CANCEL":
                case "LOOKUP":
                case "PICKUP":
                case "ACTIVETAB":
                    OnRetrieve(_ZZEventArgs);
                    break;
                case "DEFAULT":
                    OnDefault();
                    break;
                case "ADDNEW":
                    OnAddNew();
                    break;
                case "UPDATE":
                    OnUpdate();
                    break;
                case "DELETE":
                    OnDelete();
                    break;
                default:
                    OnUserDef(_ZZEventArgs, ZZGeneral.XRequest("ZZEventOpts"));
                    break;
            }
        }

        public virtual void Render(HtmlTextWriter objTextWriter)
        {
        }

        public virtual void OnRetrieve(string cDefined_Code)
        {
        }

        public virtual void OnDefault()
        {
        }

        public virtual void OnAddNew()
        {
        }

        public virtual void OnUpdate()
        {
        }

        public virtual void OnDelete()
        {
        }

        public virtual void OnUserDef(string cAction_Code, string cDefined_Code)
        {
        }
    }
}
