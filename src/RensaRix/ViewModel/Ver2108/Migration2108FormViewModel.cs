using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using RensaRix.Common;
using System.Data;
using RensaRix.View.Ver2108;
using BrisaTra;
using RensaRix.Define;
using RensaRix.Model.Ver2108;
using SqliteController;
using RensaRix.Model.Sql;
using RensaRix.Model;

namespace RensaRix.ViewModel.Ver2108
{
    /// <summary>
    /// Migration 2108 data difinition.
    /// </summary>
    public class Migration2108FormViewModel : BaseViewModel
    {
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        ///<summary>Event No of No Error </summary>
        public const int EventNoError = 1;

        ///<summary>Event No of No Existing File </summary>
        public const int EventNoFileExists = 12;

        ///<summary>Event No of File Name Error </summary>
        public const int EventFileNameError = 13;

        ///<summary>Event No of File Version Error </summary>
        public const int EventFileVersionError = 14;

        ///<summary>Event No of File And Folder Structure Error </summary>
        public const int EventFileAndFolderStructureError = 15;

        ///<summary>Event No of General Error </summary>
        public const int EventGeneralError = 999;

        ///<summary>Event No of Show Progress Bar On Loading </summary>
        public const int EventShowProgressBarOnLoading = 101;

        ///<summary>Event No of Show Progress Bar On Migrating </summary>
        public const int EventShowProgressBarOnMigrating = 102;

        ///<summary>Event No of Show Progress Bar On Deleting Files </summary>
        public const int EventShowProgressBarOnDeletingFiles = 103;

        ///<summary>Event No of Migration Success </summary>
        public const int MigrationSuccess = 80;

        ///<summary>Event No of Migration Failure </summary>
        public const int MigrationFailure = 90;

        ///<summary>Event No of Dletion Failure </summary>
        public const int DeletionFailure = 91;

        ///<summary>Event No of Migration And Deletion End </summary>
        public const int MigrationAndDeletionEnd = 99;

        /// <summary>
        /// Confirm thread.
        /// </summary>
        private Thread _confirmThread;

        /// <summary>
        /// Migration 2108 data model object.
        /// </summary>
        private Migration2108FormModel _model;

        /// <summary>
        /// Value information in human readable form to be do migration.
        /// </summary>
        public string InformationValue01;

        /// <summary>
        /// Value information in human readable form to be do migration.
        /// </summary>
        public string InformationValue02;

        /// <summary>
        /// Value information in human readable form to be do migration.
        /// </summary>
        public string InformationValue03;

        /// <summary>
        /// Value information in human readable form to be do migration.
        /// </summary>
        public string InformationValue04;

        /// <summary>
        /// Value information in human readable form to be do migration.
        /// </summary>
        public string InformationValue05;

        /// <summary>
        /// Data migration start date time.
        /// </summary>
        public DateTime MigrationStartDateTime;

        /// <summary>
        /// Get or Set Map.
        /// </summary>
        public HashMap Map { get; set; }

        /// <summary>
        /// Set Form.
        /// </summary>
        public Form Form { private get; set; }

        /// <summary>
        /// Constructor of Migration2108FormViewModel.
        /// </summary>
        public Migration2108FormViewModel()
        {
            Map = new HashMap();
            this._model = new Migration2108FormModel();
        }

        /// <summary>
        /// Confirm migration data in a background thread.
        /// </summary>
        /// <param name="filePath">Migration data file path.</param>
        public void EventConfirmMigrationData(string filePath)
        {
            // Each of these Event methods puts its work on a background thread so the form stays
            // responsive. Results come back only through EventDelegation codes.
            _confirmThread = new Thread(delegate ()
            {
                ConfirmMigrationData(filePath);
            });

            // Background threads do not keep the process alive, so closing the app can cut off a
            // confirm, migrate or delete that is still running.
            _confirmThread.IsBackground = true;
            _confirmThread.Start();
        }

