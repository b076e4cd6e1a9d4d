namespace RensaRix.Model.Ver2303
{
	using System.IO;
	using System.Data;
	using RensaRix.Define;
	using SqliteController;
	using RensaRix.Model.Ver2303.Sql;
	using System.Data.SQLite;

	/// <summary>
	/// マイグレーションモデル
	/// </summary>
	public class MigrationTo2207Model : BaseModel
	{
		/// <summary>
		/// ロガー情報を格納する。
		/// </summary>
		private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

		/// <summary>
		/// エラーなし
		/// </summary>
		public const int NoError = 1;

		/// <summary>
		/// 致命的なエラー
		/// </summary>
		public const int GeneralError = 999;

		/// <summary>
		/// ファイルが存在しない
		/// </summary>
		public const int NoFileExists = 11;

		/// <summary>
		/// ファイル名不正
		/// </summary>
		public const int FileNameError = 12;

		/// <summary>
		/// ファイルバージョン不正
		/// </summary>
		public const int FileVersionError = 13;

		/// <summary>
		/// マイグレーション成功
		/// </summary>
		public const int MigrationSuccess = 20;

		/// <summary>
		/// 必須ファイル不足
		/// </summary>
		public const int MigrationErrorRequiredFileDeficiency = 21;

		/// <summary>
		/// 作成ローカルフォルダ削除時エラー
		/// </summary>
		public const int MigrationErrorCreatedLocalFolderDeletion = 22;

		/// <summary>
		/// マイグレーション: ファイルおよびディレクトリ構成エラー
		/// </summary>
		public const int MigrationErrorFileAndDirectoryStructure = 23;

		/// <summary>
		/// マイグレーション: サイズ超過エラー
		/// </summary>
		public const int MigrationErrorFileSize = 24;

		/// <summary>
		/// マイグレーション処理中の予期せぬエラー
		/// </summary>
		public const int MigrationErrorUnexpected = 25;

		/// <summary>
		/// インデックスファイルが存在しないエラー
		/// </summary>
		public const int MigrationErrorIndex = 26;

		/// <summary>
		/// 「会社情報」の特定キーが空エラー
		/// </summary>
		public const int MigrationErrorCompany = 27;

		/// <summary>
		/// 「工事台帳」の特定キーが空エラー
		/// </summary>
		public const int MigrationErrorConstruction = 28;

		/// <summary>
		/// ファイルバージョン番号
		/// </summary>
		public string FileVersion { get; set; }

		/// <summary>
		/// 登録されている会社名
		/// </summary>
		public string RegisteredCompanyName { get; set; }

		/// <summary>
		/// 最新工事日時
		/// </summary>
		public string LatestDateTime { get; set; }

		/// <summary>
		/// ファイルの合計サイズ
		/// </summary>
		public string TotalFileSize { get; set; }

		/// <summary>
		/// ファイルの合計サイズ(バイト数)
		/// </summary>
		public long TotalFileSizeByte { get; set; }

		/// <summary>
		/// アプリケーションのバージョン
		/// </summary>
		public string ApplicationVersion { get; set; }

		/// <summary>
		/// [会社情報_会社ファイル一時]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertCompanyFileTemp(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrCompanyFileTemp();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			// The SQL takes no bind values, so the rows it copies depend only on what the source
			// and destination tables hold when it runs. Running it twice against the same data
			// repeats the insert.
			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [工事台帳_工事ファイル一時]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertConstructionFileTemp(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrConstructionFileTemp();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [履歴_出力履歴一時]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertActionHistoryTemp(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrActionHistoryTemp();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [会社情報一時]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertCompanyTemp(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTmCompanyTemp();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [マスタ_システム設定一時]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertSystemSettingTemp(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTmSystemSettingTemp();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [履歴_入出力履歴情報一時]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertIoFilesHistoryTemp(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrIoFilesHistoryTemp();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [会社情報_会社ファイル]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertCompanyFile(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrCompanyFile();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			// This final-table insert reads from the matching staging table, so
			// InsertCompanyFileTemp must have run first. Otherwise this statement has nothing to
			// copy.
			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [工事台帳_工事ファイル]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertConstructionFile(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrConstructionFile();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			// Depends on InsertConstructionFileTemp having filled the staging table beforehand.
			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [履歴_出力履歴]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertActionHistory(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrActionHistory();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [会社情報]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertCompany(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTmCompany();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			// Depends on InsertCompanyTemp having filled the staging table. The company search and
			// branch insert work on company data, so they belong after this step.
			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [マスタ_システム設定]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertSystemSetting(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTmSystemSetting();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [履歴_入出力履歴情報]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertIoFilesHistory(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrIoFilesHistory();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// 会社情報の検索
		/// </summary>
		/// <param name="dbControl"></param>
		/// <returns></returns>
		public DataTable SearchCompany(DbControl dbControl)
		{
			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			// SQLの取得
			string sql = MigrationTo2207Sql.GetSqlSeacheCompany();

			// Returns the rows in a DataTable. When there are no matches, a table with no rows
			// comes back rather than an exception, and callers must handle that case.
			return dbControl.QuerySelect(sql, binds);
		}

		/// <summary>
		/// 支店マスタを追加する
		/// </summary>
		/// <param name="dbControl"></param>
		/// <param name="map"></param>
		public void InsertBranchBusiness(DbControl dbControl, HashMap map)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTmBranchBusiness();

			// The parameter names must match the placeholders in the SQL returned by
			// InsertTmBranchBusiness. The map keys are read as written, including the upper-case
			// "USER_NAME", so a key with different case or spelling supplies whatever map.Get
			// returns for it instead of the intended value.
			var binds = new SQLiteParameter[] {
				new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
				new SQLiteParameter("@branchBusinessCode", map.Get("branch_business_code")),
				new SQLiteParameter("@branchBusinessName", map.Get("branch_business_name")),
				new SQLiteParameter("@validityStatus", map.Get("validity_status")),
				new SQLiteParameter("@userName", map.Get("USER_NAME")),
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// 会社情報ファイルの検索
		/// </summary>
		/// <param name="dbControl"></param>
		/// <returns></returns>
		public DataTable SearchCompanyFile(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.SearchTrCompanyFile();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			// The result may have no rows. The caller decides what an empty result means for the
			// migration.
			return dbControl.QuerySelect(sql, binds);
		}

		/// <summary>
		/// 工事台帳の検索
		/// </summary>
		/// <param name="dbControl"></param>
		/// <returns></returns>
		public DataTable SearchConstruction(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.SearchTrConstruction();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			// Returns construction ledger rows. A ledger whose key is empty is what the
			// MigrationErrorConstruction code reports, and that check is made by whoever reads
			// this table.
			return dbControl.QuerySelect(sql, binds);
		}

		/// <summary>
		/// [工事台帳_工事台帳一時]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		/// <param name="branchBusinessCode"></param>
		public void InsertConstructionTemp(DbControl dbControl, string branchBusinessCode)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTmConstructionTemp();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
				new SQLiteParameter("@branchBusinessCode", branchBusinessCode),
			};

			// Only this insert and InsertBranchBusiness pass bind values. The branch code supplied
			// here is used for every construction ledger row this SQL copies into the staging
			// table, so it should be the branch code chosen for the migrated data.
			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [工事台帳_就労者一時]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertWorkerTemp(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTmWorkerTemp();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [入出金データCSV受入ヘッダ部一時]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertWorkingHistoryImportHeaderTemp(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrWorkingHistoryImportHeaderTemp();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [入出金データCSV受入データ部一時]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertWorkingHistoryImportDetailTemp(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrWorkingHistoryImportDetailTemp();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [工事台帳_工事台帳]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertConstruction(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTmConstruction();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			// Reads from the construction ledger staging table, so InsertConstructionTemp must run
			// first, with its branch code.
			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [工事台帳_就労者]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertWorker(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTmWorker();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			// Depends on InsertWorkerTemp having run first.
			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [入出金データCSV受入ヘッダ部]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertWorkingHistoryImportHeader(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrWorkingHistoryImportHeader();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [入出金データCSV受入データ部]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertWorkingHistoryImportDetail(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrWorkingHistoryImportDetail();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [工事台帳_工事ファイル]を検索する。
		/// </summary>
		/// <param name="dbControl"></param>
		/// <returns></returns>
		public DataTable SearchConstructionFile(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.SearchTrConstructionFile();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};


			// Searches the final construction-file table, so the results reflect
			// InsertConstructionFile only if the search runs after it.
			return dbControl.QuerySelect(sql, binds);
		}

		/// <summary>
		/// [工事台帳_工事台帳_就労者一時]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertConstructionAndWorkerTemp(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrConstructionAndWorkerTemp();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			// Links construction ledgers to workers, so it should run after both the construction
			// and worker staging tables are filled.
			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [工事台帳_コアリレーション一時]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertConstructionTreeTemp(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrConstructionTreeTemp();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [工事台帳_月間一時]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertMonthlyTemp(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrMonthlyTemp();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [入出金_入出金月間一時]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertWorkingHistoryMonthlyTemp(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrWorkingHistoryMonthlyTemp();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [入出金_入出金情報一時]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertWorkingHistoryTemp(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrWorkingHistoryTemp();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [入出金_入出金相殺情報一時]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertWorkingHistoryDifferenceTemp(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTwWorkingHistoryDifferenceTemp();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [工事台帳_証明書用紙ファイル一時]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertCertificateReportTemp(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrCertificateReportTemp();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [按分_按分計算結果(始点工事台帳)一時]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertTrProrateOriginationConstructionSaveTemp(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrProrateOriginationConstructionSaveTemp();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [按分_按分計算結果(終点工事台帳)一時]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertTrProrateDestinationConstructionSaveTemp(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrProrateDestinationConstructionSaveTemp();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [按分_按分計算結果(選択第一会社)一時]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertTrSelectedFirstCompanySaveTemp(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrSelectedFirstCompanySaveTemp();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [按分_按分読込履歴]一時に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertTrProrateHistoryTemp(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrProrateHistoryTemp();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [工事台帳_工事台帳_証明書用紙]一時に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertTrConstructionCertificateReportTemp(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrConstructionCertificateReportTemp();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [工事台帳_工事台帳_就労者]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertConstructionAndWorker(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrConstructionAndWorker();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			// Copies the construction-and-worker links. The construction and worker rows these
			// links point to should already be in their final tables.
			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [工事台帳_コアリレーション]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertConstructionTree(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrConstructionTree();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			// The final table is filled from the tree staging table, so InsertConstructionTreeTemp
			// must run first.
			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [工事台帳_月間]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertMonthly(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrMonthly();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [入出金_入出金月間]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertWorkingHistoryMonthly(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrWorkingHistoryMonthly();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [入出金_入出金情報]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertWorkingHistory(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrWorkingHistory();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [入出金_入出金相殺情報]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertWorkingHistoryDifference(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTwWorkingHistoryDifference();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			// Offset data follows the payment records, so it should be copied after
			// InsertWorkingHistory.
			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [工事台帳_証明書用紙ファイル]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertCertificateReport(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrCertificateReport();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [按分_按分計算結果(始点工事台帳)]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertTrProrateOriginationConstructionSave(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrProrateOriginationConstructionSave();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			// The three pro-rating result inserts and the pro-rating history insert each read from
			// their own staging table. Each Temp step must run before the matching final step.
			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [按分_按分計算結果(終点工事台帳)]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertTrProrateDestinationConstructionSave(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrProrateDestinationConstructionSave();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [按分_按分計算結果(選択第一会社)]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertTrSelectedFirstCompanySave(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrSelectedFirstCompanySave();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [按分_按分読込履歴]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertTrProrateHistory(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrProrateHistory();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// [工事台帳_工事台帳_証明書用紙]に更新用データを取得して格納する。
		/// </summary>
		/// <param name="dbControl"></param>
		public void InsertTrConstructionCertificateReport(DbControl dbControl)
		{
			// SQLの取得
			string sql = MigrationTo2207Sql.InsertTrConstructionCertificateReport();

			// バインド変数をリストに格納
			var binds = new SQLiteParameter[]
			{
			};

			dbControl.ExecuteQuery(sql, binds);
		}

		/// <summary>
		/// ディレクトリのサイズを調べ、バイト数で返す。
		/// </summary>
		/// <param name="dirInfo"></param>
		/// <returns>サイズ（バイト数）</returns>
		private static long GetDirSize(DirectoryInfo dirInfo)
		{
			//1.ディレクトリ内の全ファイルを調べる
			long dirSize = 0;
			FileInfo[] files = dirInfo.GetFiles();
			// Only files directly in this folder are summed here; subfolders are added by the
			// recursive pass below, so each file is counted once. An empty folder adds 0.
			foreach (System.IO.FileInfo file in files)
			{
				//ファイルのサイズを加算
				dirSize += file.Length;
			}

			//2.ディレクトリ内の全ディレクトリを調べる
			System.IO.DirectoryInfo[] dirs = dirInfo.GetDirectories();
			// Recursion follows every subfolder to any depth. If a folder cannot be read, GetFiles
			// or GetDirectories throws and the whole total fails rather than returning a partial
			// size.
			foreach (System.IO.DirectoryInfo dir in dirs)
			{
				//再帰を使ってサブディレクトリのサイズを調べ、
				//フォルダサイズに加算
				dirSize += GetDirSize(dir);
			}

			// The result is the sum of file lengths in bytes. For example, files of 100 and 250
			// bytes plus a subfolder holding one 50-byte file give 400. Folder entries themselves
			// add nothing.
			return dirSize;
		}

		/// <summary>
		/// ファイルおよびディレクトリの構造を確認する
		/// </summary>
		/// <param name="topDirectory"></param>
		/// <returns></returns>
		private bool ConfirmFilesAndDirectoriesExistence(string topDirectory)
		{
			//「appdata」フォルダにある場合
			string indexDirectoryPathName = Path.Combine(topDirectory, @"appdata\index");
			// All three index database files and the settings file must exist under the "appdata"
			// folder for the check to pass. The path is built relative to topDirectory, so the
			// caller must pass the top of the copied folder tree, not the index folder itself.
			var copyIndexSqlite3File = Path.Combine(indexDirectoryPathName, @"index.sqlite3");
			var copyCurrentIndexSqlite3File = Path.Combine(indexDirectoryPathName, @"current.sqlite3");
			var copyTemporaryIndexSqlite3File = Path.Combine(indexDirectoryPathName, @"temporary.sqlite3");
			// The settings file sits under "appdata\setting", a sibling of the index folder, so it
			// is combined from topDirectory rather than from indexDirectoryPathName.
			var copyXmlFile = Path.Combine(topDirectory, @"appdata\setting\setting.xml");

			// 必要なファイル等が揃っていない場合は致命的なエラー終了
			if (!File.Exists(copyIndexSqlite3File) ||
				!File.Exists(copyCurrentIndexSqlite3File) ||
				!File.Exists(copyTemporaryIndexSqlite3File) ||
				!File.Exists(copyXmlFile))
			{
				// One missing file is enough to return false. Only existence is checked here; an
				// empty or unreadable file still passes.
				return false;
			}

			// Reaching this line means all four required files were found.
			return true;
		}
	}
}
