/*
 * Keeps CurrentCondition and the setting XML file in step, and rebuilds the SQLite connection
 * whenever the selected company or construction changes. Settings come in through ReadSettingXml
 * and SetCurrentConditionFromXmlFile and go out through SaveXmlFileFromCurrentCondition. Each
 * switch first updates CurrentCondition and then calls AttachDbControl on the current DB path,
 * replacing CurrentDbControl. That call opens a new control, attaches the index, company,
 * construction and temporary DB files under fixed aliases, and returns the control closed. Index
 * lookups use their own short connection. New construction DB files are created under a year
 * folder and registered through the connection the caller passes in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model;
using RensaRix.Model.Sql;
using SqliteController;

namespace RensaRix.ViewModel
{
    /// <summary>
    /// 基底ViewModel：設定ファイル（setting.xml）と現場条件、DB接続（アタッチ）の切替
    /// </summary>
    public partial class BaseViewModel
    {
        // アタッチ時のDB別名（SQLは別名を付けずにテーブル名だけで書かれている）
        private const string AttachNameIndex = "index_db";
        private const string AttachNameCompany = "company_db";
        private const string AttachNameConstruction = "construction_db";
        private const string AttachNameTemporary = "temporary_db";

        #region 設定ファイル
        /// <summary>
        /// 設定ファイルのフルパス
        /// </summary>
        private string SettingXmlFilePath
        {
            // The path is recomputed on every access, so a change to SettingDirectoryPath moves
            // both reads and writes.
            get { return Path.Combine(CurrentCondition.SettingDirectoryPath, ApplicationSettingOperation.DefaultConfigFileName); }
        }

        /// <summary>
        /// 設定ファイルを読み込む（なければ初期値で作成する）
        /// </summary>
        /// <returns>アプリケーション設定</returns>
        public ApplicationSetting ReadSettingXml()
        {
            if (!File.Exists(SettingXmlFilePath))
            {
                // A missing file is first created with default values, so the read below always
                // has a file to read.
                ApplicationSettingOperation.CreateXmlFile(SettingXmlFilePath);
            }
            return ApplicationSettingOperation.ReadXmlFile(SettingXmlFilePath);
        }

        /// <summary>
        /// 設定画面（開発用ボタン）から：設定ファイルを読み込む
        /// </summary>
        public ApplicationSetting StubReadSettingXml()
        {
            // Forwards to ReadSettingXml, including creating a default file.
            return ReadSettingXml();
        }

        /// <summary>
        /// 設定画面（開発用ボタン）から：設定ファイルの内容を現場条件に設定する
        /// </summary>
        public void StubSetCurrentConditionFromXmlFile(ApplicationSetting setting)
        {
            SetCurrentConditionFromXmlFile(setting);
        }

        /// <summary>
        /// 設定を設定ファイルに書き込む
        /// </summary>
        /// <param name="applicationSetting">アプリケーション設定</param>
        /// <returns>成功すればtrue</returns>
        public bool SaveXmlFile(ApplicationSetting applicationSetting)
        {
            // Returns the write result unchanged.
            return ApplicationSettingOperation.SaveXmlFile(SettingXmlFilePath, applicationSetting);
        }

        /// <summary>
        /// 設定ファイルの内容を現場条件に設定する
        /// </summary>
        /// <param name="setting">アプリケーション設定</param>
        public void SetCurrentConditionFromXmlFile(ApplicationSetting setting)
        {
            // Registered company fields are copied as they are, without any DB lookup.
            CurrentCondition.RegisteredCompanyKyosaiKeiyakuCode = setting.RegisteredCompanyKyosaiKeiyakuCode;
            CurrentCondition.RegisteredCompanyBranchCode = setting.RegisteredCompanyBranchCode;
            CurrentCondition.RegisteredCompanyBranchBusinessCode = setting.RegisteredCompanyBranchBusinessCode;
            CurrentCondition.RegisteredCompanyCorporateNumber = setting.RegisteredCompanyCorporateNumber;
            CurrentCondition.RegisteredCompanyKyosaiKeiyakuName = setting.RegisteredCompanyKyosaiKeiyakuName;
            CurrentCondition.RegisteredCompanyCompanyNameAlias = setting.RegisteredCompanyCompanyNameAlias;
            CurrentCondition.RegisteredCompanyCompanyType = setting.RegisteredCompanyCompanyType;
            CurrentCondition.RegisteredCompanyRegisteredAt = setting.RegisteredCompanyRegisteredAt;

            CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = setting.ReportingCompanyKyosaiKeiyakuCode;
            CurrentCondition.ReportingCompanyBranchCode = setting.ReportingCompanyBranchCode;
            CurrentCondition.ReportingCompanyBranchBusinessCode = setting.ReportingCompanyBranchBusinessCode;
            CurrentCondition.ReportingCompanyCorporateNumber = setting.ReportingCompanyCorporateNumber;
            CurrentCondition.ReportingCompanyKyosaiKeiyakuName = setting.ReportingCompanyKyosaiKeiyakuName;
            CurrentCondition.ReportingCompanyCompanyNameAlias = setting.ReportingCompanyCompanyNameAlias;

            // 工事の選択（報告会社は上で設定済み）
            CurrentCondition.SetConstructionAllInformation(
                setting.SelectedContractorKyosaiKeiyakuCode,
                setting.SelectedContractorBranchCode,
                setting.SelectedConstructionCode,
                setting.SelectedContractorKyosaiKeiyakuName,
                setting.SelectedContractorCompanyNameAlias,
                setting.SelectedConstructionName,
                setting.SelectedConstructionNameAlias,
                setting.SelectedConstructionStartingDate,
                setting.SelectedConstructionCompletionDate,
                setting.SelectedConstructionCutoffDay,
                setting.SelectedConstructionReportType,
                setting.SelectedFirstKyosaiKeiyakuCode,
                setting.SelectedFirstBranchCode,
                setting.SelectedFirstKyosaiKeiyakuName,
                setting.SelectedFirstCompanyNameAlias,
                setting.SelectedUpperKyosaiKeiyakuCode,
                setting.SelectedUpperBranchCode,
                setting.SelectedUpperKyosaiKeiyakuName,
                setting.SelectedUpperCompanyNameAlias,
                setting.SelectedConstructionElectronicApplicationStatus,
                setting.SelectedConstructionIcon,
                setting.SelectedApplicationConstructionCode,
                "", "",
                setting.SelectedCutoffDateYmd);

            // The remaining options are copied one by one. A field added to ApplicationSetting
            // must also be added here and in SaveXmlFileFromCurrentCondition.
            CurrentCondition.CcusStampCircleDecoration = setting.CcusStampCircleDecoration;
            CurrentCondition.PasswordChange = setting.PasswordChange;
            CurrentCondition.OutputDirPath = setting.OutputDirPath;
            CurrentCondition.InputDirPath = setting.InputDirPath;
            CurrentCondition.LastBackUpDate = setting.LastBackUpDate;
            CurrentCondition.SelectedMenuType = setting.SelectedMenuType;
            CurrentCondition.LogRotation = setting.LogRotation;
            CurrentCondition.DebugLogRotation = setting.DebugLogRotation;
            CurrentCondition.DebugLogLevel = setting.DebugLogLevel;
        }

        /// <summary>
        /// 現場条件を設定ファイルに保存する
        /// </summary>
        /// <returns>成功すればtrue</returns>
        public bool SaveXmlFileFromCurrentCondition()
        {
            var c = CurrentCondition;
            // Builds a new setting from CurrentCondition, so any setting field not listed here or
            // in SetConstructionMainInformation is written with the class default.
            var setting = new ApplicationSetting
            {
                RegisteredCompanyKyosaiKeiyakuCode = c.RegisteredCompanyKyosaiKeiyakuCode,
                RegisteredCompanyBranchCode = c.RegisteredCompanyBranchCode,
                RegisteredCompanyBranchBusinessCode = c.RegisteredCompanyBranchBusinessCode,
                RegisteredCompanyCorporateNumber = c.RegisteredCompanyCorporateNumber,
                RegisteredCompanyKyosaiKeiyakuName = c.RegisteredCompanyKyosaiKeiyakuName,
                RegisteredCompanyCompanyNameAlias = c.RegisteredCompanyCompanyNameAlias,
                RegisteredCompanyCompanyType = c.RegisteredCompanyCompanyType,
                RegisteredCompanyRegisteredAt = c.RegisteredCompanyRegisteredAt,
                ReportingCompanyKyosaiKeiyakuCode = c.ReportingCompanyKyosaiKeiyakuCode,
                ReportingCompanyBranchCode = c.ReportingCompanyBranchCode,
                ReportingCompanyBranchBusinessCode = c.ReportingCompanyBranchBusinessCode,
                ReportingCompanyCorporateNumber = c.ReportingCompanyCorporateNumber,
                ReportingCompanyKyosaiKeiyakuName = c.ReportingCompanyKyosaiKeiyakuName,
                ReportingCompanyCompanyNameAlias = c.ReportingCompanyCompanyNameAlias,
                CcusStampCircleDecoration = c.CcusStampCircleDecoration,
                PasswordChange = c.PasswordChange,
                SelectedCutoffDateYmd = c.SelectedCutoffDateYmd,
                SelectedFirstKyosaiKeiyakuCode = c.SelectedFirstKyosaiKeiyakuCode,
                SelectedFirstBranchCode = c.SelectedFirstBranchCode,
                SelectedFirstKyosaiKeiyakuName = c.SelectedFirstKyosaiKeiyakuName,
                SelectedFirstCompanyNameAlias = c.SelectedFirstCompanyNameAlias,
                SelectedUpperKyosaiKeiyakuCode = c.SelectedUpperKyosaiKeiyakuCode,
                SelectedUpperBranchCode = c.SelectedUpperBranchCode,
                SelectedUpperKyosaiKeiyakuName = c.SelectedUpperKyosaiKeiyakuName,
                SelectedUpperCompanyNameAlias = c.SelectedUpperCompanyNameAlias,
                OutputDirPath = c.OutputDirPath,
                InputDirPath = c.InputDirPath,
                LastBackUpDate = c.LastBackUpDate,
                SelectedMenuType = c.SelectedMenuType,
                LogRotation = c.LogRotation,
                DebugLogRotation = c.DebugLogRotation,
                DebugLogLevel = c.DebugLogLevel,
            };
            // The argument order differs from SetConstructionAllInformation, because the
            // contractor name and alias come before the construction code. Keep it matched to this
            // method's own signature.
            setting.SetConstructionMainInformation(
                c.SelectedContractorKyosaiKeiyakuCode,
                c.SelectedContractorBranchCode,
                c.SelectedContractorKyosaiKeiyakuName,
                c.SelectedContractorCompanyNameAlias,
                c.SelectedConstructionCode,
                c.SelectedConstructionName,
                c.SelectedConstructionNameAlias,
                c.SelectedConstructionStartingDate,
                c.SelectedConstructionCompletionDate,
                c.SelectedConstructionCutoffDay,
                c.SelectedConstructionReportType,
                c.SelectedConstructionElectronicApplicationStatus,
                c.SelectedConstructionIcon,
                c.SelectedApplicationConstructionCode);

            // Returns whether the XML write succeeded.
            return SaveXmlFile(setting);
        }

        /// <summary>
        /// 現場条件に合わせてDBをアタッチし直し、設定ファイルに保存する
        /// </summary>
        /// <returns>成功すればtrue</returns>
        public bool ChangeAttachFileAndSaveToXml()
        {
            try
            {
                // AttachDbControl closes the old control before it builds the new one.
                CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword);
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // An attach failure returns false before the settings are written, so the file
                // keeps its previous selection.
                return false;
            }
            // Reached only after a successful attach. The result is that of the XML write.
            return SaveXmlFileFromCurrentCondition();
        }

        /// <summary>
        /// 保存しておいた現場条件（SaveInstance）に戻し、DBをアタッチし直す
        /// </summary>
        public void LoadCurrentConditionAndAttach()
        {
            // Unlike the Screen1 variant, this restores and reattaches but does not write the
            // settings file.
            CurrentCondition.LoadInstance();
            CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword);
        }

        /// <summary>
        /// 現場条件を保存しておく（LoadCurrentConditionOnScreen1で戻す）
        /// </summary>
        public void SaveCurrentConditionOnScreen1()
        {
            // Stores the snapshot that LoadCurrentConditionAndAttach and
            // LoadCurrentConditionOnScreen1 restore with LoadInstance.
            CurrentCondition.SaveInstance();
        }

        /// <summary>
        /// 保存しておいた現場条件（SaveInstance）に戻し、アタッチし直して設定ファイルに保存する
        /// </summary>
        public void LoadCurrentConditionOnScreen1()
        {
            CurrentCondition.LoadInstance();
            // The boolean result is ignored, so a failed attach or write is only logged.
            ChangeAttachFileAndSaveToXml();
        }

        /// <summary>
        /// 保存しておいた現場条件（SaveInstance2）に戻し、アタッチし直して設定ファイルに保存する
        /// </summary>
        public void LoadCurrentConditionOnScreen2()
        {
            CurrentCondition.LoadInstance2();
            ChangeAttachFileAndSaveToXml();
        }

        /// <summary>
        /// 保存しておいた現場条件（SaveInstance3）に戻し、アタッチし直して設定ファイルに保存する
        /// </summary>
        public void LoadCurrentConditionOnScreen3()
        {
            CurrentCondition.LoadInstance3();
            ChangeAttachFileAndSaveToXml();
        }

        /// <summary>
        /// 報告会社と選択中の工事をDBから読み直して設定ファイルに保存する
        /// （会社・工事が削除されていれば選択を外す）
        /// </summary>
        public void SaveToXmlFileResetCurrentSelectingFromDb()
        {
            // Attaches first so that the separate connection below sees the current files. The
            // call at the end attaches again and saves whatever this check changed.
            ChangeAttachFileAndSaveToXml();
            var model = new BaseModel();
            // Passing null creates a second control, so CurrentDbControl is neither closed nor
            // replaced by the lookups.
            var dbControl = AttachDbControl(null, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword);
            try
            {
                dbControl.OpenDb("SaveToXmlFileResetCurrentSelectingFromDb");
                DataTable dtCompany = model.GetCompanyData(dbControl, CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, CurrentCondition.ReportingCompanyBranchCode);
                if (dtCompany.Rows.Count == 0)
                {
                    // 報告会社がなくなった時は登録会社に戻す
                    CurrentCondition.InitializeCompanyInformation();
                }
                else
                {
                    DataRow company = dtCompany.Rows[0];
                    // Only the descriptive fields are refreshed. The company code and branch code
                    // stay as they were.
                    CurrentCondition.ReportingCompanyBranchBusinessCode = company["branch_business_code"].ToString();
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuName = company["kyosai_keiyaku_name"].ToString();
                    CurrentCondition.ReportingCompanyCompanyNameAlias = company["company_name_alias"].ToString();
                }

                // With no construction selected, only the company is checked.
                if (!string.IsNullOrEmpty(CurrentCondition.SelectedConstructionCode))
                {
                    DataTable dtConstruction = model.GetConstructionDataOne(dbControl, GetSelectedConstructionKeyMap());
                    if (dtConstruction.Rows.Count == 0)
                    {
                        // A construction missing from the DB clears the whole construction
                        // selection.
                        CurrentCondition.InitializeConstructionInformation();
                    }
                    else
                    {
                        DataRow construction = dtConstruction.Rows[0];
                        // Named arguments update only these fields. The codes used for the lookup
                        // stay unchanged.
                        CurrentCondition.SetConstructionAllInformationForUpdatePartially(
                            primaryKyosaiKeiyakuName: construction["kyosai_keiyaku_name"].ToString(),
                            primaryKyoasaiKeiyakuNameAlias: construction["company_name_alias"].ToString(),
                            constructionName: construction["construction_name"].ToString(),
                            constructionNameAlias: construction["construction_name_alias"].ToString(),
                            startingDate: construction["construction_starting_date"].ToString(),
                            completionDate: construction["construction_completion_date"].ToString(),
                            cutoffDay: construction["cutoff_date"].ToString(),
                            reportType: construction["report_type"].ToString(),
                            electronicApplicationStatus: construction["electronic_application_status"].ToString(),
                            applicationConstructionCode: construction["application_construction_code"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is only logged. The DB is still closed, and the final attach and save
                // still run with whatever was updated before the failure.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
            }
            finally
            {
                dbControl.CloseDb("SaveToXmlFileResetCurrentSelectingFromDb");
            }
            ChangeAttachFileAndSaveToXml();
        }

        /// <summary>
        /// 設定画面の内容（報告会社・印鑑・パスワード変更）を現場条件に設定する
        /// </summary>
        /// <returns>成功すればtrue</returns>
        public bool SaveCurrentConditionAtSettingForm(string reportingCompanyCode, string reportingBranchCode, string reportingBranchBusinessCode,
            string reportingCompanyName, string reportingCompanyNameAlias, string reportingCorporateNumber, bool isCcusStampCircle, bool isPasswordEachTime)
        {
            try
            {
                // Each checkbox is stored as one of two constants, not as a boolean.
                CurrentCondition.CcusStampCircleDecoration = isCcusStampCircle ? ApplicationConstants.CcusStampCircleDecorationCircle : ApplicationConstants.CcusStampCircleDecorationNone;
                CurrentCondition.PasswordChange = isPasswordEachTime ? ApplicationConstants.PasswordChangeEachTime : ApplicationConstants.PasswordChangeNoChange;

                // 報告会社が変わった時だけ工事の選択を外して接続し直す
                if (CurrentCondition.ReportingCompanyKyosaiKeiyakuCode != reportingCompanyCode || CurrentCondition.ReportingCompanyBranchCode != reportingBranchCode)
                {
                    // The company changed, so the construction is cleared and the DB reattached.
                    // saveToXml is false, so the settings file is not written here.
                    ChangeCompanyConnection(reportingCompanyCode, reportingBranchCode, reportingBranchBusinessCode, reportingCompanyName, reportingCompanyNameAlias, reportingCorporateNumber, false);
                }
                else
                {
                    // The company and branch are the same, so only the descriptive fields change
                    // and the construction selection is kept.
                    CurrentCondition.ReportingCompanyBranchBusinessCode = reportingBranchBusinessCode;
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuName = reportingCompanyName;
                    CurrentCondition.ReportingCompanyCompanyNameAlias = reportingCompanyNameAlias;
                    CurrentCondition.ReportingCompanyCorporateNumber = reportingCorporateNumber;
                }
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // Returns false on any exception, even when some fields were already set.
                return false;
            }
            return true;
        }
        #endregion

        #region DB接続
        /// <summary>
        /// 指定のDBファイルを開くDB制御を作り、現場条件のインデックス・会社・工事・一時DBをアタッチする
        /// </summary>
        /// <param name="dbControl">今までのDB制御（差し替えて捨てる）</param>
        /// <param name="dbFilePath">開くDBファイル</param>
        /// <param name="password">パスワード</param>
        /// <param name="closeCurrent">今までのDB制御を閉じるか（falseなら呼出元が閉じている）</param>
        /// <returns>新しいDB制御</returns>
        public DbControl AttachDbControl(DbControl dbControl, string dbFilePath, string password, bool closeCurrent = true)
        {
            // 今までの接続が残っていれば閉じる（工事DBへの接続が続かないように）
            if (dbControl != null && closeCurrent)
            {
                // When closeCurrent is false the old control is left untouched. With a null
                // control nothing is closed.
                dbControl.CloseDb("AttachDbControl");
            }

            var c = CurrentCondition;
            var pathList = new List<string>();
            var nameList = new List<string>();
            var passwordList = new List<string>();
            // The order is index, company, construction, temporary. When dbFilePath is the company
            // DB itself, that entry is skipped, leaving at most three attachments.
            AddAttachDb(pathList, nameList, passwordList, dbFilePath, c.IndexDbFilePath, AttachNameIndex, c.IndexDbPassword);
            AddAttachDb(pathList, nameList, passwordList, dbFilePath, c.CompanyDbFilePath, AttachNameCompany, c.CompanyDbPassword);
            AddAttachDb(pathList, nameList, passwordList, dbFilePath, c.ConstructionDbFilePath, AttachNameConstruction, c.ConstructionDbPassword);
            AddAttachDb(pathList, nameList, passwordList, dbFilePath, c.TemporaryDbFilePath, AttachNameTemporary, c.TemporaryDbPassword);

            // ATTACHしたDBは、DB制御が開き直すたびにATTACHし直す
            var newDbControl = new DbControl(dbFilePath, password);
            try
            {
                newDbControl.OpenDb("AttachDbControl");
                // The three lists are filled together, so entry i of each describes the same
                // attachment.
                newDbControl.ExecuteQueries(InitializeDatabaseSql.GetSqlCreateAttachCommandList(pathList, nameList, passwordList));
            }
            finally
            {
                // The control is closed even when the attach commands fail. The exception still
                // reaches the caller, and ChangeAttachFileAndSaveToXml catches it.
                newDbControl.CloseDb("AttachDbControl");
            }
            // The control is returned closed, and each later OpenDb re-runs the attachments, as
            // the comment above says.
            return newDbControl;
        }

        /// <summary>
        /// アタッチするDBを追加する（開くDB自身と存在しないファイルは除く）
        /// </summary>
        private static void AddAttachDb(List<string> pathList, List<string> nameList, List<string> passwordList,
            string mainDbFilePath, string dbFilePath, string name, string password)
        {
            // Paths are compared as full paths, ignoring case, so a relative path and an absolute
            // path to the main file still match.
            if (!File.Exists(dbFilePath) || string.Equals(Path.GetFullPath(dbFilePath), Path.GetFullPath(mainDbFilePath), StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            pathList.Add(dbFilePath);
            nameList.Add(name);
            // A null password becomes an empty string so that the password list has no null
            // entries.
            passwordList.Add(password ?? "");
        }

        /// <summary>
        /// 報告会社を切り替え、工事の選択を外してDBをアタッチし直す
        /// </summary>
        /// <param name="saveToXml">設定ファイルに保存するか</param>
        public void ChangeCompanyConnection(string kyosaiKeiyakuCode, string branchCode, string branchBusinessCode,
            string kyosaiKeiyakuName, string companyNameAlias, string corporateNumber, bool saveToXml = true)
        {
            CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = kyosaiKeiyakuCode;
            CurrentCondition.ReportingCompanyBranchCode = branchCode;
            CurrentCondition.ReportingCompanyBranchBusinessCode = branchBusinessCode;
            CurrentCondition.ReportingCompanyKyosaiKeiyakuName = kyosaiKeiyakuName;
            CurrentCondition.ReportingCompanyCompanyNameAlias = companyNameAlias;
            CurrentCondition.ReportingCompanyCorporateNumber = corporateNumber;
            // A company change always clears the selected construction before the reattach.
            CurrentCondition.InitializeConstructionInformation();

            if (saveToXml)
            {
                ChangeAttachFileAndSaveToXml();
            }
            else
            {
                // Reattaches without writing settings. The caller decides when to save.
                CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword);
            }
        }

        /// <summary>
        /// 工事を切り替え、工事DBをアタッチし直す（工事DBがなければ作る）
        /// </summary>
        public void ChangeConstructionConnection(string kyosaiKeiyakuCode, string branchCode, string constructionCode)
        {
            string dir;
            // The lookup key is the reporting company and branch from CurrentCondition plus the
            // contractor and construction being switched to.
            string fileName = GetConstructionDbFileName(CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, CurrentCondition.ReportingCompanyBranchCode,
                kyosaiKeiyakuCode, branchCode, constructionCode, out dir);
            // An empty name means the index has no entry, so the DB file is created and registered
            // before the switch.
            if (string.IsNullOrEmpty(fileName))
            {
                CreateConstructionDbFile(CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, CurrentCondition.ReportingCompanyBranchCode,
                    kyosaiKeiyakuCode, branchCode, constructionCode);
            }

            // Only the three key fields are set here, and the names and dates are left as they
            // were.
            CurrentCondition.SetConstructionAllInformationForUpdatePartially(
                primaryKyosaiKeiyakuCode: kyosaiKeiyakuCode, primaryBranchCode: branchCode, constructionCode: constructionCode);
            // Reattaches after the keys change, so the construction DB path used for the
            // attachment follows the new selection.
            CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword);
        }
        #endregion

        #region DBファイル
        /// <summary>
        /// インデックスDBから会社DBのファイル名を取得する
        /// </summary>
        /// <param name="dir">会社DBのフォルダ名</param>
        /// <returns>ファイル名（登録がなければ空）</returns>
        public string GetCompanyDbFileName(string kyosaiKeiyakuCode, string branchCode, out string dir)
        {
            var map = new HashMap();
            map.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
            map.Put("branch_code", branchCode);
            // The select delegate runs inside GetDbFileName against its own index connection.
            return GetDbFileName(dbControl => new BaseModel().GetCompanyFileInfo(dbControl, map), out dir);
        }

        /// <summary>
        /// インデックスDBから工事DBのファイル名を取得する
        /// </summary>
        /// <param name="dir">工事DBのフォルダ名</param>
        /// <returns>ファイル名（登録がなければ空）</returns>
        public string GetConstructionDbFileName(string reporterKyosaiKeiyakuCode, string reporterBranchCode,
            string kyosaiKeiyakuCode, string branchCode, string constructionCode, out string dir)
        {
            var map = new HashMap();
            map.Put("ReporterKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode);
            map.Put("ReporterBranchCode", reporterBranchCode);
            map.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
            map.Put("branch_code", branchCode);
            map.Put("construction_code", constructionCode);
            return GetDbFileName(dbControl => new BaseModel().GetConstructionFileInfo(dbControl, map), out dir);
        }

        /// <summary>
        /// インデックスDBを開いてファイル情報（folder_name, file_name）を読む
        /// </summary>
        private string GetDbFileName(Func<DbControl, DataTable> select, out string dir)
        {
            // dir is set before every early return, so callers always receive a value.
            dir = "";
            // インデックスDBがまだない時（起動時の作成前）は開かない（開くと空のファイルができる）
            if (!File.Exists(CurrentCondition.IndexDbFilePath))
            {
                return "";
            }
            // A direct index connection is used, not the attached CurrentDbControl.
            var indexDbControl = new DbControl(CurrentCondition.IndexDbFilePath, CurrentCondition.IndexDbPassword);
            try
            {
                indexDbControl.OpenDb("GetDbFileName");
                DataTable dt = select(indexDbControl);
                if (dt.Rows.Count == 0)
                {
                    // No registration row gives an empty file name, and dir stays empty as well.
                    return "";
                }
                // Only the first row is read when several rows match.
                dir = dt.Rows[0]["folder_name"].ToString();
                return dt.Rows[0]["file_name"].ToString();
            }
            finally
            {
                // Closed even when the select throws. The exception is not caught here.
                indexDbControl.CloseDb("GetDbFileName");
            }
        }

        /// <summary>
        /// 工事DB（報告会社_支店_元請_支店_工事番号.sqlite3）を作り、インデックスDBに登録する
        /// </summary>
        /// <returns>成功（既にある時も）ならtrue</returns>
        public bool CreateConstructionDbFile(string reporterKyosaiKeiyakuCode, string reporterBranchCode,
            string kyosaiKeiyakuCode, string branchCode, string constructionCode)
        {
            // 呼出元の接続を閉じないよう、別の接続で登録する
            var dbControl = AttachDbControl(null, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword);
            try
            {
                dbControl.OpenDb("CreateConstructionDbFile");
                // The index registration runs in a transaction on this separate connection.
                dbControl.BeginTransaction();
                if (!CreateConstructionDbFile2(reporterKyosaiKeiyakuCode, reporterBranchCode, kyosaiKeiyakuCode, branchCode, constructionCode,
                    dbControl, CurrentCondition.DefaultConstructionDbPassword))
                {
                    // A false result rolls the registration back.
                    dbControl.RollbackTransaction();
                    return false;
                }
                dbControl.CommitTransaction();
                return true;
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // An exception also rolls back, and the method returns false.
                dbControl.RollbackTransaction();
                return false;
            }
            finally
            {
                dbControl.CloseDb("CreateConstructionDbFile");
            }
        }

        /// <summary>
        /// 工事DBを作り、呼出元が開いているDB制御（インデックスDBをアタッチ済み）で登録する
        /// </summary>
        /// <returns>成功（既にある時も）ならtrue</returns>
        public bool CreateConstructionDbFile2(string reporterKyosaiKeiyakuCode, string reporterBranchCode,
            string kyosaiKeiyakuCode, string branchCode, string constructionCode, DbControl dbControl, string password)
        {
            string dir;
            // A construction that is already registered counts as success, and no file is created.
            if (!string.IsNullOrEmpty(GetConstructionDbFileName(reporterKyosaiKeiyakuCode, reporterBranchCode, kyosaiKeiyakuCode, branchCode, constructionCode, out dir)))
            {
                return true;
            }

            // 工事フォルダ/年度/報告会社_支店_元請_支店_工事番号.sqlite3
            string fiscalYearStr = DateTime.Now.Year.ToString();
            // Codes A, B, C, D and E give the file name "A_B_C_D_E.sqlite3".
            string dbFileName = string.Join("_", reporterKyosaiKeiyakuCode, reporterBranchCode, kyosaiKeiyakuCode, branchCode, constructionCode) + ".sqlite3";
            string dbFilePath = Path.Combine(Path.Combine(CurrentCondition.ConstructionsDirectoryPath, fiscalYearStr), dbFileName);

            int errCode;
            // An invalid file name is logged as a warning with its error code and returns false
            // before any folder is made.
            if (!BrisaTra.Util.IsValidFileName(dbFilePath, out errCode))
            {
                NLogger.Warn("CreateConstructionDbFile() Create construction database failed. reason = " + errCode.ToString());
                return false;
            }
            // The year folder is created when it does not exist yet.
            Directory.CreateDirectory(Path.GetDirectoryName(dbFilePath));

            var createDbResult = new InitializeDatabaseModel().InitializeDatabase(InitializeDatabaseSql.GetSqlCreateTableForWorkingHistory(), dbFilePath, password, false);
            // Only the Error result stops the method. Any other result goes on to registration.
            if (InitializeDatabaseModel.InitializeDatabaseResult.Error == createDbResult)
            {
                NLogger.Error("Create construction database failed. path = " + dbFilePath);
                return false;
            }

            // The registration goes through the caller's dbControl, so it belongs to whatever
            // transaction that caller has open.
            new BaseModel().CreateConstructionInformation(dbControl, reporterKyosaiKeiyakuCode, reporterBranchCode, kyosaiKeiyakuCode, branchCode,
                constructionCode, fiscalYearStr, dbFileName, CurrentCondition.UserName);
            return true;
        }
        #endregion
    }
}
