/*
 * Drives a screen that imports an update CSV: the user picks or drops a file, asks the view model
 * to check it, then asks it to import the file. Button handlers call view model methods such as
 * EventCheckData and EventUpdateFileCopy, and the view model reports progress through
 * DelegatedEvent. CallBackDelegatedEvent turns each reported step into wait dialogs, messages,
 * information text and button states. The _confirmed flag links the two steps: only a
 * DATA_CHECK_OK result sets it, and any change to the file path clears it, so a file must be
 * checked again after every path change before it can be imported.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.View.Helper;
using RensaRix.View.Ver2207;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2207;
using NLog;
using BrisaTra;

namespace RensaRix.View
{
  public partial class CompanyNameFinderUpdateCsvImportForm : SizableBaseForm
  {
    private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();
    private readonly CompanyNameFinderUpdateCsvImportFormViewModel _viewModel;
    /// <summary>
    /// Whether the four guide labels are shown; ToggleGuideLabel flips it.
    /// </summary>
    private bool _guideFlag;
    /// <summary>
    /// Stays false until CloseForm runs, so the first FormClosing is cancelled and the close goes
    /// through CloseForm instead.
    /// </summary>
    private bool _canCloseForm;
    /// <summary>
    /// Set only by the DATA_CHECK_OK callback and cleared by UiTextFileName_TextChanged; CanImport
    /// returns it.
    /// </summary>
    private bool _confirmed;

    public CompanyNameFinderUpdateCsvImportForm()
    {
      // Controls are created before the view model is subscribed, because the callbacks write to
      // those controls.
      InitializeComponent();
      _viewModel = new CompanyNameFinderUpdateCsvImportFormViewModel();
      CancelFirstFlag();
      InitializeDelegatedAction();
    }

    #region イベント

    private void CompanyNameFinderUpdateCsvImportForm_Load(object sender, EventArgs e)
    {
      NLogger.Info($"-> {nameof(CompanyNameFinderUpdateCsvImportForm)}.{nameof(CompanyNameFinderUpdateCsvImportForm_Load)} ");
      LoadForm();
    }

    private void UiButtonManual_Click(object sender, EventArgs e)
    { 
      NLogger.Info($"-> {nameof(CompanyNameFinderUpdateCsvImportForm)}.{nameof(UiButtonManual_Click)} ");
      ToggleGuideLabel();
    }

    private void CompanyNameFinderUpdateCsvImportForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      NLogger.Info($"-> {nameof(CompanyNameFinderUpdateCsvImportForm)}.{nameof(CompanyNameFinderUpdateCsvImportForm_FormClosing)} ");
      // After CloseForm has set _canCloseForm, a later FormClosing passes through here without
      // being cancelled.
      if (_canCloseForm) return;
      e.Cancel = true;
      CloseForm();
    }

    private void UiButtonClose_Click(object sender, EventArgs e)
    {
      NLogger.Info($"-> {nameof(CompanyNameFinderUpdateCsvImportForm)}.{nameof(UiButtonClose_Click)} ");
      Close();
    }

    private void UiButtonKentaikyo_Click(object sender, EventArgs e)
    {
      NLogger.Info($"-> {nameof(CompanyNameFinderUpdateCsvImportForm)}.{nameof(UiButtonKentaikyo_Click)} ");
      Process.Start("https://www.kentaikyo.taisyokukin.go.jp/download/download08.html");
    }

    private void UiPanelDropDown_DragEnter(object sender, DragEventArgs e)
    {
      NLogger.Info($"-> {nameof(CompanyNameFinderUpdateCsvImportForm)}.{nameof(UiPanelDropDown_DragEnter)} ");
      // Only file drops get the Copy effect; other data keeps the default effect, so the panel
      // does not accept it.
      if (e.Data.GetDataPresent(DataFormats.FileDrop)) e.Effect = DragDropEffects.Copy;
    }

    private void UiPanelDropDown_DragDrop(object sender, DragEventArgs e)
    {
      NLogger.Info($"-> {nameof(CompanyNameFinderUpdateCsvImportForm)}.{nameof(UiPanelDropDown_DragDrop)} ");
      var dropPath = (string[])e.Data.GetData(DataFormats.FileDrop);
      // Only the first dropped path is used; setting the text raises UiTextFileName_TextChanged,
      // which resets the confirm state.
      uiTextFileName.Text = dropPath[0];
    }

    /// <summary>
    /// Runs on every path change, whether typed, dropped or chosen in the dialog, so a new path
    /// always needs a new check before Execute can be enabled.
    /// </summary>
    private void UiTextFileName_TextChanged(object sender, EventArgs e)
    {
      InitializeFileInformation();
      _confirmed = false;
      uiButtonConfirm.Enabled = CanConfirm();
      uiButtonExecute.Enabled = false;
    }

    private void UiButtonSelectFile_Click(object sender, EventArgs e)
    { 
      NLogger.Info($"-> {nameof(CompanyNameFinderUpdateCsvImportForm)}.{nameof(UiButtonSelectFile_Click)} ");
      SelectFile();
    }

    private void UiButtonConfirm_Click(object sender, EventArgs e)
    {
      NLogger.Info($"-> {nameof(CompanyNameFinderUpdateCsvImportForm)}.{nameof(UiButtonConfirm_Click)} ");
      ConfirmFile();
    }

    private void UiButtonExecute_Click(object sender, EventArgs e)
    {
      NLogger.Info($"-> {nameof(CompanyNameFinderUpdateCsvImportForm)}.{nameof(UiButtonExecute_Click)} ");
      ExecuteFileImport();
    }
    #endregion
    #region 非同期処理のコールバックメソッド(ViewModelからの呼び出し)

    private void InitializeDelegatedAction()
    {
      try
      {
        // Every check and import step in the view model reports back through this one handler,
        // keyed by DelegateNumber.
        _viewModel.DelegatedEvent += CallBackDelegatedEvent;
      }
      catch (Exception e)
      {
        Console.WriteLine(e);
        // Rethrowing lets the constructor fail instead of leaving a form that never receives view
        // model results.
        throw;
      }
    }

    private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
    {
      switch (e.DelegateNumber)
      {
        case (int)Const.CompanyNameFinderUpdateCsvCheck.DATA_CHECK_BEFORE:
        {
          // The UI work is marshalled from a new background thread, so this callback returns
          // without waiting for the wait dialog to be opened.
          var thread = new Thread(() =>
          {
            Invoke(new MethodInvoker(() =>
            {
              // Old file information is blanked before the new check, and SetValuesToFormControl
              // with no argument hides the information area.
              _viewModel.InfoText.Information01Value = string.Empty;
              _viewModel.InfoText.Information02Title = string.Empty;
              SetValuesToFormControl();
              CommonTools.OpenWaitDialog(this, "ファイル内容を確認しています...");
            }));
          }) { IsBackground = true };
          thread.Start();
          break;
        }
        case (int)Const.CompanyNameFinderUpdateCsvCheck.DATA_CHECK_AFTER:
        {
          CommonTools.CloseWaitDialog();
          Invoke(new MethodInvoker(() =>
          {
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0055");
            uiButtonExecute.Enabled = false;
          }));

          break;
        }
        case (int)Const.CompanyNameFinderUpdateCsvCheck.DATA_CHECK_FILE_STRUCTURE_ERROR:
        {
          CommonTools.CloseWaitDialog();
          Invoke(new MethodInvoker(() =>
          {
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0134");
            uiButtonExecute.Enabled = false;
          }));

          break;
        }
        // All four server results show the same warning and are also logged as errors with their
        // number.
        case (int)Const.CompanyNameFinderUpdateCsvCheck.DATA_CHECK_SERVER_MISMATCH: 
        case (int)Const.CompanyNameFinderUpdateCsvCheck.DATA_CHECK_SERVER_CONNECTION_ERROR:
        case (int)Const.CompanyNameFinderUpdateCsvCheck.DATA_CHECK_SERVER_TIMEOUT:
        case (int)Const.CompanyNameFinderUpdateCsvCheck.DATA_CHECK_SERVER_RESPONSE_ERROR:
        {
          CommonTools.CloseWaitDialog();
          Invoke(new MethodInvoker(() =>
          {
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0359");
            uiButtonExecute.Enabled = false;
          }));
          NLogger.Error($"-> {nameof(CompanyNameFinderUpdateCsvImportForm)}.{nameof(CallBackDelegatedEvent)}. e.DelegateNumber = {e.DelegateNumber}");

          break;
        }
        
        case (int)Const.CompanyNameFinderUpdateCsvCheck.DATA_CHECK_OUTDATED_APP_RELEASE:
        {
          CommonTools.CloseWaitDialog();
          Invoke(new MethodInvoker(() =>
          {
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0361");
            // This text is shown in the red information label next to the file details.
            _viewModel.InfoText.Information02Title = "ツールのリリース日より古いファイルです。加入事業所検索用データを更新できません。";
            SetValuesToFormControl(true);
            uiButtonExecute.Enabled = false;
          }));

          break;
        }

        case (int)Const.CompanyNameFinderUpdateCsvCheck.DATA_CHECK_SERVER_SAVED_DATA_IS_NEWER:
        {
          CommonTools.CloseWaitDialog();
          Invoke(new MethodInvoker(() =>
          {
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0362");
            _viewModel.InfoText.Information02Title = "前回の更新より古いファイルです。加入事業所検索用データを更新できません。";
            SetValuesToFormControl(true);
            uiButtonExecute.Enabled = false;
          }));

          break;
        }

        case (int)Const.CompanyNameFinderUpdateCsvCheck.DATA_CHECK_OK:
        {
          CommonTools.CloseWaitDialog();    
          Invoke(new MethodInvoker(() =>
          {
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0013");
            // CanImport still returns false at this point because _confirmed is set only after
            // Invoke returns, so the next line enables Execute directly.
            SetValuesToFormControl(true);
            uiButtonExecute.Enabled = true;
          }));
          _confirmed = true;
          break;
        }

        case (int)Const.CompanyNameFinderUpdateCsvCheck.DATA_CHECK_UPDATE_BEFORE:
        {
          var thread = new Thread(() =>
          {
            Invoke(new MethodInvoker(() =>
            {
              SetValuesToFormControl(true);
              CommonTools.OpenWaitDialog(this, "ファイルを更新しています...");
            }));
          }) { IsBackground = true };
          thread.Start();
          break;
        }
        
        case (int)Const.CompanyNameFinderUpdateCsvCheck.DATA_CHECK_UPDATE_OK:
        { 
          CommonTools.CloseWaitDialog();    
          Invoke(new MethodInvoker(() =>
          {
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0010");
            // Both buttons stay disabled after a successful import until the file path text
            // changes and re-enables Confirm.
            uiButtonExecute.Enabled = false;
            uiButtonConfirm.Enabled = false;
          }));
       
          break;
        }
        
        default :
        {
          Invoke(new MethodInvoker(() =>
          {
            NLogger.Error($"-> {nameof(CompanyNameFinderUpdateCsvImportForm)}.{nameof(CallBackDelegatedEvent)} E0001. e.DelegateNumber = {e.DelegateNumber}");
            ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
          }));
          
          // After the error message the process ends with exit code 1 for any unknown
          // DelegateNumber.
          Environment.Exit(1);
          break;
        }
      }
    }
    
    #endregion
    #region 権限チェック

    private bool CanConfirm()
    {
      // The text is not trimmed here: a path of two spaces has length 2 and enables Confirm, while
      // ConfirmFile then passes an empty string.
      return uiTextFileName.Text.Length > 0;
    }

    private bool CanImport()
    {
      return _confirmed;
    }
    #endregion
    #region ユーザ定義メソッド
    private void LoadForm()
    {
      Text = _viewModel.
        GetReportingCompanyInformationWithScreenTitle(
          titleText: "加入事業所検索用データ更新",
          isDisplayCompanyInformation: true);

      // Both buttons start disabled; Confirm becomes enabled through UiTextFileName_TextChanged
      // once a path is entered.
      uiButtonConfirm.Enabled = false;
      uiButtonExecute.Enabled = false;
      SetValuesToFormControl();
    }

    private void CloseForm()
    {
      // Must be set before the form stack closes this form, so that the FormClosing raised by that
      // close is not cancelled again.
      _canCloseForm = true;
      FormHandling.GetInstance().CloseStackedTopForm();
    }

    private void InitializeFileInformation()
    {
      // Hides the date caption and resets the caption, the red message and the value box to their
      // empty defaults.
      uiLabelInformation01Title.Visible = false;
      uiLabelInformation01Title.Text = "作成日";
      uiLabelInformation02Title.Text = "";
      uiTextInformation01Value.Text = "";
    }
    
    private void SetValuesToFormControl(bool visible = false)
    {
      // Called with false, only the information area is reset; InfoText from the view model is not
      // read.
      if (!visible)
      {
        InitializeFileInformation();
        return;
      }

      uiLabelInformation01Title.Visible = true;
      uiLabelInformation01Title.Text = _viewModel.InfoText.Information01Title;
      uiLabelInformation02Title.Text = _viewModel.InfoText.Information02Title; 
      uiTextInformation01Value.Text =_viewModel.InfoText.Information01Value;
      // Enables Execute only when the current file has passed the check.
      uiButtonExecute.Enabled = CanImport();
      
    }

    private void ToggleGuideLabel()
    {
      _guideFlag = !_guideFlag;
      uiButtonManual.Text = _guideFlag ? "マニュアル非表示" : "簡易マニュアル";
      uiLabelGuide01.Visible = _guideFlag;
      uiLabelGuide02.Visible = _guideFlag; 
      uiLabelGuide05.Visible = _guideFlag;
      uiLabelGuide06.Visible = _guideFlag;
    }

    private void SelectFile()
    {
      var initialDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
      var previousSelectFileDir = _viewModel.CurrentCondition.InputDirPath;
      // The last chosen folder is used only when it is set and still exists; otherwise the dialog
      // opens on the desktop.
      if (previousSelectFileDir != "" && Directory.Exists(previousSelectFileDir)) initialDir = previousSelectFileDir;
      var ofd = new OpenFileDialog
      {
        FileName = "",
        InitialDirectory = initialDir,
        FilterIndex = 1,
        Title = "update.csvファイルを選択してください",
        RestoreDirectory = true,
        CheckFileExists = true,
        CheckPathExists = true
      };
      // FilterIndex 1 selects the first entry, so the dialog first lists only .csv files.
      ofd.Filter = "CSVファイル(*.csv)|*.csv|すべてのファイル(*.*)|*.*";
      if (ofd.ShowDialog() == DialogResult.OK)
      {
        // Setting the text raises UiTextFileName_TextChanged before the folder is stored in the
        // view model.
        uiTextFileName.Text = ofd.FileName;
        _viewModel.UpdateCurrentCondition(ofd.FileName);
      }
    }

    private void ConfirmFile()
    {
      var dataFile = uiTextFileName.Text.Trim();
      // The result comes back later through CallBackDelegatedEvent, not as a return value.
      _viewModel.EventCheckData(dataFile);
    }

    private void ExecuteFileImport()
    {
      
      var dataFile = uiTextFileName.Text.Trim();
      // The path is checked again because the file may have been moved or deleted after it was
      // confirmed.
      if (dataFile.Length == 0 || !File.Exists(dataFile))
      {
        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0055");
        return;
      }
      
      var result = ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0018");
      // Answering No leaves the form as it is; Execute stays enabled for another try.
      if (result == DialogResult.No) return;
      var importFile =  uiTextFileName.Text.Trim();
      _viewModel.EventUpdateFileCopy(importFile);
    }
    #endregion
  }
}
