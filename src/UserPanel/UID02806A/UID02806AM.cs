/*
 * Business logic for invoice header records in the IVRHDTM table, keyed by IV_NO. Verify checks
 * that required codes are present and that reference codes exist in lookup tables. Default fills
 * blank fields, Search and Retrieves read and browse records, and AddNew, Update and Delete write
 * through the shared Trans. Initialize has to run first, because it hands ZZLiveBlock, Trans and
 * ZZLOGON_ID to the helper objects. Most failures are collected in _Entity.Exceptions rather than
 * thrown. The query fields and _DataPermission.TABLE_NAME are overwritten by every lookup, so
 * after a call they hold whatever the last lookup set.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Dot.StreamObject.Schema;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Entity;
using Ixlelin.Framework.Business;

namespace Ixlelin.UserPanel
{
	/// <summary>
	/// Each public action takes a UID02806AE, changes it in place and returns that same object.
	/// Callers test its Exceptions list to learn whether the action succeeded.
	/// </summary>
	public class UID02806AM: BLogic
	{
		/// <summary>
		/// Tag passed to every ZZTrace.Debug call in this class, so its log lines can be picked
		/// out.
		/// </summary>
		private const String ZFILE_NAME = "UID02806AM";
		private const String IXLELIN_EDITION = "MIN";
		/// <summary>
		/// Shared by every lookup in the class. Each lookup replaces this with a new
		/// CriteriaRetrieve before using it, so no value carries over from an earlier query.
		/// </summary>
		private CriteriaRetrieve objRetrieveEntity;
		/// <summary>
		/// Holds the rows from the most recent untyped RetrieveEntitys call. Only index 0 is ever
		/// read, because the lookups use Top = 1.
		/// </summary>
		private List<EntityObject> objEntityContainer;
		/// <summary>
		/// Root condition of the query in progress. Filters and permission conditions are added to
		/// it before the query runs.
		/// </summary>
		private Condition objCondition;

		/// <summary>
		/// Source of default values for Default. The constructor tags it with the screen code, and
		/// Initialize gives it the session objects.
		/// </summary>
		private ZZDefault objDefault = new ZZDefault();
		/// <summary>
		/// Adds data-level access conditions to queries. TABLE_NAME is reassigned before each use,
		/// so the condition matches the table being queried.
		/// </summary>
		private ZZDataPermission _DataPermission = new ZZDataPermission();
		/// <summary>
		/// Checks screen-level rights (ACCESS, ADDNEW, UPDATE, DELETE) at the start of each action.
		/// </summary>
		private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
		/// <summary>
		/// Read only by Retrieves, which takes the ZZOrderByAsc browse direction from it.
		/// </summary>
		private ZZSetting _Setting = new ZZSetting();

		/// <summary>
		/// Turns the audit DateTime values into display strings for the U-prefixed fields.
		/// </summary>
		private XConvert _Convert = new XConvert();

		public UID02806AM()
		{
			// Sets the screen code before Initialize runs, so objDefault knows which screen it
			// serves from the moment it is created.
			this.objDefault.UID_CODE = "UID02806A";
		}
		
		/// <summary>
		/// Call this after the base BLogic fields are populated and before any other method.
		/// Without it the helpers hold no Trans and every query fails.
		/// </summary>
		public void Initialize()
		{
			this.objDefault.ZZLiveBlock = this.ZZLiveBlock;
			this.objDefault.Trans = this.Trans;
			this.objDefault.ZZLOGON_ID = this.ZZLOGON_ID;
			
			this._Convert.ZZLiveBlock = this.ZZLiveBlock;
			this._Convert.Trans = this.Trans;

			this._DataPermission.ZZLiveBlock = this.ZZLiveBlock;
			this._DataPermission.Trans = this.Trans;
			this._DataPermission.TABLE_NAME = "IVRHDTM";
			this._DataPermission.ZZLOGON_ID = this.ZZLOGON_ID;
			// Works out access rights for the main IVRHDTM table once at start-up. AddNew calls
			// this again, because Verify changes TABLE_NAME in the meantime.
			this._DataPermission.DataAccessRight();

			this._DocsPermission.ZZLiveBlock = this.ZZLiveBlock;
			this._DocsPermission.Trans = this.Trans;

			this._Setting.ZZLOGON_ID = this.ZZLOGON_ID;
			this._Setting.Trans = this.Trans;
		}
		
		#region Main-Process-Step	
		//
		//	Main-Process-Step  
		//	1. Verify			
		//			
		public UID02806AE Verify(UID02806AE _Entity)
		{
			// IV_NO must be non-null here, because String.Trim is called on it directly. The
			// trimmed value is the one used for the existence check further down.
			_Entity.IV_NO = _Entity.IV_NO.Trim();

			// First phase: the eight required fields each get a DataMiss exception when empty.
			// Every check runs, so the caller sees all missing fields at once. BILL_CODE,
			// DELY_CODE, PORT_FM and PORT_TO are optional and have no presence check.
			if (Util.IsNullOrEmpty(_Entity.ODTP_CODE))
			{
				_Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataMiss", ""));
			}


			if (Util.IsNullOrEmpty(_Entity.COMP_CODE))
			{
				_Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataMiss", ""));
			}


			if (Util.IsNullOrEmpty(_Entity.SVIA_CODE))
			{
				_Entity.Exceptions.Add(new LogisticException("SVIA_CODE", "DataMiss", ""));
			}


			if (Util.IsNullOrEmpty(_Entity.BPN_CODE))
			{
				_Entity.Exceptions.Add(new LogisticException("BPN_CODE", "DataMiss", ""));
			}


			if (Util.IsNullOrEmpty(_Entity.CUS_TERM))
			{
				_Entity.Exceptions.Add(new LogisticException("CUS_TERM", "DataMiss", ""));
			}


			if (Util.IsNullOrEmpty(_Entity.PTERM_CODE))
			{
				_Entity.Exceptions.Add(new LogisticException("PTERM_CODE", "DataMiss", ""));
			}


			if (Util.IsNullOrEmpty(_Entity.CCY_CODE))
			{
				_Entity.Exceptions.Add(new LogisticException("CCY_CODE", "DataMiss", ""));
			}


			// XCHG_RATE is only checked for presence. No table lookup follows for it.
			if (Util.IsNullOrEmpty(_Entity.XCHG_RATE))
			{
				_Entity.Exceptions.Add(new LogisticException("XCHG_RATE", "DataMiss", ""));
			}



			// Second phase: each non-empty code is looked up, limited to one row and filtered by
			// data permission. No row, or a row whose Verified flag is false, gives DataNotFd with
			// the entered value. A match replaces the field with the stored value. A field cannot
			// get both DataMiss and DataNotFd, because this phase skips empty values.
			if (!Util.IsNullOrEmpty(_Entity.ODTP_CODE))
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(ZUODTPTMEntity));
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("ODTP_CODE", _Entity.ODTP_CODE);
				
				// TABLE_NAME has to be set before AccessCondition, so that the permission filter
				// is built for this lookup table and not for the one used before.
				this._DataPermission.TABLE_NAME = "ZUODTPTM";
				this._DataPermission.AccessCondition(objCondition);

				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

				if(objEntityContainer.Count==0)
				{
					_Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataNotFd", _Entity.ODTP_CODE));
				}
				else
				{
					ZUODTPTMEntity objLookupEntity = (ZUODTPTMEntity)objEntityContainer[0];
 					// A row can be returned but still be unusable. Only a Verified row counts as a
 					// valid match.
 					if(objLookupEntity.Verified)
					{
					_Entity.ODTP_CODE = objLookupEntity.ODTP_CODE;
					}
					else
					{
						_Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataNotFd", _Entity.ODTP_CODE));
					}
				}
			}

			if (!Util.IsNullOrEmpty(_Entity.COMP_CODE))
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(ZNCOMPTMEntity));
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("COMP_CODE", _Entity.COMP_CODE);
				
				this._DataPermission.TABLE_NAME = "ZNCOMPTM";
				this._DataPermission.AccessCondition(objCondition);

				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

				if(objEntityContainer.Count==0)
				{
					_Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataNotFd", _Entity.COMP_CODE));
				}
				else
				{
					ZNCOMPTMEntity objLookupEntity = (ZNCOMPTMEntity)objEntityContainer[0];
 					if(objLookupEntity.Verified)
					{
					_Entity.COMP_CODE = objLookupEntity.COMP_CODE;
					}
					else
					{
						_Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataNotFd", _Entity.COMP_CODE));
					}
				}
			}

			if (!Util.IsNullOrEmpty(_Entity.SVIA_CODE))
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(SVIATBMEntity));
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("SVIA_CODE", _Entity.SVIA_CODE);
				
				this._DataPermission.TABLE_NAME = "SVIATBM";
				this._DataPermission.AccessCondition(objCondition);

				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

				if(objEntityContainer.Count==0)
				{
					_Entity.Exceptions.Add(new LogisticException("SVIA_CODE", "DataNotFd", _Entity.SVIA_CODE));
				}
				else
				{
					SVIATBMEntity objLookupEntity = (SVIATBMEntity)objEntityContainer[0];
 					if(objLookupEntity.Verified)
					{
					_Entity.SVIA_CODE = objLookupEntity.SVIA_CODE;
					}
					else
					{
						_Entity.Exceptions.Add(new LogisticException("SVIA_CODE", "DataNotFd", _Entity.SVIA_CODE));
					}
				}
			}

			if (!Util.IsNullOrEmpty(_Entity.BPN_CODE))
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("BPN_CODE", _Entity.BPN_CODE);
				
				this._DataPermission.TABLE_NAME = "BPNRTBM";
				this._DataPermission.AccessCondition(objCondition);

				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

				if(objEntityContainer.Count==0)
				{
					_Entity.Exceptions.Add(new LogisticException("BPN_CODE", "DataNotFd", _Entity.BPN_CODE));
				}
				else
				{
					BPNRTBMEntity objLookupEntity = (BPNRTBMEntity)objEntityContainer[0];
 					if(objLookupEntity.Verified)
					{
					_Entity.BPN_CODE = objLookupEntity.BPN_CODE;
					}
					else
					{
						_Entity.Exceptions.Add(new LogisticException("BPN_CODE", "DataNotFd", _Entity.BPN_CODE));
					}
				}
			}

			// BILL_CODE is checked against the same BPNRTBM table as BPN_CODE, matched on its
			// BPN_CODE column. Any error is still reported under the field name BILL_CODE.
			if (!Util.IsNullOrEmpty(_Entity.BILL_CODE))
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("BPN_CODE", _Entity.BILL_CODE);
				
				this._DataPermission.TABLE_NAME = "BPNRTBM";
				this._DataPermission.AccessCondition(objCondition);

				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

				if(objEntityContainer.Count==0)
				{
					_Entity.Exceptions.Add(new LogisticException("BILL_CODE", "DataNotFd", _Entity.BILL_CODE));
				}
				else
				{
					BPNRTBMEntity objLookupEntity = (BPNRTBMEntity)objEntityContainer[0];
 					if(objLookupEntity.Verified)
					{
					_Entity.BILL_CODE = objLookupEntity.BPN_CODE;
					}
					else
					{
						_Entity.Exceptions.Add(new LogisticException("BILL_CODE", "DataNotFd", _Entity.BILL_CODE));
					}
				}
			}

			// CUS_TERM is matched against the PMT_CODE column of PMTCDTM, and on success it takes
			// the stored PMT_CODE value.
			if (!Util.IsNullOrEmpty(_Entity.CUS_TERM))
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(PMTCDTMEntity));
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("PMT_CODE", _Entity.CUS_TERM);
				
				this._DataPermission.TABLE_NAME = "PMTCDTM";
				this._DataPermission.AccessCondition(objCondition);

				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

				if(objEntityContainer.Count==0)
				{
					_Entity.Exceptions.Add(new LogisticException("CUS_TERM", "DataNotFd", _Entity.CUS_TERM));
				}
				else
				{
					PMTCDTMEntity objLookupEntity = (PMTCDTMEntity)objEntityContainer[0];
 					if(objLookupEntity.Verified)
					{
					_Entity.CUS_TERM = objLookupEntity.PMT_CODE;
					}
					else
					{
						_Entity.Exceptions.Add(new LogisticException("CUS_TERM", "DataNotFd", _Entity.CUS_TERM));
					}
				}
			}

			if (!Util.IsNullOrEmpty(_Entity.PTERM_CODE))
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(PTERMTMEntity));
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("PTERM_CODE", _Entity.PTERM_CODE);
				
				this._DataPermission.TABLE_NAME = "PTERMTM";
				this._DataPermission.AccessCondition(objCondition);

				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

				if(objEntityContainer.Count==0)
				{
					_Entity.Exceptions.Add(new LogisticException("PTERM_CODE", "DataNotFd", _Entity.PTERM_CODE));
				}
				else
				{
					PTERMTMEntity objLookupEntity = (PTERMTMEntity)objEntityContainer[0];
 					if(objLookupEntity.Verified)
					{
					_Entity.PTERM_CODE = objLookupEntity.PTERM_CODE;
					}
					else
					{
						_Entity.Exceptions.Add(new LogisticException("PTERM_CODE", "DataNotFd", _Entity.PTERM_CODE));
					}
				}
			}

			if (!Util.IsNullOrEmpty(_Entity.CCY_CODE))
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);
				
				this._DataPermission.TABLE_NAME = "CCYRTBM";
				this._DataPermission.AccessCondition(objCondition);

				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

				if(objEntityContainer.Count==0)
				{
					_Entity.Exceptions.Add(new LogisticException("CCY_CODE", "DataNotFd", _Entity.CCY_CODE));
				}
				else
				{
					CCYRTBMEntity objLookupEntity = (CCYRTBMEntity)objEntityContainer[0];
 					if(objLookupEntity.Verified)
					{
					_Entity.CCY_CODE = objLookupEntity.CCY_CODE;
					}
					else
					{
						_Entity.Exceptions.Add(new LogisticException("CCY_CODE", "DataNotFd", _Entity.CCY_CODE));
					}
				}
			}

			if (!Util.IsNullOrEmpty(_Entity.DELY_CODE))
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(DELYTBMEntity));
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("DELY_CODE", _Entity.DELY_CODE);
				
				this._DataPermission.TABLE_NAME = "DELYTBM";
				this._DataPermission.AccessCondition(objCondition);

				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

				if(objEntityContainer.Count==0)
				{
					_Entity.Exceptions.Add(new LogisticException("DELY_CODE", "DataNotFd", _Entity.DELY_CODE));
				}
				else
				{
					DELYTBMEntity objLookupEntity = (DELYTBMEntity)objEntityContainer[0];
 					if(objLookupEntity.Verified)
					{
					_Entity.DELY_CODE = objLookupEntity.DELY_CODE;
					}
					else
					{
						_Entity.Exceptions.Add(new LogisticException("DELY_CODE", "DataNotFd", _Entity.DELY_CODE));
					}
				}
			}

			// PORT_FM and PORT_TO are both checked against PORTBLM.PORT_CODE. Each one reports
			// under its own field name.
			if (!Util.IsNullOrEmpty(_Entity.PORT_FM))
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(PORTBLMEntity));
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("PORT_CODE", _Entity.PORT_FM);
				
				this._DataPermission.TABLE_NAME = "PORTBLM";
				this._DataPermission.AccessCondition(objCondition);

				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

				if(objEntityContainer.Count==0)
				{
					_Entity.Exceptions.Add(new LogisticException("PORT_FM", "DataNotFd", _Entity.PORT_FM));
				}
				else
				{
					PORTBLMEntity objLookupEntity = (PORTBLMEntity)objEntityContainer[0];
 					if(objLookupEntity.Verified)
					{
					_Entity.PORT_FM = objLookupEntity.PORT_CODE;
					}
					else
					{
						_Entity.Exceptions.Add(new LogisticException("PORT_FM", "DataNotFd", _Entity.PORT_FM));
					}
				}
			}

			if (!Util.IsNullOrEmpty(_Entity.PORT_TO))
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(PORTBLMEntity));
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("PORT_CODE", _Entity.PORT_TO);
				
				this._DataPermission.TABLE_NAME = "PORTBLM";
				this._DataPermission.AccessCondition(objCondition);

				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

				if(objEntityContainer.Count==0)
				{
					_Entity.Exceptions.Add(new LogisticException("PORT_TO", "DataNotFd", _Entity.PORT_TO));
				}
				else
				{
					PORTBLMEntity objLookupEntity = (PORTBLMEntity)objEntityContainer[0];
 					if(objLookupEntity.Verified)
					{
					_Entity.PORT_TO = objLookupEntity.PORT_CODE;
					}
					else
					{
						_Entity.Exceptions.Add(new LogisticException("PORT_TO", "DataNotFd", _Entity.PORT_TO));
					}
				}
			}

			// For any action other than ADDNEW, including a null ATVT_CODE, the record must
			// already exist and must not be posted. Unlike every other check here, these throw, so
			// the caller gets an exception instead of the returned entity. For example, Update on
			// an IV_NO whose stored ODTP_STATUS is "A" throws Posted. This lookup is not filtered
			// by _DataPermission.
			if (_Entity.ATVT_CODE != "ADDNEW") 
			{
				//Check does the system has exist the "IV_NO".
				CriteriaRetrieve obj_CR = new CriteriaRetrieve(typeof(IVRHDTMEntity));
				objCondition = obj_CR.NewCondition();
				objCondition.Equals("IV_NO", _Entity.IV_NO);
				// A null result here means no IVRHDTM row has this IV_NO.
				EntityObject obj_EO = Trans.RetrieveEntity(obj_CR);

				if (obj_EO != null)
				{
					IVRHDTMEntity obj_Entity = (IVRHDTMEntity)obj_EO;
					
					if (obj_Entity.ODTP_STATUS == "A" )
					{	
						//Error message "IV_NO:[1] has already posted."	
						throw new LogisticException("IV_NO", "Posted", _Entity.IV_NO);
					}
				}
				else
				{
					//Error message "IV_NO:[1] is not a valid value."	
					throw new LogisticException("IV_NO", "DataNotFd", _Entity.IV_NO);
				}

			} 

			// Returns the same instance it was given, with fields normalized and exceptions added.
			return _Entity;
		}
		//
		// 批次執行函數 ===> Verify		
	
		public List<UID02806AE> Verify(List<UID02806AE> _Entitys)
		{
			// Batch form: returns a new list of the same entity objects, in input order. An
			// exception thrown by Verify for one entity ends the whole loop.
			List<UID02806AE> _EntityCollection = new List<UID02806AE>();
			foreach (UID02806AE _Entity in _Entitys)
			{
				_EntityCollection.Add(this.Verify(_Entity));
			}
			return _EntityCollection;
 		}
		#endregion

		#region Action-Default
		//
		//	Action-Default  
		//	1. Default			
		//			
		public UID02806AE Default(UID02806AE _Entity)
		{
			
			// Every editable field is passed through objDefault.getDefault together with its
			// current value, and the result is stored back. How each default is chosen is up to
			// ZZDefault.
			_Entity.IV_NO = objDefault.getDefault("IV_NO", _Entity.IV_NO);
			_Entity.ODTP_XREV = objDefault.getDefault("ODTP_XREV", _Entity.ODTP_XREV);
			_Entity.ODTP_STATUS = objDefault.getDefault("ODTP_STATUS", _Entity.ODTP_STATUS);
			_Entity.ODTP_CODE = objDefault.getDefault("ODTP_CODE", _Entity.ODTP_CODE);
			_Entity.COMP_CODE = objDefault.getDefault("COMP_CODE", _Entity.COMP_CODE);
			_Entity.SVIA_CODE = objDefault.getDefault("SVIA_CODE", _Entity.SVIA_CODE);
			_Entity.BPN_CODE = objDefault.getDefault("BPN_CODE", _Entity.BPN_CODE);
			_Entity.BPN_NAME01 = objDefault.getDefault("BPN_NAME01", _Entity.BPN_NAME01);
			_Entity.BILL_CODE = objDefault.getDefault("BILL_CODE", _Entity.BILL_CODE);
			_Entity.CUS_TERM = objDefault.getDefault("CUS_TERM", _Entity.CUS_TERM);
			_Entity.PTERM_CODE = objDefault.getDefault("PTERM_CODE", _Entity.PTERM_CODE);
			_Entity.CCY_CODE = objDefault.getDefault("CCY_CODE", _Entity.CCY_CODE);
			_Entity.XCHG_RATE = objDefault.getDefault("XCHG_RATE", _Entity.XCHG_RATE);
			_Entity.DELY_CODE = objDefault.getDefault("DELY_CODE", _Entity.DELY_CODE);
			_Entity.PORT_FM = objDefault.getDefault("PORT_FM", _Entity.PORT_FM);
			_Entity.PORT_TO = objDefault.getDefault("PORT_TO", _Entity.PORT_TO);
			_Entity.IV_REQ_DATE = objDefault.getDefault("IV_REQ_DATE", _Entity.IV_REQ_DATE);
			_Entity.IV_TRANS_DATE = objDefault.getDefault("IV_TRANS_DATE", _Entity.IV_TRANS_DATE);
			_Entity.IV_DUE_DATE = objDefault.getDefault("IV_DUE_DATE", _Entity.IV_DUE_DATE);
			_Entity.IV_ETA_DATE = objDefault.getDefault("IV_ETA_DATE", _Entity.IV_ETA_DATE);
			_Entity.IV_ETD_DATE = objDefault.getDefault("IV_ETD_DATE", _Entity.IV_ETD_DATE);
			_Entity.IV_ODTP_RMKS = objDefault.getDefault("IV_ODTP_RMKS", _Entity.IV_ODTP_RMKS);

			#region ZZTrace.Debug
			ZZTrace.Debug(ZFILE_NAME, "_Entity.CCY_CODE=" + _Entity.CCY_CODE);
			#endregion

			// Once defaults are applied, a currency that resolves to a Verified CCYRTBM row also
			// sets XCHG_RATE from that row. The rate from getDefault or from the caller is
			// replaced. A missing or unverified currency leaves both fields as they were.
			if (!Util.IsNullOrEmpty(_Entity.CCY_CODE))
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);
				
				this._DataPermission.TABLE_NAME = "CCYRTBM";
				this._DataPermission.AccessCondition(objCondition);

				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
				#region ZZTrace.Debug
				ZZTrace.Debug(ZFILE_NAME, "CCYRTBM" + objEntityContainer.Count);
				#endregion
				if(objEntityContainer.Count>0)
				{
					CCYRTBMEntity objLookupEntity = (CCYRTBMEntity)objEntityContainer[0];
 					if(objLookupEntity.Verified)
					{
						_Entity.CCY_CODE = objLookupEntity.CCY_CODE;
						_Entity.XCHG_RATE = objLookupEntity.XCHG_RATE;
					}
					else
					{
					}
				}
				else
				{
				}
			}






			return _Entity;
		}
		//
		// 批次執行函數 ===> Default		
	
		public List<UID02806AE> Default(List<UID02806AE> _Entitys)
		{
			List<UID02806AE> _EntityCollection = new List<UID02806AE>();
			foreach (UID02806AE _Entity in _Entitys)
			{
				_EntityCollection.Add(this.Default(_Entity));
			}
			return _EntityCollection;
 		}
		#endregion

		#region Action-Search
		//
		//	Action-Search  
		//	1. Search			
		//			
		public UID02806AE Search(XEventArgs objEventArgs, UID02806AE _Entity)
		{
			// Without ACCESS right the entity comes back with NotAccessRight and no Wxf set.
			if (! _DocsPermission.AccessRight("UID02806A", this.ZZLOGON_ID, "ACCESS"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02806A", "NotAccessRight", ""));
				return _Entity;
			}

			ZZSQLStatement objSqlStatement = new ZZSQLStatement();

			objSqlStatement.Trans = Trans;
			objSqlStatement.UID_CODE = "UID02806A";
			objSqlStatement.ZZLiveBlock = ZZLiveBlock;
			// The statement for QID02806A is limited to one row more than objEventArgs.Top. The
			// reader below caps the rows it actually reads at Top itself.
			objSqlStatement.Restrict =  objEventArgs.Top+1;
			objSqlStatement.Process("QID02806A");

			ZZQLite objQLite = objSqlStatement.oZZQLite;
			// Adds three filters to the query, each from a T/V pair in objEventArgs.Data, before
			// Make builds the SQL text.
			objQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
			objQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
			objQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
			objQLite.Make();

			
			#region ZZTrace.SQLLog
			QueryRows objQrSQL = new QueryRows(Trans);
			objQrSQL.CommandText = objQLite.SQLStatement;
			objQrSQL.Top = objEventArgs.Top;
			objQrSQL.Open();
			#endregion

			// Wxf columns are declared from AttributeMappings before any row is added, in the same
			// order in which each row's values are read.
			Wxf objWxf = new Wxf();
			objWxf.XDeclareStart();
			foreach (AttributeMapping objAttributeMapping in objQLite.AttributeMappings)
			{
				objWxf.XDeclare(objAttributeMapping);
			}
			objWxf.XDeclareFinal();
			string _PK_DATA = "";

			ZZCOLUMN objColumn = new ZZCOLUMN();
			objColumn.Trans = Trans;

			#region DataSet	
			// The loop's increment step runs after each row is filled. It stores that row's
			// PK_DATA, commits it with Update and moves the reader on. _PK_DATA is reset at the
			// start of the next pass.
			for (;!objQrSQL.EOF;objWxf.PK_DATA=_PK_DATA,objWxf.Update(),objQrSQL.MoveNext())  // RowSet
			{
				_PK_DATA = "";
				objWxf.AddNew();
				int _Counter = 0;
				foreach (AttributeMapping objAttributeMapping in objQLite.AttributeMappings)
				{
					// Values are read by position, so column _Counter of the query result has to
					// line up with the matching entry in AttributeMappings.
					Object objObject = objQrSQL[_Counter];
					objWxf[objAttributeMapping.Name] = objObject;

					// Loads metadata for this table column, so that PK_COLUMN_BIT says whether it
					// belongs to the primary key.
					objColumn.getDefault(objAttributeMapping.TableName, objAttributeMapping.ColumnName);
					if (objColumn.PK_COLUMN_BIT)
					{
						if (_PK_DATA!="") {_PK_DATA += "|";}
						// Each key column is added as ZZGeneral.Base64Encoder("COLUMN=value"), and
						// the parts are joined with "|". With key columns IV_NO = A1 and LINE = 2,
						// PK_DATA is enc("IV_NO=A1")|enc("LINE=2"). A null value concatenates as
						// an empty string, giving "LINE=".
						_PK_DATA += ZZGeneral.Base64Encoder(objAttributeMapping.ColumnName + "=" + objObject); 
					}
					_Counter ++;
				}
			}
			#endregion

			// Closed only after all rows are copied into Wxf. The result goes back through
			// _Entity.Wxf, not through the reader.
			objQrSQL.Close();

			_Entity.Wxf = objWxf;

			return _Entity;
		}
		#endregion
		
		#region Action-Retrieves
		//
		//	Action-Retrieves  
		//	1. Retrieves			
		//			
		public UID02806AE Retrieves(XEventArgs objEventArgs, UID02806AE _Entity)
		{
			// Retrieves loads one IVRHDTM header for record browsing. The UDEF_CODE value decides
			// the filter and the sort order.
			if (! _DocsPermission.AccessRight("UID02806A", this.ZZLOGON_ID, "ACCESS"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02806A", "NotAccessRight", ""));
				return _Entity;
			}

			List<UID02806AE> _Entities = new List<UID02806AE>();

			objRetrieveEntity = new CriteriaRetrieve(typeof(IVRHDTMEntity));
			objRetrieveEntity.Top = objEventArgs.Top;
			objCondition = objRetrieveEntity.NewCondition();

			// Sets the normal browse direction. LAST and PREV sort the other way, so that the row
			// they want comes first in the result.
			bool _OrderByAsc = _Setting.getBoolean("ZZOrderByAsc", "YES");

			switch (objEventArgs.UDEF_CODE)
			{
				case "FIRST": 
					objRetrieveEntity.OrderBy("IV_NO", _OrderByAsc);
					break;
				case "LAST":
					objRetrieveEntity.OrderBy("IV_NO", !_OrderByAsc);
					break;
				// NEXT starts from P_DATA when it is exactly "", and from IV_NO otherwise. It
				// keeps only keys strictly past that value and sorts in browse order. For example,
				// ascending from IV002 gives IV_NO > IV002 sorted ascending, so row 0 is the next
				// record.
				case "NEXT":
					if (_Entity.P_DATA=="")
					{
						if (_OrderByAsc) {objCondition.GreaterThan("IV_NO", _Entity.IV_NO);}
						else {objCondition.LessThan("IV_NO", _Entity.IV_NO);}
					}
					else 
					{
						if (_OrderByAsc) {objCondition.GreaterThan("IV_NO", _Entity.P_DATA);}
						else {objCondition.LessThan("IV_NO", _Entity.P_DATA);}
					}
					objRetrieveEntity.OrderBy("IV_NO", _OrderByAsc);
					break;
				// PREV filters for keys strictly before IV_NO and sorts the opposite way. Row 0 is
				// then the nearest earlier record, for example IV001 when browsing back from
				// IV002.
				case "PREV":
					if (_OrderByAsc) {objCondition.LessThan("IV_NO", _Entity.IV_NO);}
					else {objCondition.GreaterThan("IV_NO", _Entity.IV_NO);}
					objRetrieveEntity.OrderBy("IV_NO", !_OrderByAsc);
					break;
				case "CANCEL":
					objRetrieveEntity.OrderBy("IV_NO", _OrderByAsc);
					break;
				// LOOKUP applies the same LOOKUP_DATA value to each column named in
				// LOOKUP_COLUMN_NAME.
				case "LOOKUP":
					#region ZZTrace.Debug
					ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
					ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);
					#endregion
					string ls_column_name = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
					string ls_column_data = objEventArgs.Data["LOOKUP_DATA"];

					// Support Multi-Lookup : DATA_STATUS_CODE;IV_NO;
					ls_column_name = ls_column_name + ";";
					// A ";" is appended before the split, so "DATA_STATUS_CODE;IV_NO" becomes
					// three items, and the last one is an empty name that also gets an Expression
					// call.
					string[] ls_column_names = ls_column_name.Split(';');

					for (int i = 0 ; i < ls_column_names.Length ; i++)
					{
						string _Column_Name = ls_column_names[i];
						// When Data holds more than one entry, each column's expression goes into
						// its own nested condition created from objCondition. Otherwise the
						// expressions go straight onto the root condition.
						if (objEventArgs.Data.Count > 1 )
						{
							Condition objCondition2 = objCondition.NewCondition();
							objCondition2.Expression(_Column_Name, ls_column_data);
						}
						else
						{
							objCondition.Expression(_Column_Name, ls_column_data);
						}
					}

					objRetrieveEntity.OrderBy("IV_NO", _OrderByAsc);
					break;
				case "ACTIVETAB":
					// ACTIVETAB and the default case both fetch the exact IV_NO when one is given.
					// An empty IV_NO leaves the query unfiltered, so row 0 is the first record in
					// browse order.
					if (_Entity.IV_NO != "")
					{	
						objCondition.Equals("IV_NO", _Entity.IV_NO);
					}
					objRetrieveEntity.OrderBy("IV_NO", _OrderByAsc);
					break;
				default: 
					if (_Entity.IV_NO != "")
					{	
						objCondition.Equals("IV_NO", _Entity.IV_NO);
					}

					objRetrieveEntity.OrderBy("IV_NO", _OrderByAsc);
					break;
			}

			// The permission filter is added after the navigation filters. It uses whatever
			// TABLE_NAME _DataPermission holds at this point.
			this._DataPermission.AccessCondition(objCondition);

			List<IVRHDTMEntity>  objBoardEntityList = Trans.RetrieveEntitys<IVRHDTMEntity>(objRetrieveEntity);
			#region ZZTrace.Debug
 			ZZTrace.Debug(ZFILE_NAME, "...123456...[" + objBoardEntityList.Count);
 			#endregion

			// An empty result is handled per code. NEXT gives DataEOF, PREV gives DataBOF, and
			// FIRST or LAST gives DataBlank. LOOKUP and ACTIVETAB return the entity unchanged.
			// CANCEL only sets DATA_STATUS_CODE to Verified, and any other code returns the entity
			// untouched.
			if (objBoardEntityList.Count==0 && objEventArgs.UDEF_CODE=="NEXT" )
			{
				_Entity.Exceptions.Add(new LogisticException("IV_NO", "DataEOF", "DataEOF"));
				return _Entity;
			}
			else if (objBoardEntityList.Count==0 && objEventArgs.UDEF_CODE=="PREV" )
			{
				_Entity.Exceptions.Add(new LogisticException("IV_NO", "DataBOF", "DataBOF"));
				return _Entity;
			}
			else if (objBoardEntityList.Count==0 && (objEventArgs.UDEF_CODE=="FIRST" || objEventArgs.UDEF_CODE=="LAST") )
			{
				_Entity.Exceptions.Add(new LogisticException("IV_NO", "DataBlank", "DataBlank"));
				return _Entity;
			}
			else if (objBoardEntityList.Count==0 && objEventArgs.UDEF_CODE=="LOOKUP" )
			{
			}
			else if (objBoardEntityList.Count==0 && objEventArgs.UDEF_CODE=="ACTIVETAB" )
			{
			}
			else if (objBoardEntityList.Count==0 )
			{
				if (objEventArgs.UDEF_CODE=="CANCEL")
				{
					_Entity.DATA_STATUS_CODE = "Verified";
				}
			}
			else
			{
				
				// Only the first row is used, even when Top lets the query return more.
				IVRHDTMEntity objEntity = objBoardEntityList[0];

				// Sets the static debug-log flag on ZZTrace. The flag stays set after this call
				// returns.
				ZZTrace.IXLELIN_DEBUG_LOG = true;
				
 				_Entity.IV_NO = objEntity.IV_NO;
 				_Entity.ODTP_XREV = objEntity.ODTP_XREV;
 				_Entity.ODTP_STATUS = objEntity.ODTP_STATUS;
 				_Entity.ODTP_CODE = objEntity.ODTP_CODE;
 				_Entity.COMP_CODE = objEntity.COMP_CODE;
 				_Entity.SVIA_CODE = objEntity.SVIA_CODE;
 				_Entity.BPN_CODE = objEntity.BPN_CODE;
 				_Entity.BILL_CODE = objEntity.BILL_CODE;
 				_Entity.CUS_TERM = objEntity.CUS_TERM;
 				_Entity.PTERM_CODE = objEntity.PTERM_CODE;
 				_Entity.CCY_CODE = objEntity.CCY_CODE;
 				_Entity.XCHG_RATE = objEntity.XCHG_RATE;
 				_Entity.DELY_CODE = objEntity.DELY_CODE;
 				_Entity.PORT_FM = objEntity.PORT_FM;
 				_Entity.PORT_TO = objEntity.PORT_TO;
 				_Entity.IV_REQ_DATE = objEntity.IV_REQ_DATE;
 				_Entity.IV_TRANS_DATE = objEntity.IV_TRANS_DATE;
 				_Entity.IV_DUE_DATE = objEntity.IV_DUE_DATE;
 				_Entity.IV_ETA_DATE = objEntity.IV_ETA_DATE;
 				_Entity.IV_ETD_DATE = objEntity.IV_ETD_DATE;
 				_Entity.IV_ODTP_RMKS = objEntity.IV_ODTP_RMKS;

				// Audit fields are copied into their display counterparts, with dates turned into
				// strings through _Convert.
				_Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
				_Entity.UZADD_USER = objEntity.ZADD_USER;
				_Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
				_Entity.UZCHG_USER = objEntity.ZCHG_USER;

				_Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
				_Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
				_Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
				_Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
				_Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
				_Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;

				#region DataWindows.Relation
				#region ZZTrace.Debug
				ZZTrace.Debug(ZFILE_NAME, "_Entity.BPN_CODE=" + _Entity.BPN_CODE);
				#endregion
				// Fills in display values from related tables: BPN_NAME01 from the business
				// partner, and XCHG_RATE from the currency. If a related row is missing or
				// unverified, the stored values are left alone and no exception is added.
				if (!Util.IsNullOrEmpty(_Entity.BPN_CODE)) 
				{
					objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));
					objRetrieveEntity.Top = 1;
					objCondition = objRetrieveEntity.NewCondition();
					objCondition.Equals("BPN_CODE", _Entity.BPN_CODE);
				
					this._DataPermission.TABLE_NAME = "BPNRTBM";
					this._DataPermission.AccessCondition(objCondition);

					objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
					#region ZZTrace.Debug
					ZZTrace.Debug(ZFILE_NAME, "BPNRTBM" + objEntityContainer.Count);
					#endregion
					if(objEntityContainer.Count>0)
					{
						BPNRTBMEntity objLookupEntity = (BPNRTBMEntity)objEntityContainer[0];
 						if(objLookupEntity.Verified)
						{
							_Entity.BPN_CODE = objLookupEntity.BPN_CODE;
							_Entity.BPN_NAME01 = objLookupEntity.BPN_NAME01;
						}
						else
						{
						}
					}
					else
					{
					}
				}
				#region ZZTrace.Debug
				ZZTrace.Debug(ZFILE_NAME, "_Entity.CCY_CODE=" + _Entity.CCY_CODE);
				#endregion
				if (!Util.IsNullOrEmpty(_Entity.CCY_CODE)) 
				{
					objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
					objRetrieveEntity.Top = 1;
					objCondition = objRetrieveEntity.NewCondition();
					objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);
				
					this._DataPermission.TABLE_NAME = "CCYRTBM";
					this._DataPermission.AccessCondition(objCondition);

					objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
					#region ZZTrace.Debug
					ZZTrace.Debug(ZFILE_NAME, "CCYRTBM" + objEntityContainer.Count);
					#endregion
					if(objEntityContainer.Count>0)
					{
						CCYRTBMEntity objLookupEntity = (CCYRTBMEntity)objEntityContainer[0];
 						if(objLookupEntity.Verified)
						{
							_Entity.CCY_CODE = objLookupEntity.CCY_CODE;
							_Entity.XCHG_RATE = objLookupEntity.XCHG_RATE;
						}
						else
						{
						}
					}
					else
					{
					}
				}
				#endregion


				// Tells the caller that a record was loaded into the entity.
				_Entity.DATA_STATUS_CODE = "Verified";
			}
			return _Entity;
		}
		#endregion

		#region Action-AddNew
		//
		//	Action-AddNew  
		//	1. AddNew			
		//			
		public UID02806AE AddNew(UID02806AE _Entity)
		{
			// AddNew runs in this order: check the ADDNEW right, Verify, generate a new number,
			// check the number is free, then fill audit and security fields, save, and refresh the
			// display lookups.
			if (! _DocsPermission.AccessRight("UID02806A", this.ZZLOGON_ID, "ADDNEW"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02806A", "NotAddnewRight", ""));
				return _Entity;
			}

			// ADDNEW is set before Verify so that Verify skips its existence check. The record has
			// no number yet at that point.
			_Entity.ATVT_CODE = "ADDNEW";
			_Entity = this.Verify(_Entity);
			// Any exception, including a DataMiss, stops the add before a document number is
			// generated.
			if (_Entity.Exceptions.Count > 0)
			{
				return _Entity;
			}

			IVRHDTMEntity objEntity = new IVRHDTMEntity();
			// ZZHDKeyLib produces the new number from COMP_CODE, ODTP_CODE and class "IV".
			// Whatever IV_NO the caller sent is replaced by ORD_NO.
			ZZHDKeyLib objKeyLib = new ZZHDKeyLib();
			
			objKeyLib.Trans = Trans;
			objKeyLib.COMP_CODE = _Entity.COMP_CODE;
			objKeyLib.ODTP_CODE = _Entity.ODTP_CODE;
			objKeyLib.ODTP_CLASS_CODE = "IV";
			objKeyLib.Process();
			
			_Entity.IV_NO = objKeyLib.ORD_NO;
			objEntity.IV_NO = _Entity.IV_NO;
			// Looks up the new key. If the entity is Verified afterwards, a row with the generated
			// number already exists, and the add stops with DataExist.
			this.Trans.RetrieveEntity(objEntity);
			
			if (objEntity.Verified)
			{
				//Error message "IV_NO:[1] is exist, can't add it "	
				_Entity.Exceptions.Add(new LogisticException("IV_NO", "DataExist", _Entity.IV_NO));
				return _Entity;
			}
			
			objEntity.ZADD_DATE = DateTime.Now;
			objEntity.ZADD_USER = this.ZZLOGON_ID;
			// TABLE_NAME is reset to IVRHDTM because Verify left it pointing at a lookup table.
			// DataAccessRight then supplies the six security codes and the right value stamped on
			// the new row.
			this._DataPermission.TABLE_NAME = "IVRHDTM";
			this._DataPermission.DataAccessRight();
			objEntity.ZSECURITY_CODE1 = this._DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
			objEntity.ZSECURITY_CODE2 = this._DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
			objEntity.ZSECURITY_CODE3 = this._DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
			objEntity.ZSECURITY_CODE4 = this._DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
			objEntity.ZSECURITY_CODE5 = this._DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
			objEntity.ZSECURITY_CODE6 = this._DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
			objEntity.ZSECURITY_RIGHT = this._DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
			
			_Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
			_Entity.UZADD_USER = objEntity.ZADD_USER;
			_Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
			_Entity.UZCHG_USER = objEntity.ZCHG_USER;

			_Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
			_Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
			_Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
			_Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
			_Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
			_Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;

			objEntity.IV_NO = _Entity.IV_NO;
			objEntity.ODTP_XREV = _Entity.ODTP_XREV;
			objEntity.ODTP_STATUS = _Entity.ODTP_STATUS;
			objEntity.ODTP_CODE = _Entity.ODTP_CODE;
			objEntity.COMP_CODE = _Entity.COMP_CODE;
			objEntity.SVIA_CODE = _Entity.SVIA_CODE;
			objEntity.BPN_CODE = _Entity.BPN_CODE;
			objEntity.BILL_CODE = _Entity.BILL_CODE;
			objEntity.CUS_TERM = _Entity.CUS_TERM;
			objEntity.PTERM_CODE = _Entity.PTERM_CODE;
			objEntity.CCY_CODE = _Entity.CCY_CODE;
			objEntity.XCHG_RATE = _Entity.XCHG_RATE;
			objEntity.DELY_CODE = _Entity.DELY_CODE;
			objEntity.PORT_FM = _Entity.PORT_FM;
			objEntity.PORT_TO = _Entity.PORT_TO;
			objEntity.IV_REQ_DATE = _Entity.IV_REQ_DATE;
			objEntity.IV_TRANS_DATE = _Entity.IV_TRANS_DATE;
			objEntity.IV_DUE_DATE = _Entity.IV_DUE_DATE;
			objEntity.IV_ETA_DATE = _Entity.IV_ETA_DATE;
			objEntity.IV_ETD_DATE = _Entity.IV_ETD_DATE;
			objEntity.IV_ODTP_RMKS = _Entity.IV_ODTP_RMKS;
			// A new record is always saved as Draft. The ODTP_STATUS copied from the caller just
			// above is overwritten.
			_Entity.ODTP_STATUS = "Draft";
			objEntity.ODTP_STATUS = _Entity.ODTP_STATUS;
			
			// The row is saved before the lookups below run. The BPN_NAME01 and XCHG_RATE changes
			// they make appear only in the returned entity, not in the saved row.
			Trans.SaveChanges(objEntity);

			#region DataWindows.Relation
			#region ZZTrace.Debug
			ZZTrace.Debug(ZFILE_NAME, "_Entity.BPN_CODE=" + _Entity.BPN_CODE);
			#endregion
			if (!Util.IsNullOrEmpty(_Entity.BPN_CODE)) 
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("BPN_CODE", _Entity.BPN_CODE);
				
				this._DataPermission.TABLE_NAME = "BPNRTBM";
				this._DataPermission.AccessCondition(objCondition);

				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
				#region ZZTrace.Debug
				ZZTrace.Debug(ZFILE_NAME, "BPNRTBM" + objEntityContainer.Count);
				#endregion
				if(objEntityContainer.Count>0)
				{
					BPNRTBMEntity objLookupEntity = (BPNRTBMEntity)objEntityContainer[0];
 					if(objLookupEntity.Verified)
					{
						_Entity.BPN_CODE = objLookupEntity.BPN_CODE;
						_Entity.BPN_NAME01 = objLookupEntity.BPN_NAME01;
					}
					else
					{
					}
				}
				else
				{
				}
			}
			#region ZZTrace.Debug
			ZZTrace.Debug(ZFILE_NAME, "_Entity.CCY_CODE=" + _Entity.CCY_CODE);
			#endregion
			if (!Util.IsNullOrEmpty(_Entity.CCY_CODE)) 
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);
				
				this._DataPermission.TABLE_NAME = "CCYRTBM";
				this._DataPermission.AccessCondition(objCondition);

				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
				#region ZZTrace.Debug
				ZZTrace.Debug(ZFILE_NAME, "CCYRTBM" + objEntityContainer.Count);
				#endregion
				if(objEntityContainer.Count>0)
				{
					CCYRTBMEntity objLookupEntity = (CCYRTBMEntity)objEntityContainer[0];
 					if(objLookupEntity.Verified)
					{
						_Entity.CCY_CODE = objLookupEntity.CCY_CODE;
						_Entity.XCHG_RATE = objLookupEntity.XCHG_RATE;
					}
					else
					{
					}
				}
				else
				{
				}
			}
			#endregion

			_Entity.DATA_STATUS_CODE = "Verified";
			return _Entity;
		}
		#endregion
		#region Action-Update
		//
		//	Action-Update  
		//	1. Update			
		//			
		public UID02806AE Update(UID02806AE _Entity)
		{
			if (! _DocsPermission.AccessRight("UID02806A", this.ZZLOGON_ID, "UPDATE"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02806A", "NotUpdateRight", ""));
				return _Entity;
			}

			_Entity.ATVT_CODE = "UPDATE";
			
			// An empty IV_NO records DataMiss, but Verify still runs afterwards, including its
			// existence lookup on that empty key, which throws DataNotFd if no row matches.
			if (_Entity.IV_NO == "")
			{
				_Entity.Exceptions.Add(new LogisticException("IV_NO", "DataMiss", ""));
			}
			
			_Entity = this.Verify(_Entity);
			if (_Entity.Exceptions.Count > 0)
			{
				return _Entity;
			}
			
			objRetrieveEntity = new CriteriaRetrieve(typeof(IVRHDTMEntity));
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("IV_NO", _Entity.IV_NO);

			this._DataPermission.TABLE_NAME = "IVRHDTM";
			// Update uses UpdateCondition rather than AccessCondition, so the row is found only if
			// the user may change it.
			this._DataPermission.UpdateCondition(objCondition);
			
			EntityObject objEntityObject = Trans.RetrieveEntity(objRetrieveEntity);
			if (objEntityObject != null)
			{
				IVRHDTMEntity objEntity = (IVRHDTMEntity)objEntityObject;
				// An unverified row is treated as missing, and the same DataNotFd is reported as
				// when no row is found.
				if (objEntity.Verified)
				{	
					// Only the change-audit fields are stamped here. ZADD_* and the security codes
					// keep their stored values, and are copied back to the entity further down.
					objEntity.ZCHG_DATE = DateTime.Now;
					objEntity.ZCHG_USER = this.ZZLOGON_ID;

					objEntity.IV_NO = _Entity.IV_NO;
					objEntity.ODTP_XREV = _Entity.ODTP_XREV;
					// Unlike AddNew, Update stores whatever ODTP_STATUS the caller sends.
					objEntity.ODTP_STATUS = _Entity.ODTP_STATUS;
					objEntity.ODTP_CODE = _Entity.ODTP_CODE;
					objEntity.COMP_CODE = _Entity.COMP_CODE;
					objEntity.SVIA_CODE = _Entity.SVIA_CODE;
					objEntity.BPN_CODE = _Entity.BPN_CODE;
					objEntity.BILL_CODE = _Entity.BILL_CODE;
					objEntity.CUS_TERM = _Entity.CUS_TERM;
					objEntity.PTERM_CODE = _Entity.PTERM_CODE;
					objEntity.CCY_CODE = _Entity.CCY_CODE;
					objEntity.XCHG_RATE = _Entity.XCHG_RATE;
					objEntity.DELY_CODE = _Entity.DELY_CODE;
					objEntity.PORT_FM = _Entity.PORT_FM;
					objEntity.PORT_TO = _Entity.PORT_TO;
					objEntity.IV_REQ_DATE = _Entity.IV_REQ_DATE;
					objEntity.IV_TRANS_DATE = _Entity.IV_TRANS_DATE;
					objEntity.IV_DUE_DATE = _Entity.IV_DUE_DATE;
					objEntity.IV_ETA_DATE = _Entity.IV_ETA_DATE;
					objEntity.IV_ETD_DATE = _Entity.IV_ETD_DATE;
					objEntity.IV_ODTP_RMKS = _Entity.IV_ODTP_RMKS;
					
					// Saved before the related lookups run, as in AddNew. Those lookups change
					// only the returned entity.
					Trans.SaveChanges(objEntity);
					#region DataWindows.Relation
					#region ZZTrace.Debug
					ZZTrace.Debug(ZFILE_NAME, "_Entity.BPN_CODE=" + _Entity.BPN_CODE);
					#endregion
					if (!Util.IsNullOrEmpty(_Entity.BPN_CODE)) 
					{
					objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));
					objRetrieveEntity.Top = 1;
					objCondition = objRetrieveEntity.NewCondition();
					objCondition.Equals("BPN_CODE", _Entity.BPN_CODE);
				
						this._DataPermission.TABLE_NAME = "BPNRTBM";
						this._DataPermission.AccessCondition(objCondition);

						objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
						#region ZZTrace.Debug
						ZZTrace.Debug(ZFILE_NAME, "BPNRTBM" + objEntityContainer.Count);
						#endregion
						if(objEntityContainer.Count>0)
						{
							BPNRTBMEntity objLookupEntity = (BPNRTBMEntity)objEntityContainer[0];
  							if(objLookupEntity.Verified)
							{
								_Entity.BPN_CODE = objLookupEntity.BPN_CODE;
								_Entity.BPN_NAME01 = objLookupEntity.BPN_NAME01;
							}
							else
							{
							}
						}
						else
						{
						}
					}
					#region ZZTrace.Debug
					ZZTrace.Debug(ZFILE_NAME, "_Entity.CCY_CODE=" + _Entity.CCY_CODE);
					#endregion
					if (!Util.IsNullOrEmpty(_Entity.CCY_CODE)) 
					{
					objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
					objRetrieveEntity.Top = 1;
					objCondition = objRetrieveEntity.NewCondition();
					objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);
				
						this._DataPermission.TABLE_NAME = "CCYRTBM";
						this._DataPermission.AccessCondition(objCondition);

						objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
						#region ZZTrace.Debug
						ZZTrace.Debug(ZFILE_NAME, "CCYRTBM" + objEntityContainer.Count);
						#endregion
						if(objEntityContainer.Count>0)
						{
							CCYRTBMEntity objLookupEntity = (CCYRTBMEntity)objEntityContainer[0];
 							if(objLookupEntity.Verified)
							{
								_Entity.CCY_CODE = objLookupEntity.CCY_CODE;
								_Entity.XCHG_RATE = objLookupEntity.XCHG_RATE;
							}
							else
							{
							}
						}
						else
						{
						}
					}
					#endregion

					_Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
					_Entity.UZADD_USER = objEntity.ZADD_USER;
					_Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
					_Entity.UZCHG_USER = objEntity.ZCHG_USER;

					_Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
					_Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
					_Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
					_Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
					_Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
					_Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;

					_Entity.DATA_STATUS_CODE = "Verified";
				}
				else
				{
					_Entity.Exceptions.Add(new LogisticException("IV_NO", "DataNotFd", ""));
				}
			}
			else
			{
				_Entity.Exceptions.Add(new LogisticException("IV_NO", "DataNotFd", ""));
			}
			return _Entity;
		}
		#endregion
		
		#region Action-Delete
		//
		//	Action-Delete  
		//	1. Delete			
		//			
		public UID02806AE Delete(UID02806AE _Entity)
		{
			if (! _DocsPermission.AccessRight("UID02806A", this.ZZLOGON_ID, "DELETE"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02806A", "NotDeleteRight", ""));
				return _Entity;
			}

			// Delete does not call Verify. Only a non-empty IV_NO and a permission-filtered,
			// Verified header row decide whether it proceeds.
			_Entity.ATVT_CODE = "DELETE";

			if (_Entity.IV_NO == "")
			{
				_Entity.Exceptions.Add(new LogisticException("IV_NO", "DataMiss", ""));
				return _Entity;
			}
			
			objRetrieveEntity = new CriteriaRetrieve(typeof(IVRHDTMEntity));
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("IV_NO", _Entity.IV_NO);

			// DeleteCondition limits the lookup to rows the user may delete. A row outside that
			// permission looks the same as a missing one.
			this._DataPermission.DeleteCondition(objCondition);
			
			EntityObject objEntityObject = Trans.RetrieveEntity(objRetrieveEntity);
			if (objEntityObject != null)
			{
				if (objEntityObject.Verified)
				{
					// The header is deleted first. Then every IVRDTLM detail line with the same
					// IV_NO is fetched and deleted one by one. The detail query has no permission
					// filter.
					Trans.DeleteEntity(objEntityObject);
					
					CriteriaRetrieve objCriteriaRetrieveEntity = new CriteriaRetrieve(typeof(IVRDTLMEntity));
					objCondition = objCriteriaRetrieveEntity.NewCondition();
					objCondition.Equals("IV_NO", _Entity.IV_NO);

					List<EntityObject> objCritEntityObjects = Trans.RetrieveEntitys(objCriteriaRetrieveEntity);
					
					for (int i = 0 ; i < objCritEntityObjects.Count ; i++)
					{
						IVRDTLMEntity objDetailEntity = (IVRDTLMEntity)objCritEntityObjects[i];
						Trans.DeleteEntity(objDetailEntity);
					}
				}
				else
				{
					_Entity.Exceptions.Add(new LogisticException("IV_NO", "DataNotFd", ""));
					return _Entity;
				}
			}
			else
			{
				_Entity.Exceptions.Add(new LogisticException("IV_NO", "DataNotFd", ""));
			}
			return _Entity;
		}
		#endregion
		
		#region Action-UserDefine
		//
		//	Action-UserDefine  
		//	1. UserDefine			
		//			
		public UID02806AE UserDefine(XEventArgs objEventArgs, UID02806AE _Entity)
		{
			// Placeholder for screen-specific actions: it returns the entity unchanged and ignores
			// objEventArgs.
			return _Entity;
		}
		#endregion
	}
}
