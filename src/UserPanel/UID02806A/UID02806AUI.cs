/*
 * Handles one data-entry panel's page events for a record keyed by IV_NO, together with the entity
 * that carries that record. OnInit copies database name, event arguments, status and logon id from
 * the view object into the base action and the model. Process then opens a writeable
 * StreamContext, hands it to the model and calls base.Process. Each handler sends the view's
 * entity to a model call and copies the result back only on success. The view's Entity, its
 * Exceptions list and its ZZPanels store are the state the handlers share, and Render writes that
 * state out.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.UI;
namespace Ixlelin.UserPanel {
#region XClass
    /// <summary>
    /// Page action that ties the view (_UID02806AV), the model (_UID02806AM) and the transaction
    /// held in base.Trans; one instance serves one request, so the field objects below are created
    /// fresh with it.
    /// </summary>
    public class UID02806AUI : BaseAction
    {
        /// <summary>
        /// Tag passed as the source name on every ZZTrace call in this class.
        /// </summary>
        private const string ZFILE_NAME = "UID02806AC";
        private const string IXLELIN_EDITION = "MIN";
        /// <summary>
        /// Shared by OnRetrieve and OnUserDef: OnRetrieve only sets UDEF_CODE and Data entries, so
        /// Events, STATUS_CODE and Sender keep whatever OnUserDef last stored on this instance.
        /// </summary>
        private XEventArgs _XEventArgs = new XEventArgs();
        private UID02806AM _UID02806AM = new UID02806AM();
        private WebLookup objWebLookup = new WebLookup();
        private WebOption objWebOption = new WebOption();
        private WebCellsPanel oWebWxfPanel = new WebCellsPanel();
        private ZZCaptions _Captions = new ZZCaptions();
        private UID02806AV _UID02806AV = new UID02806AV();
        public UID02806AUI() {
        }
    
        /// <summary>
        /// Prepares the entity and event arguments according to cDefined_Code, calls the model's
        /// Retrieves for every code and adopts the result only when it comes back "Verified". Codes
        /// other than LOOKUP, PICKUP and ACTIVETAB, such as "NEXT" from OnDelete, skip the
        /// preparation and retrieve with the view's entity as it stands.
        /// </summary>
        public override void OnRetrieve(string cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code;
            UID02806AE entity = _UID02806AV.Entity;

            // Three lookup cases. An empty ZZWebOption searches IV_NO, the marker
            // ZZLOOKUP_ANY_COLUMN searches a fixed column list, and any other value is used as the
            // column name. Lookup text and column are saved under "UID02806A" in ZZPanels so that
            // ACTIVETAB can restore them.
            if (cDefined_Code == "LOOKUP") {
                if (_UID02806AV.ZZWebOption != "")
                {
                    if (_UID02806AV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                    {
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02806AV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02806AV.ZZWebOption;
                        _UID02806AV.ZZPanels["UID02806A", "lookup"] = _UID02806AV.ZZLookup;
                        _UID02806AV.ZZPanels["UID02806A", "column"] = _UID02806AV.ZZWebOption;
                    }
                    else
                    {
                        // Each append adds a leading ';', so after two steps the value is
                        // ";IVRHDTM.IV_NO;IVRHDTM.ODTP_STATUS". The list names each String
                        // property mapped to IVRHDTM; the numeric and date columns and BPN_NAME01
                        // are not searched.
                        String zlookup_column_names = "";

                        zlookup_column_names += ";IVRHDTM.IV_NO";
                        zlookup_column_names += ";IVRHDTM.ODTP_STATUS";
                        zlookup_column_names += ";IVRHDTM.ODTP_CODE";
                        zlookup_column_names += ";IVRHDTM.COMP_CODE";
                        zlookup_column_names += ";IVRHDTM.SVIA_CODE";
                        zlookup_column_names += ";IVRHDTM.BPN_CODE";
                        zlookup_column_names += ";IVRHDTM.BILL_CODE";
                        zlookup_column_names += ";IVRHDTM.CUS_TERM";
                        zlookup_column_names += ";IVRHDTM.PTERM_CODE";
                        zlookup_column_names += ";IVRHDTM.CCY_CODE";
                        zlookup_column_names += ";IVRHDTM.DELY_CODE";
                        zlookup_column_names += ";IVRHDTM.PORT_FM";
                        zlookup_column_names += ";IVRHDTM.PORT_TO";
                        zlookup_column_names += ";IVRHDTM.IV_ODTP_RMKS";
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02806AV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = zlookup_column_names;
                        _UID02806AV.ZZPanels["UID02806A", "lookup"] = _UID02806AV.ZZLookup;
                        // The marker is stored, not the expanded list, so ACTIVETAB restores
                        // ZZWebOption as the marker and a later LOOKUP builds the list again.
                        _UID02806AV.ZZPanels["UID02806A", "column"] = "ZZLOOKUP_ANY_COLUMN";
                    }
                }
                else
                {
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID02806AV.ZZLookup;
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "IV_NO";
                    _UID02806AV.ZZPanels["UID02806A", "lookup"] = _UID02806AV.ZZLookup;
                    _UID02806AV.ZZPanels["UID02806A", "column"] = _UID02806AV.ZZWebOption;
                }
            }
            else if (cDefined_Code == "PICKUP") {
               // ZZEventOpts is split into '|'-separated pairs with '=' between key and value and
               // Base64 decoding switched on. Only IV_NO is read, the same key that PK_DATA
               // encodes, and any other pairs are ignored.
               Spliter objSpliter = new Spliter(_UID02806AV.ZZEventOpts);
                   objSpliter.Separator = '|';
                   objSpliter.Separatorb = '=';
                   objSpliter.DecodeBase64 = true;
                   objSpliter.Split();
                   entity.IV_NO  = objSpliter["IV_NO"];
            } else if (cDefined_Code == "ACTIVETAB") {
              
                // Restores the state a tab switch needs from the panel store under "UID02806A":
                // lookup text, lookup column, event stage, the panel's view status and the key
                // kept as "XIV_NO", which becomes the entity's IV_NO.
                _UID02806AV.ZZLookup = _UID02806AV.ZZPanels["UID02806A", "lookup"];
                _UID02806AV.ZZWebOption = _UID02806AV.ZZPanels["UID02806A", "column"];
                _UID02806AV.ZZEventStage = _UID02806AV.ZZPanels["UID02806A","stage"];
                oWebWxfPanel.VIEW_STATUS = _UID02806AV.ZZPanels.getVContexts("UID02806A","view_status");
                entity.IV_NO = _UID02806AV.ZZPanels["UID02806A", "XIV_NO"];
                                             
            }

            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
            // Retrieves runs for every code, including unrecognised ones, with whatever
            // _XEventArgs and entity hold at this point.
            UID02806AE objEntity = _UID02806AM.Retrieves(_XEventArgs, entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objEntity.DATA_STATUS_CODE);
            foreach (LogisticException logex in objEntity.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + logex.Name + " - " + logex.Logistic + " - " + logex.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count "+objEntity.Exceptions.Count);
            ZZTrace.Debug(ZFILE_NAME, objEntity.IV_NO);

            // For each code the returned entity replaces the view's only when DATA_STATUS_CODE is
            // "Verified". A new entity starts as "Unproven", so any result the model leaves
            // unmarked keeps the old entity on screen, together with the view's status codes.
            if (cDefined_Code == "LOOKUP") {
                if (objEntity.DATA_STATUS_CODE == "Verified") {
                    _UID02806AV.Entity = objEntity;
                    _UID02806AV.ZZVIEW_STATUS_CODE = _UID02806AV.ZZEventStatus;
                    _UID02806AV.ZZVIEW_STAGEU_CODE = _UID02806AV.ZZEventStage;
                }
            } else {
                if (objEntity.DATA_STATUS_CODE == "Verified") {
                    _UID02806AV.Entity = objEntity;
                    _UID02806AV.ZZVIEW_STATUS_CODE = _UID02806AV.ZZEventStatus;
                    _UID02806AV.ZZVIEW_STAGEU_CODE = _UID02806AV.ZZEventStage;
                }
            }
            // Exceptions are handed to the view whether or not the retrieve succeeded, so errors
            // can be shown next to the unchanged entity.
            _UID02806AV.Exceptions = objEntity.Exceptions;
        }

        /// <summary>
        /// Asks the model for default values. Only when no exceptions come back is the transaction
        /// committed and the result shown; otherwise the old entity stays and only the exceptions
        /// reach the view.
        /// </summary>
        public override void OnDefault() {            
            UID02806AE objEntity = _UID02806AM.Default(_UID02806AV.Entity);
            if (objEntity.Exceptions.Count == 0) {
                // Commit comes before the view is updated, so the screen shows only data whose
                // transaction was committed. On failure nothing is committed here, and Process
                // closes the transaction in its finally block.
                base.Trans.Commit();
                _UID02806AV.Entity = objEntity;
                _UID02806AV.ZZVIEW_STATUS_CODE = _UID02806AV.ZZEventStatus;
                _UID02806AV.ZZVIEW_STAGEU_CODE = _UID02806AV.ZZEventStage;
            }
            _UID02806AV.Exceptions = objEntity.Exceptions;
        }

        /// <summary>
        /// Same commit-on-no-exceptions rule as OnDefault, with the status code and each exception
        /// traced first. Success is judged by an empty Exceptions list, not by DATA_STATUS_CODE.
        /// </summary>
        public override void OnUpdate() {
            UID02806AE objEntity = _UID02806AM.Update(_UID02806AV.Entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objEntity.DATA_STATUS_CODE);
            foreach (LogisticException logex in objEntity.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + logex.Name + " - " + logex.Logistic + " - " + logex.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count "+objEntity.Exceptions.Count);
            if (objEntity.Exceptions.Count == 0) {
                base.Trans.Commit();
                _UID02806AV.Entity = objEntity;
                _UID02806AV.ZZVIEW_STATUS_CODE = _UID02806AV.ZZEventStatus;
                _UID02806AV.ZZVIEW_STAGEU_CODE = _UID02806AV.ZZEventStage;
            }
            _UID02806AV.Exceptions = objEntity.Exceptions;
        }

        /// <summary>
        /// Insert path following the same rule as OnUpdate: trace, then commit and adopt the entity
        /// only when the model reports no exceptions.
        /// </summary>
        public override void OnAddNew() {
            UID02806AE objEntity = _UID02806AM.AddNew(_UID02806AV.Entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objEntity.DATA_STATUS_CODE);
            foreach (LogisticException logex in objEntity.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + logex.Name + " - " + logex.Logistic + " - " + logex.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count "+objEntity.Exceptions.Count);
            if (objEntity.Exceptions.Count == 0) {
                base.Trans.Commit();
                _UID02806AV.Entity = objEntity;
                _UID02806AV.ZZVIEW_STATUS_CODE = _UID02806AV.ZZEventStatus;
                _UID02806AV.ZZVIEW_STAGEU_CODE = _UID02806AV.ZZEventStage;
            }
            _UID02806AV.Exceptions = objEntity.Exceptions;
        }

        /// <summary>
        /// After a successful delete the transaction is committed before anything is retrieved, so
        /// the retrieve runs against committed data.
        /// </summary>
        public override void OnDelete() {
            UID02806AE objEntity = _UID02806AM.Delete(_UID02806AV.Entity);
            if (objEntity.Exceptions.Count == 0) {
                base.Trans.Commit();
                // "NEXT" matches none of OnRetrieve's prepared codes, so Retrieves gets the view's
                // current entity as it stands. The view switches to the result only if it is
                // "Verified"; otherwise the deleted record's entity stays in the view.
                OnRetrieve("NEXT");
                // These status codes are set after OnRetrieve and whatever it returned.
                _UID02806AV.ZZVIEW_STATUS_CODE = _UID02806AV.ZZEventStatus;
                _UID02806AV.ZZVIEW_STAGEU_CODE = _UID02806AV.ZZEventStage;
            }
			_UID02806AV.Exceptions = objEntity.Exceptions;
        }

        /// <summary>
        /// Runs a custom action. The action code, defined code, current view status and the sender
        /// "UID02806A" are packed into the shared event arguments for the model's UserDefine.
        /// </summary>
        public override void OnUserDef(string cAction_Code, string cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code;
            _XEventArgs.Events = cAction_Code;
            _XEventArgs.STATUS_CODE = _UID02806AV.ZZVIEW_STATUS_CODE;
            _XEventArgs.Sender = "UID02806A";
            UID02806AE objEntity = _UID02806AM.UserDefine(_XEventArgs, _UID02806AV.Entity);

            // Unlike OnDefault, OnUpdate, OnAddNew and OnDelete, this handler calls no Commit; on
            // success it only copies the entity and status codes back and traces the two codes.
            if (objEntity.Exceptions.Count == 0) {
                _UID02806AV.Entity = objEntity;
                _UID02806AV.ZZVIEW_STATUS_CODE = _UID02806AV.ZZEventStatus;
                _UID02806AV.ZZVIEW_STAGEU_CODE = _UID02806AV.ZZEventStage;
                ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
            }
            _UID02806AV.Exceptions = objEntity.Exceptions;
        }
        
        /// <summary>
        /// Wraps base.Process in one transaction. The context is made writeable, and the model
        /// receives it and ZZLiveBlock before Initialize is called. OnInit must run first because
        /// the context is opened on base.DbName.
        /// </summary>
        public override void Process() {
            try {
                base.Trans = new StreamContext(base.DbName);
                base.Trans.Writeable = true;
                _UID02806AM.Trans = base.Trans;
                _UID02806AM.ZZLiveBlock = _UID02806AV.ZZLiveBlock;
                _UID02806AM.Initialize();
                base.Process();
                ZZTrace.Debug(ZFILE_NAME, "Process");
            } catch(LogisticException logex) {
                _UID02806AV.Exceptions.Add(logex);
                ZZTrace.Error(ZFILE_NAME, logex);
                // A failing rollback is logged and not rethrown, so the original error stays the
                // one in the view.
                try { base.Trans.RollBack(); } catch (Exception ex) { ZZTrace.Error(ZFILE_NAME, ex); }
            } catch(Exception ex) {
                _UID02806AV.Exceptions.Add(new LogisticException("UID02806A", "Error", ex.Message));
                ZZTrace.Error(ZFILE_NAME, ex);
                // Here a rollback failure is dropped without logging.
                try { base.Trans.RollBack(); } catch (Exception) { }
            } finally {
                // Close runs after success, after a caught error and after a rollback attempt.
                base.Trans.Close();
                ZZTrace.Debug(ZFILE_NAME, "Finally");
            }
        }

        /// <summary>
        /// The view must read the request first. DbName, event arguments, view status and logon id
        /// are copied from it, and setValue runs last, after the copies.
        /// </summary>
        public override void OnInit(HttpContext objHttpContext) {
            _UID02806AV.OnInit(objHttpContext);
            base.DbName = _UID02806AV.DbName;
            base.ZZEventArgs = _UID02806AV.ZZEventArgs;
            base.ZZVIEW_STATUS_CODE = _UID02806AV.ZZVIEW_STATUS_CODE;
            _UID02806AM.ZZLOGON_ID = _UID02806AV.ZZLOGON_ID;
            _UID02806AV.setValue();
        }

        /// <summary>
        /// getValue runs before Render, the counterpart to setValue in OnInit.
        /// </summary>
        public override void Render(System.Web.UI.HtmlTextWriter objTextWriter) {
			_UID02806AV.getValue();
            _UID02806AV.Render(objTextWriter);
        }
    }
#endregion

#region Class
    /// <summary>
    /// Record carried between view and model. Properties with AttributeMapping name a table and
    /// column, all IVRHDTM except BPN_NAME01; status, security, audit and paging members carry no
    /// mapping. Strings start empty, numbers at zero and dates at DateTime.MinValue.
    /// </summary>
    public class UID02806AE : EntityObject {
        private String _IV_NO  = "";
        private Int32  _ODTP_XREV  = 0;
        private String _ODTP_STATUS  = "";
        private String _ODTP_CODE  = "";
        private String _COMP_CODE  = "";
        private String _SVIA_CODE  = "";
        private String _BPN_CODE  = "";
        private String _BPN_NAME01  = "";
        private String _BILL_CODE  = "";
        private String _CUS_TERM  = "";
        private String _PTERM_CODE  = "";
        private String _CCY_CODE  = "";
        private Decimal _XCHG_RATE  = 0;
        private String _DELY_CODE  = "";
        private String _PORT_FM  = "";
        private String _PORT_TO  = "";
        private DateTime _IV_REQ_DATE  = new DateTime();
        private DateTime _IV_TRANS_DATE  = new DateTime();
        private DateTime _IV_DUE_DATE  = new DateTime();
        private DateTime _IV_ETA_DATE  = new DateTime();
        private DateTime _IV_ETD_DATE  = new DateTime();
        private String _IV_ODTP_RMKS  = "";
        /// <summary>
        /// Public field starting as an empty list, so the handlers' Count checks and loops work on
        /// a new entity without a null check.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();
        private String _DATA_ATVT_CODE = "";
        /// <summary>
        /// Starts at "Unproven"; OnRetrieve adopts a retrieved entity only when this reads
        /// "Verified".
        /// </summary>
        private String _DATA_STATUS_CODE = "Unproven";
        private String _ATVT_CODE = "";
        private String _P_DATA = "";
        private Wxf _Wxf = new Wxf();

        private String _USECURITY_CODE1 = "";
        private String _USECURITY_CODE2 = "";
        private String _USECURITY_CODE3 = "";
        private String _USECURITY_CODE4 = "";
        private String _USECURITY_CODE5 = "";
        private String _USECURITY_CODE6 = "";
        /// <summary>
        /// The six security codes start empty while this right starts at 50.
        /// </summary>
        private Int32 _USECURITY_RIGHT = 50;

        /// <summary>
        /// Add and change stamps are kept as strings, not DateTime values.
        /// </summary>
        private String _UZADD_DATE = "";
        private String _UZADD_USER = "";
        private String _UZCHG_DATE = "";
        private String _UZCHG_USER = "";
        [AttributeMapping(TableName = "IVRHDTM", ColumnName="IV_NO")]
        public String IV_NO {
            get { return _IV_NO; }
            set	{ _IV_NO = value; }
        }
        [AttributeMapping(TableName = "IVRHDTM", ColumnName="ODTP_XREV")]
        public Int32 ODTP_XREV {
            get { return _ODTP_XREV; }
            set	{ _ODTP_XREV = value; }
        }
        [AttributeMapping(TableName = "IVRHDTM", ColumnName="ODTP_STATUS")]
        public String ODTP_STATUS {
            get { return _ODTP_STATUS; }
            set	{ _ODTP_STATUS = value; }
        }
        [AttributeMapping(TableName = "IVRHDTM", ColumnName="ODTP_CODE")]
        public String ODTP_CODE {
            get { return _ODTP_CODE; }
            set	{ _ODTP_CODE = value; }
        }
        [AttributeMapping(TableName = "IVRHDTM", ColumnName="COMP_CODE")]
        public String COMP_CODE {
            get { return _COMP_CODE; }
            set	{ _COMP_CODE = value; }
        }
        [AttributeMapping(TableName = "IVRHDTM", ColumnName="SVIA_CODE")]
        public String SVIA_CODE {
            get { return _SVIA_CODE; }
            set	{ _SVIA_CODE = value; }
        }
        [AttributeMapping(TableName = "IVRHDTM", ColumnName="BPN_CODE")]
        public String BPN_CODE {
            get { return _BPN_CODE; }
            set	{ _BPN_CODE = value; }
        }
        /// <summary>
        /// The one mapped property whose table is "VARIABLE" rather than IVRHDTM, and it is not
        /// among the any-column lookup columns.
        /// </summary>
        [AttributeMapping(TableName = "VARIABLE", ColumnName="BPN_NAME01")]
        public String BPN_NAME01 {
            get { return _BPN_NAME01; }
            set	{ _BPN_NAME01 = value; }
        }
        [AttributeMapping(TableName = "IVRHDTM", ColumnName="BILL_CODE")]
        public String BILL_CODE {
            get { return _BILL_CODE; }
            set	{ _BILL_CODE = value; }
        }
        [AttributeMapping(TableName = "IVRHDTM", ColumnName="CUS_TERM")]
        public String CUS_TERM {
            get { return _CUS_TERM; }
            set	{ _CUS_TERM = value; }
        }
        [AttributeMapping(TableName = "IVRHDTM", ColumnName="PTERM_CODE")]
        public String PTERM_CODE {
            get { return _PTERM_CODE; }
            set	{ _PTERM_CODE = value; }
        }
        [AttributeMapping(TableName = "IVRHDTM", ColumnName="CCY_CODE")]
        public String CCY_CODE {
            get { return _CCY_CODE; }
            set	{ _CCY_CODE = value; }
        }
        [AttributeMapping(TableName = "IVRHDTM", ColumnName="XCHG_RATE")]
        public Decimal XCHG_RATE {
            get { return _XCHG_RATE; }
            set	{ _XCHG_RATE = value; }
        }
        [AttributeMapping(TableName = "IVRHDTM", ColumnName="DELY_CODE")]
        public String DELY_CODE {
            get { return _DELY_CODE; }
            set	{ _DELY_CODE = value; }
        }
        [AttributeMapping(TableName = "IVRHDTM", ColumnName="PORT_FM")]
        public String PORT_FM {
            get { return _PORT_FM; }
            set	{ _PORT_FM = value; }
        }
        [AttributeMapping(TableName = "IVRHDTM", ColumnName="PORT_TO")]
        public String PORT_TO {
            get { return _PORT_TO; }
            set	{ _PORT_TO = value; }
        }
        [AttributeMapping(TableName = "IVRHDTM", ColumnName="IV_REQ_DATE")]
        public DateTime IV_REQ_DATE {
            get { return _IV_REQ_DATE; }
            set	{ _IV_REQ_DATE = value; }
        }
        [AttributeMapping(TableName = "IVRHDTM", ColumnName="IV_TRANS_DATE")]
        public DateTime IV_TRANS_DATE {
            get { return _IV_TRANS_DATE; }
            set	{ _IV_TRANS_DATE = value; }
        }
        [AttributeMapping(TableName = "IVRHDTM", ColumnName="IV_DUE_DATE")]
        public DateTime IV_DUE_DATE {
            get { return _IV_DUE_DATE; }
            set	{ _IV_DUE_DATE = value; }
        }
        [AttributeMapping(TableName = "IVRHDTM", ColumnName="IV_ETA_DATE")]
        public DateTime IV_ETA_DATE {
            get { return _IV_ETA_DATE; }
            set	{ _IV_ETA_DATE = value; }
        }
        [AttributeMapping(TableName = "IVRHDTM", ColumnName="IV_ETD_DATE")]
        public DateTime IV_ETD_DATE {
            get { return _IV_ETD_DATE; }
            set	{ _IV_ETD_DATE = value; }
        }
        [AttributeMapping(TableName = "IVRHDTM", ColumnName="IV_ODTP_RMKS")]
        public String IV_ODTP_RMKS {
            get { return _IV_ODTP_RMKS; }
            set	{ _IV_ODTP_RMKS = value; }
        }
        public String DATA_STATUS_CODE {
            get { return _DATA_STATUS_CODE; }
            set	{ _DATA_STATUS_CODE = value; }
        }
        public String DATA_ATVT_CODE {
            get { return _DATA_ATVT_CODE; }
            set	{ _DATA_ATVT_CODE = value; }
        }
        public String ATVT_CODE {
            get { return _ATVT_CODE; }
            set { _ATVT_CODE = value; }
        }
        public String P_DATA {
            get { return _P_DATA; }
            set	{ _P_DATA = value; }
        }
        public Wxf Wxf {
            get { return _Wxf; }
            set	{ _Wxf = value; }
        }
        /// <summary>
        /// Read-only key string, the text "IV_NO=" plus the current IV_NO passed through
        /// ZZGeneral.Base64Encoder. It has no setter, so it follows IV_NO; an empty IV_NO gives the
        /// encoding of "IV_NO=".
        /// </summary>
        public String PK_DATA {
            get {
                    return ZZGeneral.Base64Encoder("IV_NO=" + IV_NO);
            }
        }
        public String USECURITY_CODE1 {
            get { return _USECURITY_CODE1; }
            set { _USECURITY_CODE1 = value; }
        }
        public String USECURITY_CODE2 {
            get { return _USECURITY_CODE2; }
            set { _USECURITY_CODE2 = value; }
        }
        public String USECURITY_CODE3 {
            get { return _USECURITY_CODE3; }
            set { _USECURITY_CODE3 = value; }
        }
        public String USECURITY_CODE4 {
            get { return _USECURITY_CODE4; }
            set { _USECURITY_CODE4 = value; }
        }
        public String USECURITY_CODE5 {
            get { return _USECURITY_CODE5; }
            set { _USECURITY_CODE5 = value; }
        }
        public String USECURITY_CODE6 {
            get { return _USECURITY_CODE6; }
            set { _USECURITY_CODE6 = value; }
        }
        public Int32 USECURITY_RIGHT {
            get { return _USECURITY_RIGHT; }
            set { _USECURITY_RIGHT = value; }
        }
        public String UZADD_DATE {
            get { return _UZADD_DATE; }
            set { _UZADD_DATE = value; }
        }
        public String UZADD_USER {
            get { return _UZADD_USER; }
            set { _UZADD_USER = value; }
        }
        public String UZCHG_DATE {
            get { return _UZCHG_DATE; }
            set { _UZCHG_DATE = value; }
        }
        public String UZCHG_USER {
            get { return _UZCHG_USER; }
            set { _UZCHG_USER = value; }
        }
        }
#endregion
}
