/*
 * Prepares a spreadsheet bulk import of BOM data by mapping the columns of a sheet onto a
 * catalogue of target fields. The sheet arrives as an EXCEL_SHEET table whose first row holds
 * headers. InitializeExcelClone turns those headers into captions and creates EXCEL_BOM_COLUMNS,
 * and InitializeFieldMapping then gives it one row per sheet column, keyed by 1-based position.
 * LoadWrenchTable builds WRENCH_BOM_TABLE from fixed fields chosen by BOMCategoryID plus custom
 * properties read from the database, and each of its rows carries a LINK to a sheet column
 * position. ValidateBOMFields, ClearLinks, FillChooseColumnDataSet and FillBOMList read or reset
 * those links, and FillBOMList expects all three tables in the one DataSet it receives.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Windows.Forms ;
using WMsg;

namespace BOM
{
	public class clsBulkImport
	{
		/// <summary>
		/// Shared helper used for messages, error logging and the database query in
		/// GetCustomProperty; held by reference from the constructor.
		/// </summary>
		Shared.Tools oTools;

		/// <summary>
		/// Selects the field set: only 1 and 2 pick a list in LoadWrenchFields and a mandatory-key
		/// list in ValidateBOMFields. It must be set before LoadWrenchTable, because that method
		/// builds the table only when given a null DataSet, so a later change has no effect until
		/// the table is rebuilt.
		/// </summary>
		int iBOMCategoryID = -1;
		public int BOMCategoryID
		{
			get
			{
				return iBOMCategoryID;
			}
			set
			{
				iBOMCategoryID = value;
			}
		}

		/// <summary>
		/// Stores the shared tools object; nothing else is set up here, so BOMCategoryID keeps -1
		/// until assigned.
		/// </summary>
		public clsBulkImport(ref Shared.Tools roTools)
		{
			try
			{
				this.oTools = roTools;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Converts the raw sheet in place: row 0 supplies the captions, columns with a blank
		/// header are dropped, the header row is removed, and any BOM ERRORS / BOM WARNINGS columns
		/// are dropped. It then makes sure an empty EXCEL_BOM_COLUMNS table exists. Any exception,
		/// for example a sheet with no rows or fewer than two columns left, is reported through
		/// sErr and returns false.
		/// </summary>
		public bool InitializeExcelClone(ref System.Data.DataSet oDsExcelClone, ref string sErr)
		{
			System.Data.DataTable oDtExcelBOMColumns = null;
			DataColumn dcTemp = null;
			try
			{
				for(int i=0; i< oDsExcelClone.Tables["EXCEL_SHEET"].Columns.Count; i++)
				{
					// Remove columns without caption
					if(oDsExcelClone.Tables["EXCEL_SHEET"].Rows[0][i].ToString().Trim() != "")
					{
						oDsExcelClone.Tables["EXCEL_SHEET"].Columns[i].Caption = oDsExcelClone.Tables["EXCEL_SHEET"].Rows[0][i].ToString().Trim() ;	
					}
					else
					{
						oDsExcelClone.Tables["EXCEL_SHEET"].Columns.Remove(oDsExcelClone.Tables["EXCEL_SHEET"].Columns[i]);
						// Remove shifts the following columns one place left, so the index is
						// stepped back to examine the column that moved into position i; without
						// it every column after a removed one would be skipped.
						i--;
					}
				}

				oDsExcelClone.Tables["EXCEL_SHEET"].AcceptChanges();
				// After this the first data row is at index 0 and the header values exist only as
				// column captions.
				oDsExcelClone.Tables["EXCEL_SHEET"].Rows.RemoveAt(0) ;

				// The comparison is upper-cased, so a header of "Bom Errors" also matches.
				// Renaming the column lets the Contains/Remove by name below find it; only
				// positions 0 and 1 are checked for these two headers.
				if(oDsExcelClone.Tables["EXCEL_SHEET"].Columns[0].Caption.ToUpper() == "BOM ERRORS")
					oDsExcelClone.Tables["EXCEL_SHEET"].Columns[0].ColumnName = "BOM ERRORS" ;
				if(oDsExcelClone.Tables["EXCEL_SHEET"].Columns[1].Caption.ToUpper() == "BOM WARNINGS")
					oDsExcelClone.Tables["EXCEL_SHEET"].Columns[1].ColumnName = "BOM WARNINGS" ;
				if(oDsExcelClone.Tables["EXCEL_SHEET"].Columns.Contains("BOM ERRORS"))
					oDsExcelClone.Tables["EXCEL_SHEET"].Columns.Remove("BOM ERRORS") ;
				if(oDsExcelClone.Tables["EXCEL_SHEET"].Columns.Contains("BOM WARNINGS"))
					oDsExcelClone.Tables["EXCEL_SHEET"].Columns.Remove("BOM WARNINGS") ;
				
				oDsExcelClone.AcceptChanges();

				oDtExcelBOMColumns = oDsExcelClone.Tables["EXCEL_BOM_COLUMNS"];

				// The table is created once with SL_NO as primary key, because other methods look
				// rows up with Rows.Find on a LINK value; on a later call it is reused and only
				// emptied.
				if(oDtExcelBOMColumns == null)
				{
					oDtExcelBOMColumns = oDsExcelClone.Tables.Add();

					oDtExcelBOMColumns.TableName = "EXCEL_BOM_COLUMNS";

					oDtExcelBOMColumns.Columns.Add(new DataColumn("SL_NO",typeof(int)));
					oDtExcelBOMColumns.Columns.Add(new DataColumn("EXCEL_COLUMN_NAME",typeof(string)));
					oDtExcelBOMColumns.Columns.Add(new DataColumn("EXCEL_COLUMN_CAPTION",typeof(string)));

					oDtExcelBOMColumns.PrimaryKey = new DataColumn[] {oDtExcelBOMColumns.Columns["SL_NO"]} ;
				}
				else
				{
					oDtExcelBOMColumns.Rows.Clear();
				}
			}
			catch(Exception ex)
			{
				sErr = WMsg.MsgManager.GetMessage("M_5916") + ex.Message;
				return false;
			}
			finally
			{
				oDtExcelBOMColumns = null ;
				dcTemp = null;
			}
			return true;
		}

		
		/// <summary>
		/// Sets LINK to DBNull on every row of WRENCH_BOM_TABLE so no target field stays bound to a
		/// sheet column. A null or empty DataSet, or a DataSet without that table, is left
		/// untouched.
		/// </summary>
		public void ClearLinks(ref DataSet oDsExcelClone)
		{
			if(oDsExcelClone == null || oDsExcelClone.Tables.Count <= 0)
				return;

			//Clear all the Bindings before Every Save
			int iTableIndex = 1;
			do
			{
				DataTable oDtExcelBOMColumns = oDsExcelClone.Tables["WRENCH_BOM_TABLE"];
				if(oDtExcelBOMColumns != null)
				{
					foreach(DataRow oDr in oDtExcelBOMColumns.Rows)
					{
						oDr["LINK"] = System.DBNull.Value; 
					}
				}
				iTableIndex++;
			}
			while(iTableIndex<=2);
			// Commits the cleared links so the rows no longer show as modified.
			oDsExcelClone.AcceptChanges();
		}

		/// <summary>
		/// Builds WRENCH_BOM_TABLE, one row per target field, only when oDsExcelClone is null; an
		/// existing DataSet is returned unchanged with true. On any failure the error is logged,
		/// sErr gets the message and false is returned.
		/// </summary>
		public bool LoadWrenchTable(ref DataSet oDsExcelClone, ref string sErr)
		{
			try
			{
				if(oDsExcelClone != null)
				{
					return true;
				}

				DataSet oDsWrenchFixedFields = null;
				// Any return other than 1, or an empty first table, is turned into an exception so
				// the catch below reports it.
				if(LoadWrenchFields(ref oDsWrenchFixedFields)!= 1 || oDsWrenchFixedFields == null || oDsWrenchFixedFields.Tables.Count <= 0 || oDsWrenchFixedFields.Tables[0].Rows.Count <=0)
				{
					throw(new Exception(oTools.GetMessage("Data retrieval failed at server...", 2100020, true)));
				}

				oDsWrenchFixedFields.Tables[0].Columns.Add("BOM_TYPE",typeof(string));

				DataRow drNew = null;
				// Cloned after BOM_TYPE is added, so the new table has CAPTION, FIELD_NAME, TYPE
				// and BOM_TYPE but none of the source rows.
				DataTable oDtWrenchTable = oDsWrenchFixedFields.Tables[0].Clone();
				
				foreach(DataRow drTemp in oDsWrenchFixedFields.Tables[0].Rows)
				{
					// Every fixed field is tagged "BD", the tag ValidateBOMFields and FillBOMList
					// use in their key lookups.
					drTemp["BOM_TYPE"]="BD";//Common Properties
					oDtWrenchTable.ImportRow(drTemp);
				}
				CustomProperties.CustomPropertyTools ocustomProperty = new CustomProperties.CustomPropertyTools(ref oTools);
				oDsWrenchFixedFields = null;
				// The custom property rows are read from Tables[0] of the DataSet this call
				// creates.
				int ireturn =  GetCustomProperty(ref oDsWrenchFixedFields, ref sErr);
				foreach(DataRow drTemp in oDsWrenchFixedFields.Tables[0].Rows)
				{
					drNew = oDtWrenchTable.NewRow();
					// A "*" on the caption marks a mandatory property, matching the fixed captions
					// in LoadWrenchFields.
					if(drTemp["IS_MANDATORY"].ToString().Equals("0"))
						drNew["CAPTION"] = drTemp["CHAR_NAME"] ;
					else
						drNew["CAPTION"] = drTemp["CHAR_NAME"] + "*" ;

					// Example: FIELD_NAME "CUST1", CHAR_NAME "Colour", BOM_TYPE "BH", IS_MANDATORY
					// "1" gives CAPTION "Colour*", FIELD_NAME "CUST1#Colour" and TYPE "CH", and
					// the loop below turns the name into "CUST1#Colour\CH".
					drNew["FIELD_NAME"] = drTemp["FIELD_NAME"] + "#" + drTemp["CHAR_NAME"];
					drNew["BOM_TYPE"] = drTemp["BOM_TYPE"];
					
					if(drTemp["BOM_TYPE"].ToString().Equals("BD"))
						drNew["TYPE"] = "CD" ;
					else
						drNew["TYPE"] = "CH" ;
					
					oDtWrenchTable.Rows.Add(drNew);
				}

				oDtWrenchTable.Columns.Add("LINK",typeof(int));
				oDtWrenchTable.Columns.Add("SL_NO",typeof(int));

				#region Fill the SL.NO
				// SL_NO is the 1-based row position. FIELD_NAME gets "\" plus TYPE appended, so
				// fixed fields (TYPE defaults to "W") become names such as "PARENT_PART_NO\W", the
				// exact keys searched for elsewhere.
				foreach(DataRow oDr in oDtWrenchTable.Rows)
				{
					oDr["SL_NO"] = oDr.Table.Rows.IndexOf(oDr) + 1; //Since Index is zero based
					oDr["LINK"] = System.DBNull.Value;
					oDr["FIELD_NAME"] = oDr["FIELD_NAME"].ToString().Trim()+"\\"+oDr["TYPE"].ToString().Trim();
				}
				#endregion

				oDtWrenchTable.TableName = "WRENCH_BOM_TABLE";
				// The key is FIELD_NAME plus BOM_TYPE; if two rows share it, setting the key
				// throws and the method returns false.
				oDtWrenchTable.PrimaryKey= new DataColumn[2] {oDtWrenchTable.Columns["FIELD_NAME"],oDtWrenchTable.Columns["BOM_TYPE"]} ;

				// The returned DataSet holds only this table; the sheet tables are not part of it.
				oDsExcelClone = new DataSet();
				oDsExcelClone.Tables.Add(oDtWrenchTable);
				oDsExcelClone.AcceptChanges();
			}
			catch(Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(),exp.Message, "", "clsBulkImport", "BOM");
				}
				catch
				{
				}
				
				sErr=WMsg.MsgManager.GetMessage("M_6381")+"\n\n"+exp.Message ;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Fills roDs with caption/field-name pairs for the fixed fields of the current category,
		/// with TYPE defaulting to "W". It returns 1 and has no failure return of its own.
		/// </summary>
		private int LoadWrenchFields(ref DataSet roDs)
		{
			int i,j;
			j=1;
			System.Data.DataRow oDrWrench = null;
			string[,] sEntries = new string[24,3];
			// Category 2 list, 28 pairs. A trailing "*" in a caption marks a mandatory field.
			if(iBOMCategoryID ==2)
			{
				sEntries = new string[,]  {{"Parent Part Number*" , "PARENT_PART_NO"}, 
																	 {"BOM Usage*" , "BOM_USAGE"}, 
																	 {"Qty*" , "QTY"}, 
																	 {"BOM Weight Measured In" , "WEIGHT_UOM"}, 
																	 {"BOM Remarks" , "REMARKS"}, 
																	 {"Valid From" , "VALID_FROM"}, 
																	 {"Effective Date" , "EFFECTIVE_DATE"}, 
																	 {"BOM Status*" , "BOM_STATUS"}, 
																	 {"BOM Routing Required" , "ROUTING_REQD"}, 
																	 {"Workflow Team" , "WORK_FLOW_TEAM_ID"}, 
																	 {"Revision Series*" , "REV_SERIES_ID"}, 
																	 {"Revision Number*" , "INT_REV_NO"}, 
																	 {"ERP Status","ERP_STATUS"},
																	 {"Child Part Number*","CHILD_PART_NO"},
																	 {"Item Indicator*","ITEM_INDICATOR"},
																	 {"Item Number","ITEM_NO"},
																	 {"Sub Item Number*","SUB_ITEM_NO"},
																	 {"Item Category*","ITEM_CATEGORY"},
																	 {"Item Qty*","BASE_QTY"},
																	 {"Created By","CREATED_BY"},
																	 {"Created On","CREATED_ON"},
																	 {"Weight Measured In","NET_WEIGHT_UOM"},
																	 {"Quantity as required","QTY_AS_REQD"},
																	 {"Text Item1","TEXT_ITEM1"},
																	 {"Text Item2","TEXT_ITEM2"},
																	 {"Substitute Part No.","SUBSTITUTE_PART_NO"},
																	 {"Circuit Reference","CIRCUIT_REF"},
                                                                     {"Source","SOURCE_NAME"}};
			}
			else if(iBOMCategoryID ==1)
			{
				// Category 1 list, 29 pairs: it adds BOM Type, BOM Type Number and BOM Group, and
				// has no Item Indicator or Sub Item Number.
				sEntries = new string[,]  {{"Parent Part Number*" , "PARENT_PART_NO"}, 
																	 {"BOM Type*" , "IS_VARIANT"}, 
																	 {"BOM Type Number*" , "BOM_ALT"}, 
																	 {"BOM Usage*" , "BOM_USAGE"}, 
																	 {"BOM Group","BOM_GROUP"},
																	 {"Qty*" , "QTY"}, 
																	 {"BOM Weight Measured In" , "WEIGHT_UOM"}, 
																	 {"BOM Remarks" , "REMARKS"}, 
																	 {"Valid From" , "VALID_FROM"}, 
																	 {"Effective Date" , "EFFECTIVE_DATE"}, 
																	 {"BOM Status*" , "BOM_STATUS"}, 
																	 {"BOM Routing Required" , "ROUTING_REQD"}, 
																	 {"Workflow Team" , "WORK_FLOW_TEAM_ID"}, 
																	 {"Revision Series*" , "REV_SERIES_ID"}, 
																	 {"Revision Number*" , "INT_REV_NO"}, 
																	 {"ERP Status","ERP_STATUS"},
																	 {"Child Part Number*","CHILD_PART_NO"},
																	 {"Item Number","ITEM_NO"},
																	 {"Item Category*","ITEM_CATEGORY"},
																	 {"Item Qty*","BASE_QTY"},
																	 {"Created By","CREATED_BY"},
																	 {"Created On","CREATED_ON"},
																	 {"Weight Measured In","NET_WEIGHT_UOM"},
																	 {"Quantity as required","QTY_AS_REQD"},
																	 {"Text Item1","TEXT_ITEM1"},
																	 {"Text Item2","TEXT_ITEM2"},
																	 {"Substitute Part No.","SUBSTITUTE_PART_NO"},
																	 {"Circuit Reference","CIRCUIT_REF"},
                                                                     {"Source","SOURCE_NAME"}};
			}

			roDs = new DataSet();
			// The body runs for j = 1 and j = 2, so roDs gets two identical tables;
			// LoadWrenchTable reads Tables[0].
			do
			{
				System.Data.DataTable odt = roDs.Tables.Add();
				odt.Columns.AddRange(new System.Data.DataColumn[]{	new  System.Data.DataColumn("CAPTION", typeof(String)), 
																															new  System.Data.DataColumn("FIELD_NAME", typeof(String)), 														
																															new  System.Data.DataColumn("TYPE", typeof(String))});

				//Default Value set to Non-Custom
				odt.Columns["TYPE"].DefaultValue="W" ;

				// Length counts every cell, and each entry has two cells, so Length/2 is the
				// number of entries: 28 pairs give 56 cells and 28 rows.
				for(i=0;i<(sEntries.Length)/2;i++)
				{
					oDrWrench = odt.NewRow();

					oDrWrench["CAPTION"] = sEntries[i,0] ;
					oDrWrench["FIELD_NAME"] = sEntries[i,1];

					odt.Rows.Add(oDrWrench);
				}

				j++;
			}
			while(j<=2);

			roDs.AcceptChanges();
			return 1;
		}

		/// <summary>
		/// Runs one query through oTools.GetData into a new DataSet and returns 1 on success. On
		/// any failure it logs the error, copies the message into rsErr and returns -1.
		/// </summary>
		private int GetCustomProperty(ref System.Data.DataSet oDsCustomChar, ref string rsErr)
		{
			#region Initialize
			int iResult=-1;
			string sqlstr=string.Empty;
			string[] sSqlArray=new string[2];
			#endregion
			try
			{
				oDsCustomChar = new DataSet();
				// Union of two selects that differ only in object type and the BOM_TYPE tag, "BH"
				// or "BD". Rows without a FIELD_NAME are excluded, UNION removes duplicate rows,
				// and the result is sorted by CHAR_NAME.
				sSqlArray[0] = "*,SELECT DISTINCT CHAR_NAME ,CM.CHAR_ID,CM.FIELD_NAME,CM.TABLE_ID,CM.IS_MANDATORY,'BH' AS BOM_TYPE " +
					" FROM CUSTOM_OBJ_TYPE_CLASS_LINK CL LEFT JOIN " +
					" CUSTOM_CLASS_CHAR_MSTR CLC " + 
					" ON CL.CLASS_ID=CLC.CLASS_ID LEFT JOIN " +  
					" CUSTOM_CHAR_MSTR CM ON CLC.CHAR_ID=CM.CHAR_ID INNER JOIN " +
					" CUSTOM_OBJECT_TYPE_CHAR_LINK COT ON CM.CHAR_ID = COT.CHAR_ID AND COT.OBJECT_TYPE = CL.FIELD_OBJECT_TYPE " +
					" WHERE CL.OBJ_TYPE=8 AND CM.FIELD_NAME IS NOT NULL " +
					" UNION " +
					" SELECT DISTINCT CHAR_NAME ,CM.CHAR_ID,CM.FIELD_NAME,CM.TABLE_ID,CM.IS_MANDATORY,'BD' AS BOM_TYPE " +
					" FROM CUSTOM_OBJ_TYPE_CLASS_LINK CL LEFT JOIN " +
					" CUSTOM_CLASS_CHAR_MSTR CLC " + 
					" ON CL.CLASS_ID=CLC.CLASS_ID LEFT JOIN " +  
					" CUSTOM_CHAR_MSTR CM ON CLC.CHAR_ID=CM.CHAR_ID INNER JOIN " +
					" CUSTOM_OBJECT_TYPE_CHAR_LINK COT ON CM.CHAR_ID = COT.CHAR_ID AND COT.OBJECT_TYPE = CL.FIELD_OBJECT_TYPE " +
					" WHERE CL.OBJ_TYPE=502 AND CM.FIELD_NAME IS NOT NULL " +
					" ORDER BY CHAR_NAME"  ;
				// A result of 1 is success; anything else is raised with the text GetData put into
				// rsErr.
				iResult = oTools.GetData(oTools.Native , sSqlArray, ref oDsCustomChar, ref rsErr);
				if(iResult !=1) throw(new Exception(rsErr));				
				
				return 1;
			}
			catch(Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(),exp.Message, "", "clsBulkImport", "BOM");
				}
				catch
				{
				}

				rsErr = exp.Message;

				return -1;
			}
		}

		/// <summary>
		/// Rebuilds EXCEL_BOM_COLUMNS from the current EXCEL_SHEET columns, so InitializeExcelClone
		/// must have created that table first; otherwise the null access lands in the catch and -1
		/// is returned. It returns 1 on success and sets iLastIndex to the column count.
		/// </summary>
		public int InitializeFieldMapping(ref DataSet oDsExcelClone, int iStartIndex, ref int iLastIndex, ref string sErr)
		{
			System.Data.DataRow newRow = null;
			System.Data.DataTable oDtExcelBOMColumns = null;
			DataColumn dcTemp = null;
			try
			{
				oDtExcelBOMColumns = oDsExcelClone.Tables["EXCEL_BOM_COLUMNS"];
				oDtExcelBOMColumns.Rows.Clear();

				// A negative start index leaves the mapping empty and iLastIndex unchanged, and
				// still counts as success.
				if(iStartIndex < 0)
				{
					return 1;
				}

				//loop through all table columns
				for(int i=0;i < oDsExcelClone.Tables["EXCEL_SHEET"].Columns.Count; i++)
				{
					// Example: a sheet with three remaining columns yields rows with SL_NO 1, 2
					// and 3, and iLastIndex becomes 3. A LINK value of 2 therefore refers to the
					// column at ordinal 1.
					dcTemp = oDsExcelClone.Tables["EXCEL_SHEET"].Columns[i] ;

					newRow = oDtExcelBOMColumns.NewRow();

					//Fill collection and Constants
					newRow["SL_NO"] = dcTemp.Ordinal + 1 ;//Serial number is similar to Column address in Excel Sheet since Ordinal is zero based.
					newRow["EXCEL_COLUMN_NAME"] = dcTemp.ColumnName ;
					newRow["EXCEL_COLUMN_CAPTION"] = dcTemp.Caption;

					oDtExcelBOMColumns.Rows.Add(newRow);
				}
				
				iLastIndex = oDsExcelClone.Tables["EXCEL_SHEET"].Columns.Count ;

				oDsExcelClone.AcceptChanges();

				return 1;
			}
			catch(Exception ex)
			{
				sErr = WMsg.MsgManager.GetMessage("M_6220") + ex.Message ;
				
				return -1;
			}
			finally
			{
				newRow = null;
				oDtExcelBOMColumns = null;
				dcTemp = null;
			}
		}

		/// <summary>
		/// Returns true only if every mandatory fixed field of the current category has a LINK
		/// greater than zero. The first failure stops the check and its message goes to sErr.
		/// </summary>
		public bool ValidateBOMFields(System.Data.DataSet oDsExcelClone, ref string sErr)
		{
			System.Data.DataRow[] arrDataRow;
			System.Data.DataTable oDt;
			int iMandatoryFields = -1;
			try
			{
				iMandatoryFields = oDsExcelClone.Tables["WRENCH_BOM_TABLE"].Rows.Count;
				arrDataRow = new System.Data.DataRow[iMandatoryFields];

				oDt = oDsExcelClone.Tables["WRENCH_BOM_TABLE"];
				// Each key must match one built by LoadWrenchTable: fixed field name plus "\W",
				// with BOM_TYPE "BD". A key that is not found yields a null entry.
				if(iBOMCategoryID ==2)
				{
					arrDataRow = new System.Data.DataRow[] {oDt.Rows.Find(new string[] {"PARENT_PART_NO" + "\\" + "W","BD"}),
																									oDt.Rows.Find(new string[] {"BOM_USAGE" + "\\" + "W" ,"BD"}),
																									oDt.Rows.Find(new string[] {"BOM_STATUS" + "\\" + "W" ,"BD"}),
																									oDt.Rows.Find(new string[] {"REV_SERIES_ID" + "\\" + "W" ,"BD"}),
																									oDt.Rows.Find(new string[] {"INT_REV_NO" + "\\" + "W" ,"BD"}),
																									oDt.Rows.Find(new string[] {"QTY" + "\\" + "W" ,"BD"}),
																									oDt.Rows.Find(new string[] {"CHILD_PART_NO" + "\\" + "W","BD"}),
																									oDt.Rows.Find(new string[] {"ITEM_INDICATOR" + "\\" + "W" ,"BD"}),
																									oDt.Rows.Find(new string[] {"SUB_ITEM_NO" + "\\" + "W" ,"BD"}),
																									oDt.Rows.Find(new string[] {"ITEM_CATEGORY" + "\\" + "W"  ,"BD"})};
				}
				else if(iBOMCategoryID ==1)
				{
					arrDataRow = new System.Data.DataRow[] {oDt.Rows.Find(new string[] {"PARENT_PART_NO" + "\\" + "W","BD"}), 
																									oDt.Rows.Find(new string[] {"IS_VARIANT" + "\\" + "W" ,"BD"}),
																									oDt.Rows.Find(new string[] {"BOM_ALT" + "\\" + "W" ,"BD"}),
																									oDt.Rows.Find(new string[] {"BOM_USAGE" + "\\" + "W" ,"BD"}),
																									oDt.Rows.Find(new string[] {"BOM_STATUS" + "\\" + "W" ,"BD"}),
																									oDt.Rows.Find(new string[] {"REV_SERIES_ID" + "\\" + "W" ,"BD"}),
																									oDt.Rows.Find(new string[] {"INT_REV_NO" + "\\" + "W" ,"BD"}),
																									oDt.Rows.Find(new string[] {"QTY" + "\\" + "W" ,"BD"}),
																									oDt.Rows.Find(new string[] {"CHILD_PART_NO" + "\\" + "W","BD"}),
																									oDt.Rows.Find(new string[] {"ITEM_CATEGORY" + "\\" + "W","BD"})};
				}
				// A null entry, a DBNull link, a link that int.Parse cannot read, or a link of 0
				// or less all end in the inner catch. That catch wraps the reason in the
				// "unassigned" message, and the outer catch turns it into false.
				foreach (DataRow dr in arrDataRow)
				{
					try
					{
						if(dr["LINK"] == System.DBNull.Value || int.Parse(dr["LINK"].ToString())<=0)
							throw(new Exception("BOM link validation failed." +
								"\n" + "Some mandatory BOM properties are not linked."));
					}
					catch(Exception ex)
					{
						throw(new Exception("Some Non Custom Wrench BOM properties are unassigned." +
							"\n" + "Property : " + ex.Message ));
					}
				}
			}
			catch(Exception ex)
			{
				sErr = WMsg.MsgManager.GetMessage("M_5418") + ex.Message ;
				return false;
			}
			return true;
		}

		/// <summary>
		/// To generate DataSet for ChooseColumn form.
		/// </summary>
		public int FillChooseColumnDataSet(System.Data.DataSet roDsExcel, ref System.Data.DataSet oDsChooseColumn, 
			ref string rsErr)
		{
			System.Data.DataTable oDt;
			System.Data.DataRow oDr = null;
			
			try
			{
				// Produces one row per linked target field, with its caption, field name, TYPE and
				// BOM_TYPE. It returns 1 on success, or -1 with the message in rsErr.
				oDsChooseColumn = new System.Data.DataSet();
				oDt = oDsChooseColumn.Tables.Add();
				oDt.Columns.Add("COLUMN_NAME",typeof(string)).Caption = "COLUMN_NAME";
				oDt.Columns.Add("FIELD_NAME",typeof(string)).Caption = "FIELD_NAME";
				oDt.Columns.Add("TYPE",typeof(string)).Caption = "TYPE";
				oDt.Columns.Add("BOM_TYPE",typeof(string)).Caption = "BOM_TYPE";

				// Only DBNull counts as unlinked here, so a LINK of 0 is still listed, although
				// ValidateBOMFields rejects it.
				DataRow[] arrDataRows = roDsExcel.Tables["WRENCH_BOM_TABLE"].Select("LINK IS NOT NULL");
				for(int i=0;i<arrDataRows.Length;i++)
				{
					oDr = oDt.NewRow();
					oDr["COLUMN_NAME"] =  arrDataRows[i]["CAPTION"].ToString() ;
					oDr["FIELD_NAME"]  = arrDataRows[i]["FIELD_NAME"].ToString();
					oDr["TYPE"]  = arrDataRows[i]["TYPE"].ToString();
					oDr["BOM_TYPE"]  = arrDataRows[i]["BOM_TYPE"].ToString();
					oDt.Rows.Add(oDr);
				}
				
				oDsChooseColumn.Merge(oDt);
				oDsChooseColumn.AcceptChanges();
				// FIELD_NAME plus BOM_TYPE is unique because the source rows carry the same
				// primary key in WRENCH_BOM_TABLE.
				oDsChooseColumn.Tables[0].PrimaryKey = new DataColumn[2] {oDsChooseColumn.Tables[0].Columns["FIELD_NAME"],oDsChooseColumn.Tables[0].Columns["BOM_TYPE"]};
				oDsChooseColumn.AcceptChanges();

				return 1;
			}
			catch(Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(),exp.Message, "", "clsBulkImport", "BOM");

				}
				catch
				{
				}

				rsErr = exp.Message;
				return -1;
			}
		}

		/// <summary>
		/// Builds the WRENCH_EXCEL_BOM preview with one row per sheet row that has a parent part
		/// number, copying each linked sheet cell into the matching target column. The work is
		/// skipped with true if oDsWrenchVsExcel already exists. Errors are handled inside, and the
		/// method returns whether the preview exists.
		/// </summary>
		public bool FillBOMList(System.Data.DataSet oDsExcel, ref System.Data.DataSet oDsWrenchVsExcel, ref string sErr)
		{
			if(oDsWrenchVsExcel != null)
			{
				return true;
			}

			oTools.Msg("Loading Data...");
			// The status text and the wait cursor are reset after the try block, so this happens
			// whether or not the build succeeds.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			//This excel binding
			oDsWrenchVsExcel = new System.Data.DataSet();
			System.Data.DataTable oDtTemp = oDsWrenchVsExcel.Tables.Add();
			DataColumn oDc = null;
			#region
			// Fixed preview columns. The trailing numbers give the column ordinal for the first
			// seven columns.
			oDc = oDtTemp.Columns.Add("IS_ERROR", typeof(string)); //0
			oDc.Caption = "Error";
			oDc = oDtTemp.Columns.Add("IS_WARNING" , typeof(string));//1
			oDc.Caption = "Warning";
			oDc = oDtTemp.Columns.Add("SL_NO", typeof(int));//2
			oDc.Caption = "Sl.No";
			oDc = oDtTemp.Columns.Add("PARENT_PART_NO", typeof(string)); //3
			oDc.Caption = "Parent Part No";
			oDc = oDtTemp.Columns.Add("PARENT_PART_ID", typeof(string));//4
			oDc.Caption = "Parent Part ID";
			oDc = oDtTemp.Columns.Add("CHILD_PART_NO", typeof(string));//5
			oDc.Caption = "Part Number";
			oDc = oDtTemp.Columns.Add("CHILD_PART_ID", typeof(string));//6
			oDc.Caption = "Part ID";
			oDc = oDtTemp.Columns.Add("BOM_ID", typeof(int));
			oDc.Caption = "BOM Id";

			oDc = oDtTemp.Columns.Add("BOM_GROUP", typeof(int));
			oDc.Caption = "BOM Group";
			oDc = oDtTemp.Columns.Add("BOM_USAGE_ID", typeof(int));
			oDc.Caption = "BOM Usage";
			oDc = oDtTemp.Columns.Add("IS_VARIANT", typeof(int));
			oDc.Caption = "BOM type";
			oDc = oDtTemp.Columns.Add("BOM_ALT", typeof(int));
			oDc.Caption = "BOM Type No";
			oDc = oDtTemp.Columns.Add("BOM_CATEGORY_ID", typeof(int));
			oDc.Caption = "BOM Category Id";


			oDc = oDtTemp.Columns.Add("WEIGHT_UOM", typeof(string));
			oDc.Caption = "BOM Weight Measured In";
			oDc = oDtTemp.Columns.Add("CREATED_BY", typeof(string));
			oDc.Caption = "Created By";
			oDc = oDtTemp.Columns.Add("CREATED_ON", typeof(string));
			oDc.Caption = "Created On";
			oDc = oDtTemp.Columns.Add("REV_SERIES_ID", typeof(int));
			oDc.Caption = "Revision Series";
			oDc = oDtTemp.Columns.Add("INT_REV_NO", typeof(int));
			oDc.Caption = "Revision No";
			oDc = oDtTemp.Columns.Add("ROUTING_REQD", typeof(string));
			oDc.Caption = "BOM Routing Required";
			oDc = oDtTemp.Columns.Add("WORK_FLOW_TEAM_ID", typeof(string));
			oDc.Caption = "Workflow Team";
			oDc = oDtTemp.Columns.Add("BOM_STATUS", typeof(int));
			oDc.Caption = "BOM Status";
			oDc = oDtTemp.Columns.Add("ERP_STATUS", typeof(string));
			oDc.Caption = "ERP Status";

			oDc = oDtTemp.Columns.Add("IS_UNDER_REV", typeof(int));
			oDc.Caption = "Is Under Rev";
			oDc = oDtTemp.Columns.Add("ITEM_NO", typeof(int));
			oDc.Caption = "Item No";
			oDc = oDtTemp.Columns.Add("GENO_KEY", typeof(int));
			oDc.Caption = "Genealogy Id";
			oDc = oDtTemp.Columns.Add("ITEM_ID", typeof(int));
			oDc.Caption = "Item Id";
			oDc = oDtTemp.Columns.Add("SUB_ITEM_NO", typeof(string));
			oDc.Caption = "Sub Item No";
			oDc = oDtTemp.Columns.Add("ITEM_INDICATOR", typeof(int));
			oDc.Caption = "Item Indicator";
			oDc = oDtTemp.Columns.Add("IS_CONFIGURABLE", typeof(int));
			oDc.Caption = "Configurable";
			oDc = oDtTemp.Columns.Add("ITEM_CAT_ID", typeof(int));
			oDc.Caption = "Item Category";
			
			oDc = oDtTemp.Columns.Add("CHILD_BOM_ID", typeof(int));
			oDc.Caption = "Child BOM Id";

			oDc = oDtTemp.Columns.Add("NET_WEIGHT_UOM", typeof(string));
			oDc.Caption = "Weight Measured In";
			oDc = oDtTemp.Columns.Add("BASE_UOM", typeof(string));
			oDc.Caption = "Base UOM";
			oDc = oDtTemp.Columns.Add("QTY_AS_REQD", typeof(int));
			oDc.Caption = "Qty As Reqd";
			oDc = oDtTemp.Columns.Add("CAN_AVOID", typeof(int));
			oDc.Caption = "Can Avoid";
			oDc = oDtTemp.Columns.Add("SOURCE_ID", typeof(string));
			oDc.Caption = "Source";
			oDc = oDtTemp.Columns.Add("CIRCUIT_REF", typeof(string));
			oDc.Caption = "Circuit Ref(Split)";
			
			
			oDc = oDtTemp.Columns.Add("ASSIGN_BOM",typeof(int));
			oDc.Caption="Assign BOM";
			System.Type objLowerLimit = typeof(string);
			#endregion

			string sParentPartNoColumnName = null;
			System.Data.DataTable oDtExcelSource = null;
			DataRow oDr=null;

			//Create custom properties column dynamically
			try
			{				
				// One string column per target field, named by its FIELD_NAME. Those names always
				// end in "\" and a TYPE, so they cannot clash with the fixed column names above.
				for(int i=0; i<oDsExcel.Tables["WRENCH_BOM_TABLE"].Rows.Count ; i++)
				{
					string sFieldName = oDsExcel.Tables["WRENCH_BOM_TABLE"].Rows[i]["FIELD_NAME"].ToString().Trim();
					objLowerLimit = typeof(string);
						
					oDc = oDtTemp.Columns.Add(oDsExcel.Tables["WRENCH_BOM_TABLE"].Rows[i]["FIELD_NAME"].ToString().Trim(), 
															objLowerLimit);
					oDc.Caption = oDsExcel.Tables["WRENCH_BOM_TABLE"].Rows[i]["CAPTION"].ToString().Trim() ;
				}
				
				// The parent part's LINK is used as an SL_NO to find its sheet column name.
				// Example: LINK 4 selects the EXCEL_BOM_COLUMNS row with SL_NO 4, the sheet column
				// at ordinal 3. If the parent field is unlinked, the lookup throws and the whole
				// preview is dropped in the catch.
				sParentPartNoColumnName = oDsExcel.Tables["EXCEL_BOM_COLUMNS"].Rows.Find(
					oDsExcel.Tables["WRENCH_BOM_TABLE"].Rows.Find(new string[] {"PARENT_PART_NO\\W","BD"})["LINK"])["EXCEL_COLUMN_NAME"].ToString().Trim();
				oDtExcelSource = oDsExcel.Tables["EXCEL_SHEET"];

				
				oDtExcelSource.AcceptChanges();
				int iSLNo=0;
				for(int i = 0 ; i < oDsExcel.Tables["EXCEL_SHEET"].Rows.Count ; i++ )
				{
					// Rows whose parent part cell is DBNull or blank are skipped, so they get no
					// preview row.
					if(oDsExcel.Tables["EXCEL_SHEET"].Rows[i][sParentPartNoColumnName] != System.DBNull.Value && !oDsExcel.Tables["EXCEL_SHEET"].Rows[i][sParentPartNoColumnName].ToString().Trim().Equals(string.Empty))
					{
					#region new
						oDr = oDtTemp.NewRow();
						try
						{
								// Numbering counts only the rows that are kept: with sheet rows 0
								// and 2 kept and row 1 blank, the SL_NO values are 1 and 2.
								oDr["SL_NO"] = ++iSLNo;
						//Link to all the Non Mansatory Field without Link exists in WRENCH_BOM_TABLE WITH NULL LINK.
						for(int j=0 ; j < oDsExcel.Tables["WRENCH_BOM_TABLE"].Rows.Count; j++)
						{							
							// This field is set to "Y" whether or not it has a link.
							if(oDsExcel.Tables["WRENCH_BOM_TABLE"].Rows[j]["FIELD_NAME"].ToString().Trim() == "IS_LATEST" + "\\" + "W")
								oDr[oDsExcel.Tables["WRENCH_BOM_TABLE"].Rows[j]["FIELD_NAME"].ToString().Trim()] = "Y";
							else
							{								
								object oLink = oDsExcel.Tables["WRENCH_BOM_TABLE"].Rows[j]["LINK"];
								if(oLink == System.DBNull.Value) //To avoid system rows having links
									continue;								
								try
								{								
									// Copies the sheet cell from the column whose SL_NO equals the
									// link. If no EXCEL_BOM_COLUMNS row has that SL_NO, the failed
									// lookup leaves this field DBNull.
									oDr[oDsExcel.Tables["WRENCH_BOM_TABLE"].Rows[j]["FIELD_NAME"].ToString().Trim()] = oDsExcel.Tables["EXCEL_SHEET"].Rows[i][oDsExcel.Tables["EXCEL_BOM_COLUMNS"].Rows.Find(oLink)["EXCEL_COLUMN_NAME"].ToString().Trim()];
								}
								catch
								{
									//if no column source exists
									oDr[oDsExcel.Tables["WRENCH_BOM_TABLE"].Rows[j]["FIELD_NAME"].ToString().Trim()] = System.DBNull.Value ;
								}
							}
										
						}
						}catch{}

						// The row is added even if filling it stopped part way, because the
						// surrounding catch discards the error.
						oDtTemp.Rows.Add(oDr);
						#endregion
					}
				}
				
				oDtTemp.TableName = "WRENCH_EXCEL_BOM";
				// SL_NO is the key, unique because it is incremented once per kept row.
				oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].PrimaryKey = new DataColumn[] {oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].Columns["SL_NO"]} ;
				oDsWrenchVsExcel.AcceptChanges();
			}
			catch(Exception ex)
			{
				// Errors are shown to the user here, and the partial preview is discarded so that
				// false is returned and a later call rebuilds it.
				oDsWrenchVsExcel = null;
				System.Windows.Forms.MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_160"), 2100038, true) + "\n\n" + ex.Message, oTools.ApplicationName,
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);

				try
				{
					oTools.ErrorLog(ex.ToString(),ex.Message," ", "", " BOM");
				}
				catch
				{
				}
			}
			finally
			{
				objLowerLimit = null;
				oDr=null;
				sParentPartNoColumnName=null;
				oDc=null;
				oDtTemp=null;
				oDtExcelSource=null;
			}
			oTools.Msg();
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			return oDsWrenchVsExcel != null;
		}
		
		/// <summary>
		/// Resolves worksheet names from an OleDb connection to a workbook. The connection is
		/// supplied by the caller; it is opened here if needed and not closed.
		/// </summary>
		private class CExcelConnectionDetails
		{
			private System.Data.OleDb.OleDbConnection oOledbConnectionToExcel;

			public CExcelConnectionDetails(ref System.Data.OleDb.OleDbConnection roOledbConnectionToExcel)
			{
				this.oOledbConnectionToExcel = roOledbConnectionToExcel;
			}

			/// <summary>
			/// Returns the bracketed name of the table at position viTableIndex in the provider's
			/// table list. Any failure, including an index past the end, yields an empty string
			/// instead of an exception.
			/// </summary>
			public string this[int viTableIndex]
			{
				get
				{
					try
					{
						if(oOledbConnectionToExcel.State != System.Data.ConnectionState.Open)
						{
							oOledbConnectionToExcel.Open();
						}
						// Restriction values for catalog, schema, table name and table type; only
						// the type is fixed, to "TABLE".
						Object[] objTableFilter = new Object[] {null, null, null, "TABLE"};
						System.Data.DataTable oDtTablesInExcel = 
							oOledbConnectionToExcel.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables,
							objTableFilter);

						// A name X is returned as "[X]", so it can stand as a table name in an
						// OleDb query even when it contains spaces or "$".
						return "[" + oDtTablesInExcel.Rows[viTableIndex]["TABLE_NAME"].ToString().Trim() + "]";
					}
					catch
					{
						return string.Empty;
					}
				}
			}
			/// <summary>
			/// The name at position 0 of the provider's table list, or an empty string when none
			/// can be read.
			/// </summary>
			public string FirstSheetName { get { return this[0]; } }
		}
	}
}