        /// <summary>
        /// Migration to the new data.
        /// </summary>
        /// <param name="filePath">Migration data file path.</param>
        public void EventRunMigration(string filePath)
        {
            // This reuses _confirmThread, so starting a new step replaces the reference to any
            // earlier thread without waiting for it to finish.
            _confirmThread = new Thread(delegate ()
            {
                MigrateData(filePath);
            });

            _confirmThread.IsBackground = true;
            _confirmThread.Start();
        }

        /// <summary>
        /// Delete old data.
        /// </summary>
        /// <param name="filePath">Migration data file path.</param>
        public void EventRunDeleteOldFiles(string filePath)
        {
            _confirmThread = new Thread(delegate ()
            {
                DeleteFiles(filePath);
            });

            _confirmThread.IsBackground = true;
            _confirmThread.Start();
        }

        /// <summary>
        /// Return file path of file drop event.
        /// </summary>
        /// <param name="e">DragEventArgs object.</param>
        /// <returns>Execution file path.</returns>
        public string GetFilePathWithFileDrop(DragEventArgs e)
        {
            // Only the first dropped path is used. If several files are dropped, the rest are
            // ignored.
            var filePath = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];
            var fileExists = Path.GetExtension(filePath);

            // The extension match is case sensitive, so ".LNK" is not resolved and the shortcut
            // path itself is returned.
            if (".lnk" == fileExists)
            {
                var shell = new IWshRuntimeLibrary.WshShell();
                return ((IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(filePath)).TargetPath.ToString();
            }

            return filePath;
        }

        /// <summary>
        /// Confirm migration data.
        /// </summary>
        /// <param name="filePath">Migration data file path.</param>
        private void ConfirmMigrationData(string filePath)
        {
            //  必須となる最低限のバージョンを設定
            string[] minimumRequiredProductVersion = { "2201", "" };
            // Element 0 is the fixed minimum "2201". Element 1 takes the major part before the
            // first dot of this product's version, and stays empty if that version is empty.
            string productVersion = ApplicationCommon.GetProductVersion();
            if (!string.IsNullOrEmpty(productVersion))
            {
                string[] splitProductVersion = productVersion.Split('.');
                minimumRequiredProductVersion[1] = splitProductVersion[0];
            }

            int fileCheckResult = this._model.FileCheck(filePath, "就労実績報告作成ツール.exe", @"app\system\f45.exe", minimumRequiredProductVersion);
            // The model's result codes do not line up with the event numbers: model 11 maps to
            // event 12, 12 to 13, and 13 to 14. Any other non-1 code is reported as a missing
            // file.
            if (fileCheckResult != 1)
            {
                switch (fileCheckResult)
                {
                    case 11:
                        EventDelegation(EventNoFileExists);
                        break;
                    case 12:
                        EventDelegation(EventFileNameError);
                        break;
                    case 13:
                        InformationValue01 = this._model.FileVersion;
                        EventDelegation(EventFileVersionError);
                        break;
                    default:
                        EventDelegation(EventNoFileExists);
                        break;
                }

                return;
            }

            EventDelegation(EventShowProgressBarOnLoading);
            // This short pause lets the form show the progress bar before the blocking information
            // read starts.
            Thread.Sleep(500);

            // The information fields are set even when the read fails, so the form can still show
            // whatever the model gathered.
            bool getInformationResult = this._model.GetMigrationDataInformation(filePath, @"app\system\f45.exe", true, @"appdata\setting\setting.xml", @"appdata\index");

            //  Set ProductVersion.
            this.InformationValue01 = this._model.FileVersion;
            //  Set RegisteredCompanyName.
            this.InformationValue02 = this._model.RegisteredCompanyName;
            //  Set LatestDateTime.
            this.InformationValue03 = this._model.LatestDateTime;
            //  Set TotalFileSize.
            this.InformationValue04 = this._model.TotalFileSize;

            if (getInformationResult)
            {
                EventDelegation(EventNoError);
            }
            else
            {
                EventDelegation(EventFileAndFolderStructureError);
            }
        }

