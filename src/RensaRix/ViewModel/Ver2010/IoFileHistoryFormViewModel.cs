/*
 * Records and lists the history of files this program exported or imported, and serves that
 * history to a form. The form fills Map, with filter keys for a search or with password, company
 * and report-date keys for a new record, before it calls the matching method. EventFilteringData
 * starts a background thread that queries the history, reformats its timestamps, stores the table
 * in DataTable1 and reports progress through numbered events. The export and import methods build
 * one fixed parameter map per call, choosing which fields to fill by file class, and write it
 * inside a transaction. Every public database method except ImportFileHistoryWithNoDbOpen opens
 * CurrentCondition.CurrentDbControl itself and closes it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using RensaRix.Define;
using RensaRix.Model.Ver2010;
using NLog;
using SqliteController;
using Util = BrisaTra.Util;

namespace RensaRix.ViewModel.Ver2010
{
	internal class IoFileHistoryFormViewModel : BaseViewModel
	{
		/// <summary>
		/// Does the queries and file work; every database call passes it the current DB control
		/// rather than a connection of its own.
		/// </summary>
		private readonly IoFileHistoryFormModel _model;

		/// <summary>
		/// Shared input bag written by the form and read by the background search and by both
		/// history builders; the keys read here are io_class, file_class, Reporter, password, the
		/// primary/first/receiver company keys and REPORT_START_DATE/REPORT_END_DATE.
		/// </summary>
		public HashMap Map { get; }
		/// <summary>
		/// Set only by the background search after its query succeeds; when the query throws, the
		/// previous table is kept, so the form should read it after EventShowData arrives.
		/// </summary>
		public DataTable DataTable1 { get; private set; }

		/// <summary>
		/// Codes passed to EventDelegation; 1, 2 and 3 come from the loading thread and 11, 101 and
		/// 102 are not raised in this file.
		/// </summary>
		public const int EventShowData = 1;
		public const int EventShowProgressBarOnLoading = 2;
		public const int EventNoDataFound = 3;
		public const int EventShowProgressBarOnSaving = 11;
		public const int EventShowDetailData = 101;
		public const int EventAfterDeleteRecords = 102;

		/// <summary>
		/// Values returned by SaveFile, where 0 means the copy went ahead; they travel as return
		/// values rather than events, which is how they are told apart from the event codes 101 and
		/// 102 that share their numbers.
		/// </summary>
		public const int WarnNoFolder = 101;
		public const int WarnNoFile = 102;
		public const int WarnFailedSave = 103;

		/// <summary>
		/// Error is what SaveFile returns when any exception occurs, while
		/// ErrorFolderPermissionError is raised as an event by HasWritePermission.
		/// </summary>
		public const int Error = 999;
		public const int ErrorFolderPermissionError = 3009;

		/// <summary>
		/// The file_class codes written into each history row; both builders switch on these codes
		/// to decide which construction, company and date fields a record carries.
		/// </summary>
		public const string TypeConstruction = "11";
		public const string TypeWorkingHistory = "12";
		public const string TypeDokujiBulkImport = "13";
		public const string TypeExcel5 = "14";
		public const string TypeOfficeAssociationExcel = "15";
		public const string TypeDokujiBulkImportReport = "16";
		public const string TypeIkkatsuExcel = "17";
		public const string TypeExcelReport245 = "21";
		public const string TypePDFReport245 = "22";
		public const string TypeExcelReport45 = "23";
		public const string TypePDFReport45 = "24";
		public const string TypeDenshiConstructionInformation = "31";
		public const string TypeDenshiWorkingHistory = "32";
		public const string TypeDenshiErrorCSV = "33";
		public const string TypeDenshiErrorPDF = "34";
		public const string TypeDenshiErrorPdfZipFileName = "就労実績報告結果レポート";
		public const string TypeExcelDenshiEntry = "35";
		public const string TypePDFDenshiEntry = "36";
		public const string TypeMultipleConstructionProration = "38";
		public const string TypeJvConstructionProration = "40";
		public const string TypeSharingConstruction = "41";
		public const string TypeSharingWorkingHistory = "42";
		public const string TypeExcelStampReport = "51";
		public const string TypePDFStampReport = "52";
		public const string TypeExcelCertificateStampReceiptPaymentReportForEachConstruction = "53";
		public const string TypePdfCertificateStampReceiptPaymentReportForEachConstruction = "54";
		public const string TypeCcusConstruction = "61";
		public const string TypeCcusWorkingHistory = "62";
		public const string TypeConvertCcusWorkingHistoryIntoExcel5 = "63";
		public const string TypeCcusWorkingHisrotyBDash = "64";
		public const string TypeCcusBulkImportPrimary = "65";
		public const string TypeCcusBulkImportPrimaryReport = "66";
		public const string TypeCcusBulkImportFirst = "67";
		public const string TypeCcusBulkImportFirstReport = "68";
		public const string TypeExcelWorkerListByCompany = "71";
		public const string TypePdfWorkerListByCompany = "72";
		public const string TypeExcelWorkerListByConstruction = "73";
		public const string TypePdfWorkerListByConstruction = "74";
		public const string TypeExcelSummaryReport = "81";
		public const string TypePdfSummaryReport = "82";
		public const string TypeCompanNameFinderUpdateCsv = "91";

		/// <summary>
		/// io_class is written as "1" by the export builder and "2" by the import builder, and
		/// every new row starts with FILE_STATUS set to FileStatusRemovable.
		/// </summary>
		private const string IoClassExport = "1";
		private const string IoClassImport = "2";
		private const string FileStatusRemovable = "1";

		private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Each EventFilteringData call replaces this reference with a new thread; nothing here
		/// waits for or stops a thread that is still running.
		/// </summary>
		private Thread _filteringThread;

		public IoFileHistoryFormViewModel()
		{
			Map = new HashMap();
			_model = new IoFileHistoryFormModel();
		}

		/// <summary>
		/// Turns each row of the classification table into a map with class_code and class_name. On
		/// an exception it logs and returns the rows collected so far, which may be none, so the
		/// caller cannot tell a failure from an empty table.
		/// </summary>
		public List<HashMap> GetClassification()
		{
			var classifications = new List<HashMap>();

			try
			{
				var tableName = "file_class";

				CurrentCondition.CurrentDbControl.OpenDb();
				foreach (DataRow tuple in _model.SearchClassification(CurrentCondition.CurrentDbControl, tableName)
					.Rows)
				{
					var tempMap = new HashMap();
					tempMap.Put("class_code", tuple["class_code"].ToString());
					tempMap.Put("class_name", tuple["class_name"].ToString());
					classifications.Add(tempMap);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				NLogger.Error(e.Message);
				NLogger.Error(e.StackTrace);
			}
			finally
			{
				// Runs even when OpenDb itself threw, so CloseDb must tolerate a connection that
				// never opened.
				CurrentCondition.CurrentDbControl.CloseDb();
			}

			return classifications;
		}

		/// <summary>
		/// Same open, read, close and log-on-error pattern as GetClassification, returning the
		/// companies that appear in the history.
		/// </summary>
		public List<HashMap> GetCreateCompany()
		{
			var list = new List<HashMap>();
			try
			{
				CurrentCondition.CurrentDbControl.OpenDb();
				foreach (DataRow tuple in _model.GetCreateCompany(CurrentCondition.CurrentDbControl).Rows)
				{
					var tempMap = new HashMap();
					// The map keys drop the io_ prefix that the query columns carry, so callers
					// look up kyosai_keiyaku_code, branch_code and kyosai_keiyaku_name.
					tempMap.Put("kyosai_keiyaku_code", tuple["io_kyosai_keiyaku_code"].ToString());
					tempMap.Put("branch_code", tuple["io_branch_code"].ToString());
					tempMap.Put("kyosai_keiyaku_name", tuple["io_kyosai_keiyaku_name"].ToString());
					list.Add(tempMap);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				NLogger.Error(e.Message);
				NLogger.Error(e.StackTrace);
			}
			finally
			{
				CurrentCondition.CurrentDbControl.CloseDb();
			}

			return list;
		}

		/// <summary>
		/// 履歴データ取得処理をおこなうスレッドを起動する。
		/// </summary>
		public void EventFilteringData()
		{
			// The call returns at once and results arrive only through events; Map's filter keys
			// must already be set, because the thread reads them when it runs, not when it starts.
			_filteringThread = new Thread(FilterIoFileHistory);
			_filteringThread.IsBackground = true;
			_filteringThread.Start();
		}

		/// <summary>
		/// Returns 0 when the model was asked to copy, otherwise a Warn or Error code; the folder
		/// is checked first, so a missing folder and a missing file together return WarnNoFolder
		/// (101).
		/// </summary>
		public int SaveFile(string targetFolder, string filePath)
		{
			int result = 0;
			try
			{
				if (!Directory.Exists(targetFolder))
				{
					result = WarnNoFolder;
					return result;
				}

				if (!File.Exists(filePath))
				{
					result = WarnNoFile;
					return result;
				}

				// Any exception from the model turns into Error (999) without being logged, and
				// the caller learns only the code.
				_model.SaveFile(targetFolder, filePath);
			}
			catch (Exception)
			{
				result = Error;
			}
			return result;
		}

		/// <summary>
		/// If the model throws, the transaction is rolled back, the connection is closed, and the
		/// exception reaches the caller.
		/// </summary>
		public void DeleteFile(int historyNumber, string filePath)
		{
			// Differs from DeleteHistory only in which model method the lambda runs; both use the
			// same transaction wrapper.
			DeleteInTransaction(() => _model.DeleteHistoryFile(CurrentCondition.CurrentDbControl, historyNumber, filePath));
		}

		/// <summary>
		/// This has the same open/commit/close sequence as DeleteFile, with rollback and close
		/// when an exception occurs.
		/// </summary>
		public void DeleteHistory(int historyNumber, string filePath)
		{
			DeleteInTransaction(() => _model.DeleteHistory(CurrentCondition.CurrentDbControl, historyNumber, filePath));
		}

		/// <summary>
		/// Runs one delete in a transaction. The connection is closed in every case, and CloseDb
		/// rolls back a transaction that the delete did not get to commit.
		/// </summary>
		private void DeleteInTransaction(Action delete)
		{
			// OpenDb sits outside the try, so if opening fails CloseDb is skipped and the
			// exception goes straight to the caller.
			CurrentCondition.CurrentDbControl.OpenDb();
			try
			{
				// There is no catch here: an exception from the delete or the commit reaches the
				// caller after CloseDb in the finally block.
				CurrentCondition.CurrentDbControl.BeginTransaction();
				delete();
				CurrentCondition.CurrentDbControl.CommitTransaction();
			}
			finally
			{
				CurrentCondition.CurrentDbControl.CloseDb();
			}
		}

		/// <summary>
		/// Returns the model's result, or false after a rollback if anything throws; the commit
		/// runs even when the model returns false, because only exceptions trigger the rollback.
		/// </summary>
		public bool ExportFileHistory(string fileClass, string[] filePath)
		{
			bool result = false;

			try
			{
				CurrentCondition.CurrentDbControl.OpenDb();
				CurrentCondition.CurrentDbControl.BeginTransaction();

				result = CreateExportFileHistory(fileClass, filePath);

				CurrentCondition.CurrentDbControl.CommitTransaction();
			}
			catch (Exception e)
			{
				result = false;
				CurrentCondition.CurrentDbControl.RollbackTransaction();
				NLogger.Error(e.Message);
				NLogger.Error(e.StackTrace);
			}
			finally
			{
				CurrentCondition.CurrentDbControl.CloseDb();
			}

			return result;
		}

		/// <summary>
		/// Same transaction and error handling as ExportFileHistory; xml may be null, and in that
		/// case the reporter fields fall back to the reporting company.
		/// </summary>
		public bool ImportFileHistory(string fileClass, string[] filePath, SummaryXmlForExport xml = null)
		{
			bool result = false;

			try
			{
				CurrentCondition.CurrentDbControl.OpenDb();
				CurrentCondition.CurrentDbControl.BeginTransaction();

				result = CreateImportFileHistory(fileClass, filePath, xml);

				CurrentCondition.CurrentDbControl.CommitTransaction();
			}
			catch (Exception e)
			{
				result = false;
				CurrentCondition.CurrentDbControl.RollbackTransaction();
				NLogger.Error(e.Message);
				NLogger.Error(e.StackTrace);
			}
			finally
			{
				CurrentCondition.CurrentDbControl.CloseDb();
			}
			return result;
		}

		/// <summary>
		/// Opens nothing, starts no transaction and catches nothing, so the caller must already
		/// hold an open connection and handle exceptions itself.
		/// </summary>
		public bool ImportFileHistoryWithNoDbOpen(string fileClass, string[] filePath, SummaryXmlForExport xml = null)
		{
			var result = CreateImportFileHistory(fileClass, filePath, xml);
			return result;
		}

		/// <summary>
		/// Uses the base class's CanWriteFile; on failure it also raises ErrorFolderPermissionError
		/// so the form can report it, then returns false.
		/// </summary>
		public bool HasWritePermission(string folderPath)
		{
			if (CanWriteFile(folderPath)) return true;
			EventDelegation(ErrorFolderPermissionError);
			return false;
		}

		/// <summary>
		/// Runs on the background thread. It keeps the progress display up for at least one second,
		/// then always raises EventShowData, followed by EventNoDataFound when no rows were loaded.
		/// </summary>
		private void FilterIoFileHistory()
		{
			int wait1000msec = 1000;
			DateTime before = DateTime.Now;

			int rows = 0;

			// Assigned before the try so that the finally block has a control to close even if
			// something throws before the second assignment.
			var dbControl = CurrentCondition.CurrentDbControl;

			try
			{
				EventDelegation(EventShowProgressBarOnLoading);
				dbControl = CurrentCondition.CurrentDbControl;
				dbControl.OpenDb();
				dbControl.GetConnection();
				var dataTable = _model
					.SearchIoFileHistory(dbControl, Map.Get("io_class"), Map.Get("file_class"), Map.Get("Reporter"));
				foreach (DataRow tuple in dataTable.Rows)
				{
					// Rewrites io_at in place with the shared formatter, so the displayed column
					// holds the formatted string instead of the stored 14-digit timestamp.
					tuple["io_at"] = Util.FormatDateTimeStringChangerLong(tuple["io_at"].ToString(), true);
				}
				DataTable1 = dataTable;
				// rows stays 0 when the query throws, so a failure also produces EventNoDataFound.
				rows = dataTable.Rows.Count;
			}
			catch (Exception e)
			{
				NLogger.Error(e.Message);
				NLogger.Error(e.StackTrace);
				Console.WriteLine(e);
				// The exception is not rethrown, because nothing catches it on this background
				// thread and an unhandled exception on any thread ends the process.
			}
			finally
			{
				dbControl.CloseDb();
				DateTime after = DateTime.Now;
				TimeSpan processingTime = after.Subtract(before);
				// Pads the run to one second: a 300 ms query gives 1000 - 300 = 700 ms of sleep,
				// while a 1500 ms query is capped by Math.Min at 1000, giving 0 and no sleep.
				int wait = wait1000msec - (int)Math.Min(processingTime.TotalMilliseconds, wait1000msec);
				if (0 < wait)
				{
					Thread.Sleep(wait);
				}
				// Raised from this background thread, so whatever EventDelegation invokes runs off
				// the form's thread unless it marshals the call.
				EventDelegation(EventShowData);
				if (rows == 0)
				{
					EventDelegation(EventNoDataFound);
				}
			}
		}

		/// <summary>
		/// Fills a fixed set of 33 keys for every export record; fields that the chosen file class
		/// does not use stay empty strings, and the four branch business codes are never assigned
		/// here, so they are always written empty.
		/// </summary>
		private bool CreateExportFileHistory(string fileClass, string[] filePath)
		{
			var builderKyosaiKeiyakuCode = "";
			var builderBranchCode = "";
			var builderBranchBusinessCode = "";
			var builderKyosaiKeiyakuName = "";
			var builderKyosaiKeiyakuNameAlias = "";
			var reporterKyosaiKeiyakuCode = "";
			var reporterBranchCode = "";
			var reporterBranchBusinessCode = "";
			var reporterKyosaiKeiyakuName = "";
			var reporterKyosaiKeiyakuNameAlias = "";
			var constructionCode = "";
			var constructionName = "";
			var constructionNameAlias = "";
			var reportStartDate = "";
			var reportEndDate = "";
			var primaryKyosaiKeiyakuCode = "";
			var primaryBranchCode = "";
			var primaryBranchBusinessCode = "";
			var primaryKyosaiKeiyakuName = "";
			var firstKyosaiKeiyakuCode = "";
			var firstBranchCode = "";
			var firstBranchBusinessCode = "";
			var firstKyosaiKeiyakuName = "";
			var receiveKyosaiKeiyakuCode = "";
			var receiveBranchCode = "";
			var receiveBranchBusinessCode = "";
			var receiveKyosaiKeiyakuName = "";
			var applicationConstructionCode = "";

			//提出元建設業者
			//レポツール提出会社
			builderKyosaiKeiyakuCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
			// The submitting company always comes from CurrentCondition's reporting company,
			// whatever the file class.
			builderBranchCode = CurrentCondition.ReportingCompanyBranchCode;
			builderKyosaiKeiyakuName = CurrentCondition.ReportingCompanyKyosaiKeiyakuName;
			builderKyosaiKeiyakuNameAlias = CurrentCondition.ReportingCompanyCompanyNameAlias;

			//起票元建設業者・・・デフォ提出元建設業者
			reporterKyosaiKeiyakuCode = builderKyosaiKeiyakuCode;
			// For exports the reporter is always the submitting company; nothing later in this
			// method overrides it.
			reporterBranchCode = builderBranchCode;
			reporterKyosaiKeiyakuName = builderKyosaiKeiyakuName;
			reporterKyosaiKeiyakuNameAlias = builderKyosaiKeiyakuNameAlias;
			// Read for every class, including those the switch leaves out, so it is stored even
			// for files with no construction attached.
			var password = Map.Get("password");

			//ファイル分類ごと
			switch (fileClass)
			{
				// These classes record only the company fields and the password; the construction
				// and date fields stay empty.
				case TypeCcusBulkImportPrimaryReport:
				case TypeCcusBulkImportFirstReport:
				case TypeDokujiBulkImportReport:
				case TypeDenshiConstructionInformation:
				case TypeDenshiErrorPDF:
				case TypeExcelDenshiEntry:
				case TypePDFDenshiEntry:
				case TypeExcelWorkerListByCompany:
				case TypePdfWorkerListByCompany:
				case TypeExcelWorkerListByConstruction:
				case TypePdfWorkerListByConstruction:
				case TypeCompanNameFinderUpdateCsv:
					break;
				case TypeConstruction:
				case TypeMultipleConstructionProration:
				case TypeJvConstructionProration:
				case TypeExcelCertificateStampReceiptPaymentReportForEachConstruction:
				case TypePdfCertificateStampReceiptPaymentReportForEachConstruction:
				case TypeExcelSummaryReport:
				case TypePdfSummaryReport:
				case TypeCcusWorkingHisrotyBDash:
					constructionCode = CurrentCondition.SelectedConstructionCode;
					constructionName = CurrentCondition.SelectedConstructionName;
					constructionNameAlias = CurrentCondition.SelectedConstructionNameAlias;
					applicationConstructionCode = CurrentCondition.SelectedApplicationConstructionCode;
					primaryKyosaiKeiyakuCode = Map.Get("primary_kyosai_keiyaku_code");
					primaryBranchCode = Map.Get("primary_branch_code");
					primaryKyosaiKeiyakuName = Map.Get("primary_kyosai_keiyaku_name");
					break;
				case TypeExcelStampReport:
				case TypePDFStampReport:
					constructionCode = CurrentCondition.SelectedConstructionCode;
					constructionName = CurrentCondition.SelectedConstructionName;
					constructionNameAlias = CurrentCondition.SelectedConstructionNameAlias;
					applicationConstructionCode = CurrentCondition.SelectedApplicationConstructionCode;
					primaryKyosaiKeiyakuCode = Map.Get("primary_kyosai_keiyaku_code");
					primaryBranchCode = Map.Get("primary_branch_code");
					primaryKyosaiKeiyakuName = Map.Get("primary_kyosai_keiyaku_name");
					reportStartDate = Map.Get("REPORT_START_DATE");
					reportEndDate = Map.Get("REPORT_END_DATE");
					break;
				case TypeWorkingHistory:
				case TypeExcel5:
				case TypeExcelReport245:
				case TypePDFReport245:
				case TypeExcelReport45:
				case TypePDFReport45:
					constructionCode = CurrentCondition.SelectedConstructionCode;
					constructionName = CurrentCondition.SelectedConstructionName;
					constructionNameAlias = CurrentCondition.SelectedConstructionNameAlias;
					applicationConstructionCode = CurrentCondition.SelectedApplicationConstructionCode;
					primaryKyosaiKeiyakuCode = Map.Get("primary_kyosai_keiyaku_code");
					primaryBranchCode = Map.Get("primary_branch_code");
					primaryKyosaiKeiyakuName = Map.Get("primary_kyosai_keiyaku_name");
					reportStartDate = Map.Get("REPORT_START_DATE");
					reportEndDate = Map.Get("REPORT_END_DATE");
					firstKyosaiKeiyakuCode = Map.Get("first_kyosai_keiyaku_code");
					firstBranchCode = Map.Get("first_branch_code");
					firstKyosaiKeiyakuName = Map.Get("first_kyosai_keiyaku_name");
					receiveKyosaiKeiyakuCode = Map.Get("receiver_kyosai_keiyaku_code");
					receiveBranchCode = Map.Get("receiver_branch_code");
					receiveKyosaiKeiyakuName = Map.Get("receiver_kyosai_keiyaku_name");
					break;
				case TypeConvertCcusWorkingHistoryIntoExcel5:
					reportStartDate = Map.Get("REPORT_START_DATE");
					reportEndDate = Map.Get("REPORT_END_DATE");
					break;
			}

			var paramList = new HashMap();
			// Local time as 14 digits in yyyyMMddHHmmss form, the same raw value that
			// FilterIoFileHistory later reformats for display.
			paramList.Put("io_at", $"{DateTime.Now:yyyyMMddHHmmss}");
			paramList.Put("io_class", IoClassExport);
			paramList.Put("file_class", fileClass);
			paramList.Put("FILE_STATUS", FileStatusRemovable);
			paramList.Put("io_kyosai_keiyaku_code", builderKyosaiKeiyakuCode);
			paramList.Put("io_branch_code", builderBranchCode);
			paramList.Put("io_branch_business_code", builderBranchBusinessCode);
			paramList.Put("io_kyosai_keiyaku_name", builderKyosaiKeiyakuName);
			paramList.Put("io_kyosai_keiyaku_name_alias", builderKyosaiKeiyakuNameAlias);
			// Key spelling and case vary (ReporterKyosaiKeiyakuCode beside
			// reporter_kyosai_keiyaku_name, REPORT_START_DATE in capitals), and the model looks
			// the keys up by these exact strings, so they must not be normalised.
			paramList.Put("ReporterKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode);
			paramList.Put("ReporterBranchCode", reporterBranchCode);
			paramList.Put("reporter_branch_business_code", reporterBranchBusinessCode);
			paramList.Put("reporter_kyosai_keiyaku_name", reporterKyosaiKeiyakuName);
			paramList.Put("reporter_kyosai_keiyaku_name_alias", reporterKyosaiKeiyakuNameAlias);
			paramList.Put("password", password);
			paramList.Put("construction_code", constructionCode);
			paramList.Put("construction_name", constructionName);
			paramList.Put("construction_name_alias", constructionNameAlias);
			paramList.Put("REPORT_START_DATE", reportStartDate);
			paramList.Put("REPORT_END_DATE", reportEndDate);
			paramList.Put("primary_kyosai_keiyaku_code", primaryKyosaiKeiyakuCode);
			paramList.Put("primary_branch_code", primaryBranchCode);
			paramList.Put("primary_branch_business_code", primaryBranchBusinessCode);
			paramList.Put("primary_kyosai_keiyaku_name", primaryKyosaiKeiyakuName);
			paramList.Put("first_kyosai_keiyaku_code", firstKyosaiKeiyakuCode);
			paramList.Put("first_branch_code", firstBranchCode);
			paramList.Put("first_branch_business_code", firstBranchBusinessCode);
			paramList.Put("first_kyosai_keiyaku_name", firstKyosaiKeiyakuName);
			paramList.Put("receiver_kyosai_keiyaku_code", receiveKyosaiKeiyakuCode);
			paramList.Put("receiver_branch_code", receiveBranchCode);
			paramList.Put("receiver_branch_business_code", receiveBranchBusinessCode);
			paramList.Put("receiver_kyosai_keiyaku_name", receiveKyosaiKeiyakuName);
			paramList.Put("application_construction_code", applicationConstructionCode);

			// All paths in filePath are handed over with this single parameter map, so every file
			// in one call shares the same timestamp and fields.
			var result = _model.CreateExportFileHistory(filePath, paramList);

			return result;
		}

		/// <summary>
		/// Builds the same 33-key map as the export builder but with io_class "2", and it lets a
		/// summary XML replace the reporter's code, branch and name.
		/// </summary>
		private bool CreateImportFileHistory(string fileClass, string[] filePath, SummaryXmlForExport SummaryXml)
		{
			var builderKyosaiKeiyakuCode = "";
			var builderBranchCode = "";
			var builderBranchBusinessCode = "";
			var builderKyosaiKeiyakuName = "";
			var builderKyosaiKeiyakuNameAlias = "";
			var reporterKyosaiKeiyakuCode = "";
			var reporterBranchCode = "";
			var reporterBranchBusinessCode = "";
			var reporterKyosaiKeiyakuName = "";
			var reporterKyosaiKeiyakuNameAlias = "";
			var constructionCode = "";
			var constructionName = "";
			var constructionNameAlias = "";
			var reportStartDate = "";
			var reportEndDate = "";
			var primaryKyosaiKeiyakuCode = "";
			var primaryBranchCode = "";
			var primaryBranchBusinessCode = "";
			var primaryKyosaiKeiyakuName = "";
			var firstKyosaiKeiyakuCode = "";
			var firstBranchCode = "";
			var firstBranchBusinessCode = "";
			var firstKyosaiKeiyakuName = "";
			var receiveKyosaiKeiyakuCode = "";
			var receiveBranchCode = "";
			var receiveBranchBusinessCode = "";
			var receiveKyosaiKeiyakuName = "";
			var applicationConstructionCode = "";

			//取り込み用との提出元建設業者
			//現場に登録されているものを使用
			builderKyosaiKeiyakuCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
			builderBranchCode = CurrentCondition.ReportingCompanyBranchCode;
			builderKyosaiKeiyakuName = CurrentCondition.ReportingCompanyKyosaiKeiyakuName;
			builderKyosaiKeiyakuNameAlias = CurrentCondition.ReportingCompanyCompanyNameAlias;

			//デフォ起票元建設業者・・・提出元建設業者
			reporterKyosaiKeiyakuCode = builderKyosaiKeiyakuCode;
			reporterBranchCode = builderBranchCode;
			reporterKyosaiKeiyakuName = builderKyosaiKeiyakuName;
			reporterKyosaiKeiyakuNameAlias = builderKyosaiKeiyakuNameAlias;

			//起票元建設業者 サマリーXMLに記載されているので、それがあったら、それを使用
			if (SummaryXml != null)
			{
				// The reporter alias is not taken from the XML, so it keeps the submitting
				// company's alias even when the other reporter fields come from the XML.
				reporterKyosaiKeiyakuCode = SummaryXml.ReportKyosaiKeiyakuCode;
				reporterBranchCode = SummaryXml.ReportBranchCode;
				reporterKyosaiKeiyakuName = SummaryXml.ReportKyosaiKeiyakuName;
			}

			//受け取ったファイルを現場に登録されてもいいようにパスワードとる
			var password = Map.Get("password");

			// The import groups differ from the export ones: the three bulk-import classes take
			// only REPORT_START_DATE, so REPORT_END_DATE stays empty for them, and unlisted
			// classes again add no construction or date fields.
			switch (fileClass)
			{
				case TypeConstruction:
				case TypeOfficeAssociationExcel:
				case TypeIkkatsuExcel:
					constructionCode = CurrentCondition.SelectedConstructionCode;
					constructionName = CurrentCondition.SelectedConstructionName;
					constructionNameAlias = CurrentCondition.SelectedConstructionNameAlias;
					applicationConstructionCode = CurrentCondition.SelectedApplicationConstructionCode;
					primaryKyosaiKeiyakuCode = Map.Get("primary_kyosai_keiyaku_code");
					primaryBranchCode = Map.Get("primary_branch_code");
					primaryKyosaiKeiyakuName = Map.Get("primary_kyosai_keiyaku_name");
					break;
				case TypeWorkingHistory:
				case TypeExcel5:
				case TypeCcusWorkingHistory:
					constructionCode = CurrentCondition.SelectedConstructionCode;
					constructionName = CurrentCondition.SelectedConstructionName;
					constructionNameAlias = CurrentCondition.SelectedConstructionNameAlias;
					applicationConstructionCode = CurrentCondition.SelectedApplicationConstructionCode;
					primaryKyosaiKeiyakuCode = Map.Get("primary_kyosai_keiyaku_code");
					primaryBranchCode = Map.Get("primary_branch_code");
					primaryKyosaiKeiyakuName = Map.Get("primary_kyosai_keiyaku_name");
					reportStartDate = Map.Get("REPORT_START_DATE");
					reportEndDate = Map.Get("REPORT_END_DATE");
					firstKyosaiKeiyakuCode = Map.Get("first_kyosai_keiyaku_code");
					firstBranchCode = Map.Get("first_branch_code");
					firstKyosaiKeiyakuName = Map.Get("first_kyosai_keiyaku_name");
					receiveKyosaiKeiyakuCode = Map.Get("receiver_kyosai_keiyaku_code");
					receiveBranchCode = Map.Get("receiver_branch_code");
					receiveKyosaiKeiyakuName = Map.Get("receiver_kyosai_keiyaku_name");
					break;
				case TypeCcusBulkImportPrimary:
				case TypeCcusBulkImportFirst:
				case TypeDokujiBulkImport:
					reportStartDate = Map.Get("REPORT_START_DATE");
					break;
			}

			var paramList = new HashMap();
			paramList.Put("io_at", $"{DateTime.Now:yyyyMMddHHmmss}");
			paramList.Put("io_class", IoClassImport);
			paramList.Put("file_class", fileClass);
			paramList.Put("FILE_STATUS", FileStatusRemovable);
			paramList.Put("io_kyosai_keiyaku_code", builderKyosaiKeiyakuCode);
			paramList.Put("io_branch_code", builderBranchCode);
			paramList.Put("io_branch_business_code", builderBranchBusinessCode);
			paramList.Put("io_kyosai_keiyaku_name", builderKyosaiKeiyakuName);
			paramList.Put("io_kyosai_keiyaku_name_alias", builderKyosaiKeiyakuNameAlias);
			paramList.Put("ReporterKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode);
			paramList.Put("ReporterBranchCode", reporterBranchCode);
			paramList.Put("reporter_branch_business_code", reporterBranchBusinessCode);
			paramList.Put("reporter_kyosai_keiyaku_name", reporterKyosaiKeiyakuName);
			paramList.Put("reporter_kyosai_keiyaku_name_alias", reporterKyosaiKeiyakuNameAlias);
			paramList.Put("password", password);
			paramList.Put("construction_code", constructionCode);
			paramList.Put("construction_name", constructionName);
			paramList.Put("construction_name_alias", constructionNameAlias);
			paramList.Put("REPORT_START_DATE", reportStartDate);
			paramList.Put("REPORT_END_DATE", reportEndDate);
			paramList.Put("primary_kyosai_keiyaku_code", primaryKyosaiKeiyakuCode);
			paramList.Put("primary_branch_code", primaryBranchCode);
			paramList.Put("primary_branch_business_code", primaryBranchBusinessCode);
			paramList.Put("primary_kyosai_keiyaku_name", primaryKyosaiKeiyakuName);
			paramList.Put("first_kyosai_keiyaku_code", firstKyosaiKeiyakuCode);
			paramList.Put("first_branch_code", firstBranchCode);
			paramList.Put("first_branch_business_code", firstBranchBusinessCode);
			paramList.Put("first_kyosai_keiyaku_name", firstKyosaiKeiyakuName);
			paramList.Put("receiver_kyosai_keiyaku_code", receiveKyosaiKeiyakuCode);
			paramList.Put("receiver_branch_code", receiveBranchCode);
			paramList.Put("receiver_branch_business_code", receiveBranchBusinessCode);
			paramList.Put("receiver_kyosai_keiyaku_name", receiveKyosaiKeiyakuName);
			paramList.Put("application_construction_code", applicationConstructionCode);

			// The result goes back unchanged to ImportFileHistory, which commits it, or to
			// ImportFileHistoryWithNoDbOpen, which leaves the transaction to its caller.
			var result = _model.CreateImportFileHistory(filePath, paramList);
			return result;
		}
	}
}
