/*
 * Backs up and restores the app's data folders through a zip file. Each button picks a path with a
 * file dialog, stores it in Map, then calls BackUp or Restore. Both stage files in a work folder
 * under the temporary directory, run ZipFileArchive, and delete that folder in finally. Both
 * return false instead of throwing, and the handler shows a warning or info message by ID. A
 * successful backup stores today as LastBackUpDate; a successful restore reloads the settings XML
 * and reattaches the databases. Closing is routed once through FormHandling.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NLog;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Ver2010;
using RensaRix.View.Helper;
using RensaRix.ViewModel;
using ZipFileArchiver;

namespace RensaRix.View.Ver2010
{
    /// <summary>
    /// バックアップ復元画面
    /// </summary>
    /// <remarks>
    /// The menus open it when a backup is due (C0060) and the bulk-import screens open it before
    /// an import. A backup is one zip of the data folders under appdata (companies, constructions,
    /// index, setting); restoring extracts such a zip and copies those folders back over appdata.
    /// </remarks>
    public partial class BackUpForm : RensaRix.View.Ver2207.SizableBaseForm
    {
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// バックアップ対象のフォルダ（appdata 配下）
        /// </summary>
        private static readonly string[] BackUpFolderNames = { "companies", "constructions", "index", "setting" };

        private readonly BaseViewModel _viewModel;
        private readonly BackUpFormModel _model;
        /// <summary>
        /// False until the first close attempt has been handed to FormHandling; see
        /// BackUpForm_FormClosing.
        /// </summary>
        private bool _canCloseForm;

        /// <summary>
        /// 画面間のパラメータ
        /// </summary>
        public HashMap Map { get; set; }

        public BackUpForm()
        {
            InitializeComponent();
            CancelFirstFlag();
            Map = new HashMap();
            _viewModel = new BaseViewModel();
            _model = new BackUpFormModel { Map = Map };
        }

        private void BackUpForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> BackUpForm.BackUpForm_Load ");

            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle(Define.ApplicationConstants.FormTitleBackUpForm, true);
        }

        private void BackUpForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> BackUpForm.BackUpForm_FormClosing ");

            if (_canCloseForm)
            {
                return;
            }
            // The first close, whether from the button, the title bar or anywhere else, is
            // cancelled and passed to FormHandling's CloseStackedTopForm. Once the flag is set,
            // the next close proceeds normally.
            e.Cancel = true;
            _canCloseForm = true;
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> BackUpForm.UiButtonClose_Click ");

            Close();
        }

        private void UiButtonBackUp_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> BackUpForm.UiButtonBackUp_Click ");

            using (var dialog = new SaveFileDialog())
            {
                dialog.Filter = "Zipファイル(*.zip)|*.zip";
                // The suggested name is backup_ plus a 14-digit local timestamp, so two backups
                // share a default name only if made within the same second.
                dialog.FileName = "backup_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".zip";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // Map keeps the chosen path under backup_file_path after the dialog is disposed.
                Map.Put("backup_file_path", dialog.FileName);
            }

            if (!BackUp(Map.Get("backup_file_path")))
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0144");
                return;
            }
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0019");
        }

        private void UiButtonRestore_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> BackUpForm.UiButtonRestore_Click ");

            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = "Zipファイル(*.zip)|*.zip";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                Map.Put("restore_file_path", dialog.FileName);
            }

            // Restoring overwrites files in appdata, so the user must answer Yes to C0076 before
            // anything is extracted.
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0076") != DialogResult.Yes)
            {
                return;
            }

            if (!Restore(Map.Get("restore_file_path")))
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0189");
                return;
            }
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0002");
        }

        /// <summary>
        /// appdata のデータフォルダを1つのzipファイルに保存する
        /// </summary>
        /// <param name="zipFilePath">保存先zipファイル</param>
        /// <returns>true=成功</returns>
        private bool BackUp(string zipFilePath)
        {
            var cc = _viewModel.CurrentCondition;
            // The work folder name is fixed; any leftover from an earlier run is removed first,
            // and removed again in finally.
            var workDir = Path.Combine(cc.TemporaryDirectoryPath, "backup");
            try
            {
                if (Directory.Exists(workDir)) Directory.Delete(workDir, true);
                foreach (var name in BackUpFolderNames)
                {
                    var source = Path.Combine(cc.AppDataDirectory, name);
                    // Missing folders are skipped. If none exist, workDir is never created, so the
                    // WriteAllText below throws and the catch turns that into false.
                    if (Directory.Exists(source)) CopyDirectory(source, Path.Combine(workDir, name));
                }
                // ZipFileArchive は直下にファイルのあるフォルダしか圧縮しないので、作成日時を書いたファイルを置く
                File.WriteAllText(Path.Combine(workDir, "backup.txt"), DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                var archive = new ZipFileArchive(workDir);
                // Any non-zero result is treated as failure, and LastBackUpDate is left unchanged.
                if (archive.ExecuteCompress(zipFilePath, "", "") != 0)
                {
                    return false;
                }

                // 次回のバックアップ案内は今日から数える
                cc.LastBackUpDate = DateTime.Today.ToString("yyyy/MM/dd");
                // Persists the new LastBackUpDate. If this throws, the zip already exists but the
                // method still returns false.
                _viewModel.SaveXmlFileFromCurrentCondition();
                return true;
            }
            catch (Exception ex)
            {
                // Errors are only logged; the caller reports failure with W0144.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                return false;
            }
            finally
            {
                if (Directory.Exists(workDir)) Directory.Delete(workDir, true);
            }
        }

        /// <summary>
        /// バックアップのzipファイルから appdata のデータフォルダを復元する
        /// </summary>
        /// <param name="zipFilePath">バックアップのzipファイル</param>
        /// <returns>true=成功、false=バックアップでないか失敗</returns>
        private bool Restore(string zipFilePath)
        {
            var cc = _viewModel.CurrentCondition;
            var workDir = Path.Combine(cc.TemporaryDirectoryPath, "restore");
            try
            {
                if (Directory.Exists(workDir)) Directory.Delete(workDir, true);
                // Created explicitly because extraction targets it, and here no copy step creates
                // it.
                Directory.CreateDirectory(workDir);
                var archive = new ZipFileArchive(workDir);
                // Extracts into workDir; a non-zero result fails before anything in appdata
                // changes.
                if (archive.ExecuteExtrace(zipFilePath, workDir, "", "") != 0)
                {
                    return false;
                }
                // 索引とsettingのないzipはバックアップではない
                if (!Directory.Exists(Path.Combine(workDir, "index")) || !Directory.Exists(Path.Combine(workDir, "setting")))
                {
                    return false;
                }
                // Files are copied over existing ones. Files in appdata that are absent from the
                // zip stay in place, and folders missing from the zip are left untouched.
                foreach (var name in BackUpFolderNames)
                {
                    var source = Path.Combine(workDir, name);
                    if (Directory.Exists(source)) CopyDirectory(source, Path.Combine(cc.AppDataDirectory, name));
                }

                // 復元した設定を読み直し、選択中の会社・工事のDBをアタッチし直す
                _viewModel.SetCurrentConditionFromXmlFile(_viewModel.ReadSettingXml());
                // An exception from here on comes after appdata has already been overwritten, so a
                // false result does not mean appdata is unchanged.
                _viewModel.ChangeAttachFileAndSaveToXml();
                return true;
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                return false;
            }
            finally
            {
                // The extracted copy is deleted on every path, including the early returns for a
                // failed extract or a zip without index and setting.
                if (Directory.Exists(workDir)) Directory.Delete(workDir, true);
            }
        }

        /// <summary>
        /// フォルダを中身ごと上書きコピーする
        /// </summary>
        private static void CopyDirectory(string source, string destination)
        {
            // CreateDirectory also creates missing parent folders, which is how BackUp gets
            // workDir itself created.
            Directory.CreateDirectory(destination);
            foreach (var file in Directory.GetFiles(source))
            {
                // true overwrites any file of the same name at the destination.
                File.Copy(file, Path.Combine(destination, Path.GetFileName(file)), true);
            }
            foreach (var dir in Directory.GetDirectories(source))
            {
                // Recurses so that nested folders are copied at every depth.
                CopyDirectory(dir, Path.Combine(destination, Path.GetFileName(dir)));
            }
        }
    }
}