        /// <summary>
        /// Migrate data.
        /// </summary>
        /// <param name="filePath">Migration data file path.</param>
        private void MigrateData(string filePath)
        {
            EventDelegation(EventShowProgressBarOnMigrating);
            Thread.Sleep(500);

            bool getDataInformationResult = this._model.GetMigrationDataInformation(filePath, @"app\system\f45.exe", true, @"appdata\setting\setting.xml", @"appdata\index");
            // The total size is read before the failure check and is passed to RunMigration so the
            // migration can work out progress or space.
            long totalFileSizeByte = this._model.TotalFileSizeByte;
            if (!getDataInformationResult)
            {
                EventDelegation(MigrationFailure);
                return;
            }

            int runMigrationResult = this._model.RunMigration(filePath, CurrentCondition.AppDataDirectory, CurrentCondition.LocalTopDirectory, totalFileSizeByte);
            // For source data at version 2201, the index database is initialised after a
            // successful RunMigration. If that fails, the code is forced to 26 so the later steps
            // are skipped.
            if (runMigrationResult == 20 && this._model.FileVersion.Contains("2201"))
            {
                NLogger.Info("データ移行開始");
                InitializeDatabaseModel model = new InitializeDatabaseModel();
                List<string> createTableSql = InitializeDatabaseSql.GetSqlCreateTableForIndex();
                SqliteController.DbControl.CreateDbModeEnum createDbMode = SqliteController.DbControl.CreateDbModeEnum.Normal;
                if (model.InitializeDatabase(createTableSql, CurrentCondition.IndexDbFilePath, CurrentCondition.IndexDbPassword, true, createDbMode) == InitializeDatabaseModel.InitializeDatabaseResult.Error)
                {
                    runMigrationResult = 26;
                }
            }

            // 20 is the success code that runs through the chain. Each step runs only if every
            // step before it returned 20, and the first non-20 code becomes the failure reason.
            if (runMigrationResult == 20)
            {
                runMigrationResult = this.UpdateSettingXml();
            }

            if (runMigrationResult == 20)
            {
                runMigrationResult = this.DbFilesDelete();
            }

            if (runMigrationResult == 20)
            {
                NLogger.Info("データ移行正常終了 データ移行開始日時："+ this.MigrationStartDateTime.ToString());
                EventDelegation(MigrationSuccess);
            }
            else
            {
                NLogger.Error("データ移行異常終了 データ移行開始日時：" + this.MigrationStartDateTime.ToString());
                // The failing step's code goes along with the failure event, so the form can show
                // which step failed.
                EventDelegation(MigrationFailure, runMigrationResult.ToString());
            }
        }

        /// <summary>
        /// Removes company and construction files that have no matching database row. Any exception
        /// returns DeletionFailure (91) instead of 20.
        /// </summary>
        private int DbFilesDelete()
        {
            int ret = 20;
            try
            {
                // The DB is opened once here so both searches share one connection. If an
                // exception occurs, the close below is skipped.
                CurrentCondition.CurrentDbControl.OpenDb("");

                CompanyDbFileDelete();
                ConstructionDbFileDelete();

                CurrentCondition.CurrentDbControl.CloseDb("");
            }
            catch (Exception)
            {
                return DeletionFailure;
            }

            return ret;
        }

