/*
 * Runs a representative's report work on background threads. A load pass finds the constructions
 * being set and adds up their monthly stamp totals. An output pass builds working-history data for
 * each of those constructions and writes the output file. A generate pass builds the same data,
 * records a worker report with QR code images and exports it to Excel. The load pass must run
 * first, because it fills ConstructionCodeBeingSetList, which the other two passes read. Each
 * per-construction loop switches CurrentCondition to one construction and then calls LoadInstance,
 * and results reach the view through numbered EventDelegation calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model;
using RensaRix.Model.Ver2207;
using BrisaTra;

namespace RensaRix.ViewModel.Ver2207
{
	public class ConfirmReportFormForRepresentativeViewModel : BaseViewModel
	{
		/// <summary>
		/// One model instance serves every query and insert in this class, from all three
		/// background threads.
		/// </summary>
		private readonly ConfirmReportFormForRepresentativeModel _model;

		/// <summary>
		/// Holds the load thread; a new thread replaces it on each EventLoadDataForRepresentative
		/// call.
		/// </summary>
		private Thread _startingThread;

		/// <summary>
		/// Shared by the output and generate entry points, so starting one overwrites the reference
		/// to the other's thread.
		/// </summary>
		private Thread _outputThread;

		public HashMap Map
		{
			get;
			set;
		}

		public string CutoffDay
		{
			get;
			set;
		}

		public string CutoffDateYmd
		{
			get;
			set;
		}

		/// <summary>
		/// Compared with "businessReport"; on a match the output and generate passes raise event
		/// 103 before they start.
		/// </summary>
		public string OutputOperationType
		{
			get;
			set;
		}

		public string OutputType
		{
			get;
			set;
		}

		public string ReportStartDate
		{
			get;
			set;
		}

		public string ReportEndDate
		{
			get;
			set;
		}

		public string FolderName
		{
			get;
			set;
		}

		public string FormatNumber
		{
			get;
			set;
		}

		/// <summary>
		/// Set only when an output step succeeds, by OutputFileForRepresentative from the model or
		/// by OutputReport from the export model; otherwise it keeps its earlier value.
		/// </summary>
		public string ResultPath
		{
			get;
			set;
		}

		/// <summary>
		/// Passed to CreateDataForRepresentativeOutput to control how the output file is split;
		/// only code in this assembly can change it.
		/// </summary>
		public bool IsSpecialFileSplit
		{
			get;
			internal set;
		}

		/// <summary>
		/// Filled by the load pass from the construction_code column. Both output passes walk it in
		/// this order, so an empty list means no per-construction data is built.
		/// </summary>
		public List<string> ConstructionCodeBeingSetList
		{
			get;
			set;
		}

		/// <summary>
		/// Passed unchanged to ExportForExcelFile as its generate type.
		/// </summary>
		public int GenerateType
		{
			get;
			set;
		}

		/// <summary>
		/// Starts with an empty code list, so the output passes do nothing per construction until
		/// the load pass has run.
		/// </summary>
		public ConfirmReportFormForRepresentativeViewModel()
		{
			Map = new HashMap();
			_model = new ConfirmReportFormForRepresentativeModel();
			ConstructionCodeBeingSetList = new List<string>();
		}

		/// <summary>
		/// Copies the report settings entered on the ordinary confirm form. OutputOperationType,
		/// GenerateType and the construction list are not copied and must be set separately.
		/// </summary>
		public void CopySetFieldsFromConfirmReportFormViewModel(ConfirmReportFormViewModel viewModel)
		{
			CutoffDateYmd = viewModel.CutoffDateYmd;
			CutoffDay = viewModel.CutoffDay;
			OutputType = viewModel.OutputType;
			ReportStartDate = viewModel.ReportStartDate;
			ReportEndDate = viewModel.ReportEndDate;
			FolderName = viewModel.FolderName;
			FormatNumber = viewModel.FormatNumber;
			IsSpecialFileSplit = viewModel.IsSpecialFileSplit;
		}

		/// <summary>
		/// Runs the load pass on a background thread so the caller returns at once; background
		/// threads do not keep the process alive.
		/// </summary>
		public void EventLoadDataForRepresentative()
		{
			_startingThread = new Thread(CreateAndGetReportDataForRepresentative);
			_startingThread.IsBackground = true;
			_startingThread.Start();
		}

		/// <summary>
		/// Starts the output pass on a new background thread; it reads ConstructionCodeBeingSetList
		/// when that thread runs.
		/// </summary>
		public void EventOutputFileForRepresentative()
		{
			_outputThread = new Thread(RunOutputFileForRepresentative);
			_outputThread.IsBackground = true;
			_outputThread.Start();
		}

		/// <summary>
		/// Starts the generate pass on a new background thread, stored in the same field as the
		/// output pass.
		/// </summary>
		public void EventGenerateFile()
		{
			_outputThread = new Thread(GenerateFile);
			_outputThread.IsBackground = true;
			_outputThread.Start();
		}

		/// <summary>
		/// Raises event 2, then sums the stamp totals and picks the events to raise from the
		/// result. An exception turns the result into -1. The finally block always closes the
		/// database and raises event 1.
		/// </summary>
		private void CreateAndGetReportDataForRepresentative()
		{
			EventDelegation(2);
			DateTime now = DateTime.Now;
			int num = 0;
			try
			{
				CurrentCondition.CurrentDbControl.OpenDb("");
				int sumTotalStampsWorkingHistoryMonthlyBeingSet = GetSumTotalStampsWorkingHistoryMonthlyBeingSet();
				num = sumTotalStampsWorkingHistoryMonthlyBeingSet;
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				NLogger.Error(e.Message);
				NLogger.Error(e.StackTrace);
				num = -1;
			}
			finally
			{
				CurrentCondition.CurrentDbControl.CloseDb("");
				// Pads the run: it sleeps 1000 minus the Milliseconds part of the elapsed time
				// when that is positive; for example, 300 ms elapsed gives a 700 ms sleep.
				int num2 = 1000;
				DateTime now2 = DateTime.Now;
				TimeSpan timeSpan = now2.Subtract(now);
				int num3 = num2 - timeSpan.Milliseconds;
				if (0 < num3)
				{
					Thread.Sleep(num3);
				}
				// Event 1 is always raised. A negative sum, meaning an exception, adds event 81; a
				// zero sum adds event 3; a positive sum adds nothing.
				EventDelegation(1);
				if (num < 0)
				{
					EventDelegation(81);
				}
				else if (num == 0)
				{
					EventDelegation(3);
				}
			}
		}

		/// <summary>
		/// For each construction being set, switches CurrentCondition to it, asks the model for
		/// that construction's monthly stamp total up to CutoffDateYmd and adds it up. Example:
		/// totals 4, 0 and 6 return 10.
		/// </summary>
		private int GetSumTotalStampsWorkingHistoryMonthlyBeingSet()
		{
			int num = 0;
			try
			{
				// Saves the current selection so the finally block can restore it after the loop
				// has overwritten it, even when an exception is thrown.
				CurrentCondition.SaveInstance();
				CurrentCondition.CurrentDbControl.OpenDb("");
				DataTable dtMultipleConstructionBeingSet = _model.GetDtMultipleConstructionBeingSet(CurrentCondition.CurrentDbControl);
				// Also stores the codes for the later output passes, so this must run before them.
				ConstructionCodeBeingSetList = (from x in dtMultipleConstructionBeingSet.AsEnumerable()
				select x.Field<string>("construction_code")).ToList();
				CurrentCondition.CurrentDbControl.CloseDb("");
				foreach (DataRow row in dtMultipleConstructionBeingSet.Rows)
				{
					string text = row.Field<string>("construction_code");
					HashMap hashMap = new HashMap();
					hashMap.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
					hashMap.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
					hashMap.Put("construction_code", text);
					CurrentCondition.CurrentDbControl.OpenDb("");
					// Takes the first row only; if the lookup returns no rows, Rows[0] throws, and
					// the caller turns that into -1.
					DataRow dataRow = _model.GetConstructionDataOne(CurrentCondition.CurrentDbControl, hashMap).Rows[0];
					CurrentCondition.CurrentDbControl.CloseDb("");
					string text2 = dataRow["kyosai_keiyaku_code"].ToString();
					string text3 = dataRow["branch_code"].ToString();
					string text4 = dataRow["kyosai_keiyaku_name"].ToString();
					string text5 = dataRow["company_name_alias"].ToString();
					string text6 = dataRow["construction_name"].ToString();
					string text7 = dataRow["construction_name_alias"].ToString();
					string text8 = dataRow["construction_starting_date"].ToString();
					string text9 = dataRow["construction_completion_date"].ToString();
					string text10 = dataRow["cutoff_date"].ToString();
					string text11 = dataRow["report_type"].ToString();
					string text12 = dataRow["electronic_application_status"].ToString();
					// These calls make the looked-up construction the current one, so the query
					// parameters below come from it.
					ChangeConstructionConnection(text2, text3, text);
					string selectedConstructionIcon = GetSelectedConstructionIcon(text2, text3, text, false);
					string selectedApplicationConstructionCode = GetSelectedApplicationConstructionCode(text2, text3, text, false);
					CurrentCondition.SetConstructionMainInformation(text2, text3, text, text4, text5, text6, text7, text8, text9, text10, text11, text12, selectedConstructionIcon, selectedApplicationConstructionCode);
					SetConstructionInfoToCurrentConditionCore();
					ChangeAttachFileAndSaveToXml();
					CurrentCondition.CurrentDbControl.OpenDb("");
					HashMap hashMap2 = new HashMap();
					hashMap2.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
					hashMap2.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
					hashMap2.Put("construction_code", CurrentCondition.SelectedConstructionCode);
					hashMap2.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);
					hashMap2.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);
					hashMap2.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode);
					hashMap2.Put("upper_branch_code", CurrentCondition.SelectedUpperBranchCode);
					hashMap2.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
					hashMap2.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);
					// The monthly sum is limited by this cutoff date, which is copied from the
					// confirm form.
					hashMap2.Put("CutoffDateYmd", CutoffDateYmd);
					num += _model.GetSumTotalStampsWorkingHistoryMonthly(CurrentCondition.CurrentDbControl, hashMap2);
					CurrentCondition.CurrentDbControl.CloseDb("");
				}
				return num;
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				NLogger.Error(e.Message);
				NLogger.Error(e.StackTrace);
				// Rethrows after logging, so the caller records -1 instead of a partial sum.
				throw;
			}
			finally
			{
				// Restores the saved selection and rewrites the attach-file XML for it, on success
				// or failure.
				CurrentCondition.LoadInstance();
				ChangeAttachFileAndSaveToXml();
			}
		}

		/// <summary>
		/// Builds one parameter map from the current selection and takes report_type from the
		/// database. For each code in the list, it switches to that construction, overwrites the
		/// construction keys in the map and builds its data. It then restores the selection, adds
		/// the summary records and creates the output file from a snapshot of the map taken before
		/// the loop.
		/// </summary>
		private void OutputFileForRepresentative(List<string> constructionCodeBeingSetList)
		{
			DateTime now = DateTime.Now;
			// Event 103 is raised only for the business report operation.
			if (OutputOperationType == "businessReport")
			{
				EventDelegation(103);
			}
			int num = 0;
			HashMap hashMap = new HashMap();
			hashMap.Put("ExportPath", CurrentCondition.ExportDirectoryPath);
			hashMap.Put("FormatNumber", FormatNumber);
			hashMap.Put("OutputFileType", OutputType);
			hashMap.Put("OutputOperationType", OutputOperationType);
			hashMap.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
			hashMap.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);
			hashMap.Put("own_kyosai_keiyaku_name", CurrentCondition.ReportingCompanyKyosaiKeiyakuName);
			hashMap.Put("construction_code", CurrentCondition.SelectedConstructionCode);
			hashMap.Put("construction_name", CurrentCondition.SelectedConstructionName);
			hashMap.Put("PRIME_CONTRACTOR_COMPANY_CODE", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
			hashMap.Put("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE", CurrentCondition.SelectedContractorBranchCode);
			hashMap.Put("PRIME_CONTRACTOR_COMPANY_NAME", CurrentCondition.SelectedContractorKyosaiKeiyakuName);
			hashMap.Put("construction_starting_date", CurrentCondition.SelectedConstructionStartingDate);
			hashMap.Put("construction_completion_date", CurrentCondition.SelectedConstructionCompletionDate);
			hashMap.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);
			hashMap.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);
			hashMap.Put("first_kyosai_keiyaku_name", CurrentCondition.SelectedFirstKyosaiKeiyakuName);
			hashMap.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode);
			hashMap.Put("upper_branch_code", CurrentCondition.SelectedUpperBranchCode);
			hashMap.Put("upper_kyosai_keiyaku_name", CurrentCondition.SelectedUpperKyosaiKeiyakuName);
			hashMap.Put("REPORT_START_DATE", ReportStartDate);
			hashMap.Put("REPORT_END_DATE", ReportEndDate);
			hashMap.Put("cutoff_date", CurrentCondition.SelectedConstructionCutoffDay);
			hashMap.Put("report_type", CurrentCondition.SelectedConstructionReportType);
			hashMap.Put("FOLDER_NAME", FolderName);
			hashMap.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
			hashMap.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
			hashMap.Put("construction_code", CurrentCondition.SelectedConstructionCode);
			hashMap.Put("electronic_application_status", CurrentCondition.SelectedConstructionElectronicApplicationStatus);
			hashMap.Put("application_construction_code", CurrentCondition.SelectedApplicationConstructionCode);
			try
			{
				// Saves the selection; the loop overwrites it, and both the code after the loop
				// and the finally block call LoadInstance.
				CurrentCondition.SaveInstance();
				EventDelegation(11, "OpenDB");
				CurrentCondition.CurrentDbControl.OpenDb("");
				EventDelegation(11, "Start Generation");
				WorkingHistoryModel.DeleteWorkingHistoryTemporary(CurrentCondition.CurrentDbControl);
				// report_type is read again from the database and replaces the value taken from
				// CurrentCondition.
				DataRow dataRow = _model.GetConstructionDataOne(CurrentCondition.CurrentDbControl, hashMap).Rows[0];
				string value = dataRow["report_type"].ToString();
				hashMap.Put("report_type", value);
				// Deep copy taken before the loop changes construction_code and related keys, so
				// the final output uses the selected construction's values.
				HashMap hashMap2 = Util.DeepClone(hashMap);
				CurrentCondition.CurrentDbControl.CloseDb("");
				// Each pass opens the database for the lookup, closes it, and opens it again to
				// build the data; the close for the last open is after the loop or in finally.
				foreach (string item in constructionCodeBeingSetList)
				{
					HashMap hashMap3 = new HashMap();
					hashMap3.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
					hashMap3.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
					hashMap3.Put("construction_code", item);
					CurrentCondition.CurrentDbControl.OpenDb("");
					DataRow dataRow2 = _model.GetConstructionDataOne(CurrentCondition.CurrentDbControl, hashMap3).Rows[0];
					CurrentCondition.CurrentDbControl.CloseDb("");
					string text = dataRow2["kyosai_keiyaku_code"].ToString();
					string text2 = dataRow2["branch_code"].ToString();
					string text3 = dataRow2["kyosai_keiyaku_name"].ToString();
					string text4 = dataRow2["company_name_alias"].ToString();
					string text5 = dataRow2["construction_name"].ToString();
					string text6 = dataRow2["construction_name_alias"].ToString();
					string text7 = dataRow2["construction_starting_date"].ToString();
					string text8 = dataRow2["construction_completion_date"].ToString();
					string text9 = dataRow2["cutoff_date"].ToString();
					string text10 = dataRow2["report_type"].ToString();
					string text11 = dataRow2["electronic_application_status"].ToString();
					ChangeConstructionConnection(text, text2, item);
					string selectedConstructionIcon = GetSelectedConstructionIcon(text, text2, item, false);
					string selectedApplicationConstructionCode = GetSelectedApplicationConstructionCode(text, text2, item, false);
					CurrentCondition.SetConstructionMainInformation(text, text2, item, text3, text4, text5, text6, text7, text8, text9, text10, text11, selectedConstructionIcon, selectedApplicationConstructionCode);
					SetConstructionInfoToCurrentConditionCore();
					ChangeAttachFileAndSaveToXml();
					hashMap.Put("construction_code", item);
					hashMap.Put("construction_name", dataRow2["construction_name"].ToString());
					hashMap.Put("construction_starting_date", dataRow2["construction_starting_date"].ToString());
					hashMap.Put("construction_completion_date", dataRow2["construction_completion_date"].ToString());
					hashMap.Put("electronic_application_status", dataRow2["electronic_application_status"].ToString());
					CurrentCondition.CurrentDbControl.OpenDb("");
					// A non-zero result returns at once; the finally block then restores state and
					// raises event 3006 with this code.
					num = _model.CreateDataForRepresentativeMakeDataByBeingSet(CurrentCondition.CurrentDbControl, hashMap);
					if (num != 0)
					{
						return;
					}
				}
				CurrentCondition.CurrentDbControl.CloseDb("");
				CurrentCondition.LoadInstance();
				ChangeAttachFileAndSaveToXml();
				// Goes back to the snapshot so the summary and output steps use the originally
				// selected construction.
				hashMap = hashMap2;
				CurrentCondition.CurrentDbControl.OpenDb("");
				HashMap paramMap = WorkingHistoryModel.MakeHashMapForCreateWorkingHistoryTemporary(hashMap);
				WorkingHistoryModel.UpdateWorkingHistoryDataForAddSummaryRecordsForRepresentative(CurrentCondition.CurrentDbControl, paramMap);
				num = _model.CreateDataForRepresentativeOutput(CurrentCondition.CurrentDbControl, hashMap, IsSpecialFileSplit);
				// Copied from the model after CreateDataForRepresentativeOutput runs, whatever
				// result it returned.
				ResultPath = _model.ResultPath;
				EventDelegation(11, "Transaction Done");
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				NLogger.Error(e.Message);
				NLogger.Error(e.StackTrace);
				// Any exception is reported as 3006.
				num = 3006;
			}
			finally
			{
				CurrentCondition.CurrentDbControl.CloseDb("");
				CurrentCondition.LoadInstance();
				ChangeAttachFileAndSaveToXml();
				int num2 = 1000;
				DateTime now2 = DateTime.Now;
				TimeSpan timeSpan = now2.Subtract(now);
				int num3 = num2 - timeSpan.Milliseconds;
				if (0 < num3)
				{
					Thread.Sleep(num3);
				}
				// Result 0 raises event 15 with "Export PDF"; any other value raises event 3006
				// with the code as text.
				if (num == 0)
				{
					EventDelegation(15, "Export PDF");
				}
				else
				{
					EventDelegation(3006, num.ToString());
				}
			}
		}

		/// <summary>
		/// Clears the workspace, builds working-history data for every listed construction, then,
		/// in one transaction, inserts the worker report, writes the QR images and exports the
		/// Excel report. num starts at 3006, so an early return or an exception reports event 3006.
		/// </summary>
		private void GenerateFile()
		{
			DateTime now = DateTime.Now;
			int num = 3006;
			try
			{
				EventDelegation(2);
				_model.ClearWorkSpace(CurrentCondition, true);
				// A non-zero result leaves with num still 3006; the called method has already
				// raised 3006 with its own code.
				if (CreateTwWorkingHistoryForWorkerReportByConstruction(ConstructionCodeBeingSetList) != 0)
				{
					return;
				}
				CurrentCondition.CurrentDbControl.OpenDb("");
				// The worker report insert, the QR updates and the export share this transaction;
				// an exception rolls them back together.
				CurrentCondition.CurrentDbControl.BeginTransaction();
				string reportingCompanyKyosaiKeiyakuCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
				string reportingCompanyKyosaiKeiyakuName = CurrentCondition.ReportingCompanyKyosaiKeiyakuName;
				string nowYmdhmsShort = ApplicationCommon.GetNowYmdhmsShort();
				// The report code is made from the reporting company code, its name and the
				// current timestamp, so each run gets a different code.
				string input = reportingCompanyKyosaiKeiyakuCode + reportingCompanyKyosaiKeiyakuName + nowYmdhmsShort;
				string text = CreateHashCode(input);
				DateTime now2 = DateTime.Now;
				string createDate = now2.ToString("yyyyMMdd");
				InsertWorkerReport(text, createDate);
				CreateQrImageFileAndFooter(text, createDate);
				num = OutputReport();
				// Commits whenever no exception was thrown, including when OutputReport returned a
				// non-zero code.
				CurrentCondition.CurrentDbControl.CommitTransaction();
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				NLogger.Error(e.Message);
				NLogger.Error(e.StackTrace);
				CurrentCondition.CurrentDbControl.RollbackTransaction();
			}
			finally
			{
				CurrentCondition.CurrentDbControl.CloseDb("");
				int num2 = 1000;
				DateTime now2 = DateTime.Now;
				TimeSpan timeSpan = now2.Subtract(now);
				int num3 = num2 - timeSpan.Milliseconds;
				if (0 < num3)
				{
					Thread.Sleep(num3);
				}
				// Event 16 reports success; any other result raises 3006 with no code text.
				if (num == 0)
				{
					EventDelegation(16);
				}
				else
				{
					EventDelegation(3006);
				}
			}
		}

		/// <summary>
		/// Writes the QR images for the worker report under the temporary QR folder and stores
		/// their paths. It makes one header image, one image per statement row, and page images
		/// that each hold the header line plus up to ten row lines.
		/// </summary>
		private void CreateQrImageFileAndFooter(string hashCode, string createDate)
		{
			HashMap hashMap = new HashMap();
			hashMap.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
			hashMap.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
			// The application construction code is used when present; otherwise the selected
			// construction code. InsertWorkerReport uses the same rule, so the header query finds
			// the row it inserted.
			if (string.IsNullOrEmpty(CurrentCondition.SelectedApplicationConstructionCode))
			{
				hashMap.Put("construction_code", CurrentCondition.SelectedConstructionCode);
			}
			else
			{
				hashMap.Put("construction_code", CurrentCondition.SelectedApplicationConstructionCode);
			}
			DataTable header = _model.SelectWworkerReportByConstructionHeader(CurrentCondition.CurrentDbControl, hashMap);
			DataTable dataTable = _model.SelectWworkerReportByConstructionStatementForRepresentative(CurrentCondition.CurrentDbControl);
			string text = Path.Combine(CurrentCondition.TemporaryDirectoryPath, "QR");
			// CreateDirectory does nothing if the folder already exists, so reruns write over the
			// earlier images.
			Directory.CreateDirectory(text);
			List<string> list = CreateHeaderQrSource(header, dataTable);
			string text2 = Path.Combine(text, "Head.png");
			CreateQrImageFile(CreateQrSource(list), text2);
			_model.UpdateWorkerReportByConstructionHeader(CurrentCondition.CurrentDbControl, hashCode, text2);
			List<string> list2 = new List<string>();
			list2.Add(CreateQrSource(list));
			// num is the row's position on the current page (1 to 10) and num2 is the page number.
			int num = 1;
			int num2 = 1;
			foreach (DataRow row in dataTable.Rows)
			{
				// A page is written when the eleventh row arrives. With 23 rows, page 1 holds rows
				// 1 to 10, page 2 rows 11 to 20, and page 3, written after the loop, rows 21 to
				// 23.
				if (num > 10)
				{
					string value = Path.Combine(text, "Page" + num2 + ".png");
					CreateQrImageFile(CreateQrSource(list2, true), value);
					_model.InsertWorkerReportByConstructionFooter(CurrentCondition.CurrentDbControl, hashCode, num2, value);
					list2 = new List<string>();
					list2.Add(CreateQrSource(list));
					num = 1;
					num2++;
				}
				// The statement QR carries the row's position on its page, not its overall
				// row_number; row_number only names the image file.
				List<string> list3 = CreateStatementQrSource(row, num);
				string text3 = row["row_number"].ToString();
				string text4 = Path.Combine(text, "Row" + text3 + ".png");
				CreateQrImageFile(CreateQrSource(list3), text4);
				_model.UpdateWorkerReportByConstructionStatement(CurrentCondition.CurrentDbControl, hashCode, text3, text4);
				list2.Add(CreateQrSource(list3));
				num++;
			}
			// The list always holds the header line, so a count above 1 means rows are still
			// waiting; with no rows at all, no page image is written.
			if (list2.Count() > 1)
			{
				string value2 = Path.Combine(text, "Page" + num2 + ".png");
				CreateQrImageFile(CreateQrSource(list2, true), value2);
				_model.InsertWorkerReportByConstructionFooter(CurrentCondition.CurrentDbControl, hashCode, num2, value2);
			}
		}

		/// <summary>
		/// Fields are in a fixed order, starting with the record tag "2", then hash, page position,
		/// employer code, worker code and names.
		/// </summary>
		private List<string> CreateStatementQrSource(DataRow row, int rowNumber)
		{
			List<string> list = new List<string>();
			list.Add("2");
			list.Add(row["hash_code"].ToString());
			list.Add(rowNumber.ToString());
			list.Add(row["employer_kyosai_keiyaku_code"].ToString());
			list.Add(row["kyosai_worker_code"].ToString());
			list.Add(row["last_name"].ToString());
			list.Add(row["first_name"].ToString());
			return list;
		}

		/// <summary>
		/// Reads the report header for the selected construction, prepares the temporary folder and
		/// exports the Excel file through OutputDesignatedFileFormModel in representative mode. It
		/// returns that model's result code, or 3006 if an exception is thrown.
		/// </summary>
		private int OutputReport()
		{
			int num = 0;
			try
			{
				HashMap hashMap = new HashMap();
				hashMap.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
				hashMap.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
				hashMap.Put("construction_code", CurrentCondition.SelectedConstructionCode);
				DataTable dataTable = _model.SelectWworkerReportByConstructionHeader(CurrentCondition.CurrentDbControl, hashMap);
				Dictionary<string, string> dictionary = CreateHeaderInfoForRport(dataTable);
				string environmentVariable = ApplicationCommon.GetEnvTemporaryFolderPath(true);
				if (!Directory.Exists(environmentVariable))
				{
					Directory.CreateDirectory(environmentVariable);
				}
				OutputDesignatedFileFormModel outputDesignatedFileFormModel = new OutputDesignatedFileFormModel(environmentVariable, "");
				outputDesignatedFileFormModel.IsRepresentative = true;
				// The fourth argument, 22, is passed as a fixed value next to GenerateType.
				num = outputDesignatedFileFormModel.ExportForExcelFile(CurrentCondition.CurrentDbControl, dictionary, GenerateType, 22, null);
				if (num == 0)
				{
					// ResultPath changes only on a successful export.
					ResultPath = outputDesignatedFileFormModel.ResultPath;
				}
				return num;
			}
			catch (Exception e)
			{
				NLogger.Error(e.StackTrace);
				Console.WriteLine(e);
				// Exceptions stay inside this method and become 3006, so GenerateFile still
				// commits the transaction.
				return 3006;
			}
		}

		/// <summary>
		/// Maps the first header row to the named values the Excel export fills in. create_date is
		/// the current date in year, month and day form, not the stored value, and the contract
		/// codes are formatted with hyphens. An empty table throws here, and OutputReport turns
		/// that into 3006.
		/// </summary>
		private Dictionary<string, string> CreateHeaderInfoForRport(DataTable dt)
		{
			DataRow dataRow = dt.Rows[0];
			return new Dictionary<string, string>
			{
				{
					"create_date",
					DateTime.Now.ToString("yyyy年M月d日")
				},
				{
					"kyosai_keiyaku_code",
					ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(dataRow["kyosai_keiyaku_code"].ToString())
				},
				{
					"kyosai_keiyaku_name",
					dataRow["kyosai_keiyaku_name"].ToString()
				},
				{
					"branch_business_code",
					dataRow["branch_business_code"].ToString()
				},
				{
					"contractor_kyosai_keiyaku_code",
					ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(dataRow["contractor_kyosai_keiyaku_code"].ToString())
				},
				{
					"contractor_kyosai_keiyaku_name",
					dataRow["contractor_kyosai_keiyaku_name"].ToString()
				},
				{
					"contractor_branch_business_code",
					dataRow["contractor_branch_business_code"].ToString()
				},
				{
					"construction_code",
					dataRow["construction_code"].ToString()
				},
				{
					"construction_name",
					dataRow["construction_name"].ToString()
				},
				{
					"TOTAL_WORKERS",
					dataRow["kyosai_keiyaku_total_count"].ToString()
				},
				{
					"hash_code",
					dataRow["hash_code"].ToString()
				}
			};
		}

		/// <summary>
		/// Saves the text as a QR code PNG at the given path using DotNetBarcode.
		/// </summary>
		private void CreateQrImageFile(string source, string headerQrFileName)
		{
			new DotNetBarcode(DotNetBarcode.Types.QRCode).QRSave(source, headerQrFileName, 1);
		}

		/// <summary>
		/// Joins the items with commas and ends the result with a newline; for example,
		/// ["1","ab","x"] gives "1,ab,x\n". In footer mode no commas are added, because each item
		/// is already a line ending in a newline.
		/// </summary>
		private string CreateQrSource(List<string> list, bool footer = false)
		{
			StringBuilder stringBuilder = new StringBuilder();
			bool flag = true;
			foreach (string item in list)
			{
				if (!flag && !footer)
				{
					stringBuilder.Append(",");
				}
				stringBuilder.Append(item);
				flag = false;
			}
			stringBuilder.Append("\n");
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Builds the header QR fields from the first header row, ending with the statement row
		/// count. The rows of the statement table are not read here, only their count.
		/// </summary>
		private List<string> CreateHeaderQrSource(DataTable headerDt, DataTable statementDt)
		{
			List<string> list = new List<string>();
			list.Add("1");
			list.Add(headerDt.Rows[0]["hash_code"].ToString());
			list.Add(headerDt.Rows[0]["create_date"].ToString());
			list.Add("2");
			list.Add(headerDt.Rows[0]["kyosai_keiyaku_code"].ToString());
			list.Add(headerDt.Rows[0]["branch_business_code"].ToString());
			list.Add(headerDt.Rows[0]["contractor_kyosai_keiyaku_code"].ToString());
			// The contractor branch code is included only when the reporting company and branch
			// match the selected contractor and branch; otherwise the placeholder "0000000" is
			// used.
			if (CurrentCondition.ReportingCompanyKyosaiKeiyakuCode == CurrentCondition.SelectedContractorKyosaiKeiyakuCode && CurrentCondition.ReportingCompanyBranchCode == CurrentCondition.SelectedContractorBranchCode)
			{
				list.Add(headerDt.Rows[0]["contractor_branch_business_code"].ToString());
			}
			else
			{
				list.Add("0000000");
			}
			list.Add(headerDt.Rows[0]["construction_code"].ToString());
			List<string> list2 = list;
			int count = statementDt.Rows.Count;
			list2.Add(count.ToString());
			return list;
		}

		/// <summary>
		/// Replaces any existing worker report: it deletes the old one, inserts statement rows
		/// under the new hash code, then inserts the header. It must run inside GenerateFile's
		/// transaction, before the QR step reads these rows.
		/// </summary>
		private void InsertWorkerReport(string hashCode, string createDate)
		{
			_model.DeleteWorkerReport(CurrentCondition.CurrentDbControl);
			_model.InsertWorkerReportByConstructionStatement(CurrentCondition.CurrentDbControl, hashCode);
			HashMap hashMap = new HashMap();
			hashMap.Put("hash_code", hashCode);
			hashMap.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
			hashMap.Put("kyosai_keiyaku_name", CurrentCondition.ReportingCompanyKyosaiKeiyakuName);
			// The header always stores "0000000" as the branch business code for the
			// representative report.
			hashMap.Put("branch_business_code", "0000000");
			hashMap.Put("contractor_kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
			hashMap.Put("contractor_branch_code", CurrentCondition.SelectedContractorBranchCode);
			if (string.IsNullOrEmpty(CurrentCondition.SelectedApplicationConstructionCode))
			{
				hashMap.Put("construction_code", CurrentCondition.SelectedConstructionCode);
			}
			else
			{
				hashMap.Put("construction_code", CurrentCondition.SelectedApplicationConstructionCode);
			}
			hashMap.Put("construction_name", CurrentCondition.SelectedConstructionName);
			_model.InsertWorkerReportByConstructionHeaderForRepresentative(CurrentCondition.CurrentDbControl, hashMap);
		}

		/// <summary>
		/// Returns the first six characters of Util.GetMd5 of the input, so different inputs can
		/// share the same code.
		/// </summary>
		private string CreateHashCode(string source)
		{
			return Util.GetMd5(source).Substring(0, 6);
		}

		/// <summary>
		/// Builds working-history data for each listed construction in the same way as
		/// OutputFileForRepresentative, but adds ConstructionFlg and stops without a summary or
		/// output step. It returns 0 on success or the first non-zero model code, and rethrows
		/// exceptions to GenerateFile.
		/// </summary>
		private int CreateTwWorkingHistoryForWorkerReportByConstruction(List<string> constructionCodeBeingSetList)
		{
			DateTime now = DateTime.Now;
			if (OutputOperationType == "businessReport")
			{
				EventDelegation(103);
			}
			int value = 0;
			HashMap hashMap = new HashMap();
			hashMap.Put("ExportPath", CurrentCondition.ExportDirectoryPath);
			hashMap.Put("FormatNumber", FormatNumber);
			hashMap.Put("OutputFileType", OutputType);
			hashMap.Put("OutputOperationType", OutputOperationType);
			hashMap.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
			hashMap.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);
			hashMap.Put("own_kyosai_keiyaku_name", CurrentCondition.ReportingCompanyKyosaiKeiyakuName);
			hashMap.Put("construction_code", CurrentCondition.SelectedConstructionCode);
			hashMap.Put("construction_name", CurrentCondition.SelectedConstructionName);
			hashMap.Put("PRIME_CONTRACTOR_COMPANY_CODE", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
			hashMap.Put("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE", CurrentCondition.SelectedContractorBranchCode);
			hashMap.Put("PRIME_CONTRACTOR_COMPANY_NAME", CurrentCondition.SelectedContractorKyosaiKeiyakuName);
			hashMap.Put("construction_starting_date", CurrentCondition.SelectedConstructionStartingDate);
			hashMap.Put("construction_completion_date", CurrentCondition.SelectedConstructionCompletionDate);
			hashMap.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);
			hashMap.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);
			hashMap.Put("first_kyosai_keiyaku_name", CurrentCondition.SelectedFirstKyosaiKeiyakuName);
			hashMap.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode);
			hashMap.Put("upper_branch_code", CurrentCondition.SelectedUpperBranchCode);
			hashMap.Put("upper_kyosai_keiyaku_name", CurrentCondition.SelectedUpperKyosaiKeiyakuName);
			hashMap.Put("REPORT_START_DATE", ReportStartDate);
			hashMap.Put("REPORT_END_DATE", ReportEndDate);
			hashMap.Put("cutoff_date", CurrentCondition.SelectedConstructionCutoffDay);
			hashMap.Put("report_type", CurrentCondition.SelectedConstructionReportType);
			hashMap.Put("FOLDER_NAME", FolderName);
			hashMap.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
			hashMap.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
			hashMap.Put("construction_code", CurrentCondition.SelectedConstructionCode);
			hashMap.Put("electronic_application_status", CurrentCondition.SelectedConstructionElectronicApplicationStatus);
			try
			{
				CurrentCondition.SaveInstance();
				EventDelegation(11, "OpenDB");
				CurrentCondition.CurrentDbControl.OpenDb("");
				EventDelegation(11, "Start Generation");
				WorkingHistoryModel.DeleteWorkingHistoryTemporary(CurrentCondition.CurrentDbControl);
				DataRow dataRow = _model.GetConstructionDataOne(CurrentCondition.CurrentDbControl, hashMap).Rows[0];
				string value2 = dataRow["report_type"].ToString();
				hashMap.Put("report_type", value2);
				Util.DeepClone(hashMap);
				CurrentCondition.CurrentDbControl.CloseDb("");
				foreach (string item in constructionCodeBeingSetList)
				{
					HashMap hashMap2 = new HashMap();
					hashMap2.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
					hashMap2.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
					hashMap2.Put("construction_code", item);
					CurrentCondition.CurrentDbControl.OpenDb("");
					DataRow dataRow2 = _model.GetConstructionDataOne(CurrentCondition.CurrentDbControl, hashMap2).Rows[0];
					CurrentCondition.CurrentDbControl.CloseDb("");
					string text = dataRow2["kyosai_keiyaku_code"].ToString();
					string text2 = dataRow2["branch_code"].ToString();
					string text3 = dataRow2["kyosai_keiyaku_name"].ToString();
					string text4 = dataRow2["company_name_alias"].ToString();
					string text5 = dataRow2["construction_name"].ToString();
					string text6 = dataRow2["construction_name_alias"].ToString();
					string text7 = dataRow2["construction_starting_date"].ToString();
					string text8 = dataRow2["construction_completion_date"].ToString();
					string text9 = dataRow2["cutoff_date"].ToString();
					string text10 = dataRow2["report_type"].ToString();
					string text11 = dataRow2["electronic_application_status"].ToString();
					ChangeConstructionConnection(text, text2, item);
					string selectedConstructionIcon = GetSelectedConstructionIcon(text, text2, item, false);
					string selectedApplicationConstructionCode = GetSelectedApplicationConstructionCode(text, text2, item, false);
					CurrentCondition.SetConstructionMainInformation(text, text2, item, text3, text4, text5, text6, text7, text8, text9, text10, text11, selectedConstructionIcon, selectedApplicationConstructionCode);
					SetConstructionInfoToCurrentConditionCore();
					ChangeAttachFileAndSaveToXml();
					hashMap.Put("construction_code", item);
					hashMap.Put("construction_name", dataRow2["construction_name"].ToString());
					hashMap.Put("construction_starting_date", dataRow2["construction_starting_date"].ToString());
					hashMap.Put("construction_completion_date", dataRow2["construction_completion_date"].ToString());
					hashMap.Put("electronic_application_status", dataRow2["electronic_application_status"].ToString());
					// Added only on this path, so the model can tell these calls apart from the
					// output pass.
					hashMap.Put("ConstructionFlg", "True");
					CurrentCondition.CurrentDbControl.OpenDb("");
					// A non-zero result stops the loop. The finally block then reports it through
					// event 3006, and the method returns it, so GenerateFile stops its generation.
					value = _model.CreateDataForRepresentativeMakeDataByBeingSet(CurrentCondition.CurrentDbControl, hashMap);
					if (value != 0)
					{
						return value;
					}
				}
				CurrentCondition.CurrentDbControl.CloseDb("");
				CurrentCondition.LoadInstance();
				ChangeAttachFileAndSaveToXml();
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				NLogger.Error(e.Message);
				NLogger.Error(e.StackTrace);
				// The rethrown exception reaches GenerateFile, which rolls back and reports 3006.
				throw;
			}
			finally
			{
				CurrentCondition.CurrentDbControl.CloseDb("");
				CurrentCondition.LoadInstance();
				ChangeAttachFileAndSaveToXml();
				int num = 1000;
				DateTime now2 = DateTime.Now;
				TimeSpan timeSpan = now2.Subtract(now);
				int num2 = num - timeSpan.Milliseconds;
				if (0 < num2)
				{
					Thread.Sleep(num2);
				}
				// Only a model failure raises 3006 here; a success raises nothing, so GenerateFile
				// continues.
				if (value != 0)
				{
					EventDelegation(3006, value.ToString());
				}
			}
			// Reached after a full loop, or an empty list, with value still 0.
			return value;
		}

		/// <summary>
		/// Thread entry point that reads ConstructionCodeBeingSetList when the output thread
		/// starts.
		/// </summary>
		private void RunOutputFileForRepresentative()
		{
			OutputFileForRepresentative(ConstructionCodeBeingSetList);
		}
	}
}