        /// <summary>
        /// Deletes every file under the companies directory whose path contains neither "default"
        /// nor a FOLDER_NAME\FILE_NAME pair from the company rows.
        /// </summary>
        private void CompanyDbFileDelete()
        {
            string exeptionDirectoryName = "default";
            DataTable dataTable = this._model.SearchCompanyFile(CurrentCondition.CurrentDbControl);
            string[] files = Directory.GetFiles(CurrentCondition.CompaniesDirectoryPath, "*", SearchOption.AllDirectories);
            for (int i = 0; i < files.Length; i++)
            {
                string file = files[i];
                // This is a substring test on the full path, so any path containing "default"
                // anywhere is kept, not only the default folder.
                if (!file.Contains(exeptionDirectoryName))
                {
                    bool flag = false;
                    foreach (DataRow row in dataTable.Rows)
                    {
                        string folderName = row["FOLDER_NAME"].ToString();
                        string fileName = row["FILE_NAME"].ToString();
                        string path = Path.Combine(folderName, fileName);

                        // Matching is by substring, so a registered pair also keeps any file whose
                        // path merely contains it.
                        if(file.Contains(path))
                        {
                            flag = true;
                            break;
                        }
                    }

                    if (!flag)
                    {
                        File.Delete(file);

                        string dirName = Path.GetDirectoryName(file);
                        // The parent folder is removed only when no files remain anywhere beneath
                        // it. Any empty subfolders still present are removed along with it.
                        if (Directory.GetFiles(dirName, "*", SearchOption.AllDirectories).Length == 0)
                        {
                            Directory.Delete(dirName, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This does the same orphan-file cleanup as CompanyDbFileDelete, but against the
        /// constructions directory and the construction file rows.
        /// </summary>
        private void ConstructionDbFileDelete()
        {
            string exeptionDirectoryName = "default";
            DataTable dataTable = this._model.SearchConstructionFile(CurrentCondition.CurrentDbControl);
            string[] files = Directory.GetFiles(CurrentCondition.ConstructionsDirectoryPath, "*", SearchOption.AllDirectories);
            for (int i = 0; i < files.Length; i++)
            {
                string file = files[i];
                if (!file.Contains(exeptionDirectoryName))
                {
                    bool flag = false;
                    foreach (DataRow row in dataTable.Rows)
                    {
                        string folderName = row["FOLDER_NAME"].ToString();
                        string fileName = row["FILE_NAME"].ToString();
                        string path = Path.Combine(folderName, fileName);

                        if (file.Contains(path))
                        {
                            flag = true;
                            break;
                        }
                    }

                    if (!flag)
                    {
                        File.Delete(file);

                        string dirName = Path.GetDirectoryName(file);
                        if (Directory.GetFiles(dirName, "*", SearchOption.AllDirectories).Length == 0)
                        {
                            Directory.Delete(dirName, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delete files.
        /// </summary>
        /// <param name="filePath">Migration data file path.</param>
        private void DeleteFiles(string filePath)
        {
            EventDelegation(EventShowProgressBarOnDeletingFiles);
            Thread.Sleep(500);

            try
            {
                // This removes the whole folder that contains the dropped file, not just the file.
                // Both a false return and an exception are reported as DeletionFailure.
                if (!BrisaTra.Util.DeleteDirectory(Path.GetDirectoryName(filePath)))
                {
                    EventDelegation(DeletionFailure);
                    return;
                }
            }
            catch (Exception)
            {
                EventDelegation(DeletionFailure);
                return;
            }

            EventDelegation(MigrationAndDeletionEnd);
        }


        /// <summary>
        /// Update setting xml.
        /// </summary>
        private int UpdateSettingXml()
        {
            // Returns 20 on success and MigrationFailure (90) if reading or saving the settings
            // fails, which fits the success-code chain in MigrateData.
            int ret = 20;
            try
            {
                ApplicationSetting settingXmlSt = ReadSettingXml();

                //  Update setting xml item value.
                settingXmlSt.DebugLogLevel = "3";
                settingXmlSt.LogRotation = 60;

                if (!SaveXmlFile(settingXmlSt))
                {
                    ret = MigrationFailure;
                }
            }
            catch (Exception)
            {
                ret = MigrationFailure;
            }

            return ret;
        }
    }
}
