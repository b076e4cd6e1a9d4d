/*
 * Checks each company row's chosen link option and numbers, then saves the result to the database.
 * The constructor loads all registered company rows once into _dtCompanyAll, and the duplicate
 * checks run against that snapshot. DisplayImportAvailability gathers prime-contractor and
 * first-tier company IDs from ConstructionAndTreeList. It then sets ImportAvailabilityMessage and
 * IsOk on every row in ComplexData, and the first rule a row fails decides its message.
 * EventInsertSaveInput runs that validation and then InsertSaveInput on one background thread. The
 * save writes ComplexData in a single transaction and raises a done or failure event. ComplexData
 * and ConstructionAndTreeList must both be set first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Threading;
using System.Text.RegularExpressions;
using RensaRix.Define.Ver2207;
using RensaRix.Model.Ver2207;

namespace RensaRix.ViewModel.Ver2207
{
	/// <summary>
	/// 建退共企業との紐づけ画面用
	/// </summary>
	public class CorporateNumberInputFormViewModel : BaseViewModel
	{
		/// <summary>
		/// 確定処理開始時イベント
		/// </summary>
		public const int EventShowProgressBarOnSave = 1;
		/// <summary>
		/// 取込可否確認・保存処理終了イベント
		/// </summary>
		public const int EventSaveDone = 1001;
		/// <summary>
		/// 取込可否確認・保存処理異常終了イベント
		/// </summary>
		public const int EventSaveFailure = 1002;

		/// <summary>
		/// Used both for the one-time company load and for the save.
		/// </summary>
		private readonly CorporateNumberInputFormModel _inputModel;

		//ファイル名、DB情報含む表示画面用一括情報
		public CorporateNumberComplexData ComplexData { get; set; }
		//CSVファイル形式(旧)元請一時現場・一次全現場情報処理用
		public List<CcusConstructionAndTree> ConstructionAndTreeList { get; set; }
		//DBに登録済みの建退共企業情報
		private DataTable _dtCompanyAll;

		public CorporateNumberInputFormViewModel()
		{
			_inputModel = new CorporateNumberInputFormModel();

			// Opens and closes its own connection, so the snapshot reflects the database only at
			// construction time.
			CurrentCondition.CurrentDbControl.OpenDb("");
			_dtCompanyAll = _inputModel.GetDtCompanyAll(CurrentCondition.CurrentDbControl);
			CurrentCondition.CurrentDbControl.CloseDb("");
		}

		public void DisplayImportAvailability()
		{
			// Holds ContractorCcusCompanyId values and farstSecondCompanyIdDistincts holds
			// FirstCcusCompanyId values; Distinct works per tree, so IDs can repeat across trees,
			// which Contains tolerates.
			List<string> tempGenteiAndFarstList        = new List<string>();
			List<string> farstSecondCompanyIdDistincts = new List<string>();

			//現場ツリー情報から元請・一次の事業者IDを抜き出す（重複は削除）
			IEnumerable<List<CcusConstructionTreeCsvData>> treeLists = ConstructionAndTreeList.Select(x => x.TreeList);
			// Runs for every file type, so ConstructionAndTreeList must be non-null even when
			// CcusFileType is 0.
			foreach (List<CcusConstructionTreeCsvData> treeRowSeconds in treeLists)
			{
				//元請の事業者ID
				List<string> tempGenteiDistincts  = treeRowSeconds.Select(x => x.ContractorCcusCompanyId).Distinct().ToList();
				//一次の事業者ID
				List<string> farstDistincts       = treeRowSeconds.Select(x => x.FirstCcusCompanyId).Distinct().ToList();
				//それぞれのリストに追加
				tempGenteiAndFarstList       .AddRange(tempGenteiDistincts);
				farstSecondCompanyIdDistincts.AddRange(farstDistincts);
			}
			//入力値チェック
			foreach (CorporateNumberInputData inputData in ComplexData.CorporateNumberInputDataList)
			{
				//紐づけ方針フラグはいずれか一つしかチェックされていないかどうかを確認
				int contractTypeCount = 0;
				if (inputData.NonTargetImportFlag)     { contractTypeCount++; }
				if (inputData.ImportToPrimeFlag)       { contractTypeCount++; }
				if (inputData.InputNumberFlag)         { contractTypeCount++; }
				// Exactly one option must be set; none set (count 0) or two set (count 2) both
				// produce message 11 or 12, depending on the file type.
				if (contractTypeCount != 1)
				{
					//ラジオボタンのいずれか
					if (ComplexData.CcusFileType == 0)
					{ inputData.ImportAvailabilityMessage = "11:＜取込対象外＞＜元請に紐づける＞＜番号入力する＞のいずれかを選択してください。"; }
					else
					{ inputData.ImportAvailabilityMessage = "12:＜取込対象外＞＜一次に紐づける＞＜番号入力する＞のいずれかを選択してください。"; }
					inputData.IsOk = false;
					continue;
				}

				//元請一時・一次全現場情報ファイル取込みの場合
				if (ComplexData.CcusFileType != 0)
				{
					//共済契約者番号が未入力の場合
					if (string.IsNullOrEmpty(inputData.KyosaiKeiyakuCode))
					{
						//取込対象外または紐づけを選択している場合
						if (inputData.NonTargetImportFlag || inputData.ImportToPrimeFlag)
						{
							//元請会社の場合
							if (tempGenteiAndFarstList.Contains(inputData.CcusCompanyId))
							{
								// The prime-contractor list is checked before the first-tier list,
								// so a company in both gets message 16.
								inputData.ImportAvailabilityMessage = "16:元請会社のため、＜番号入力する＞を選択してください。";
								inputData.IsOk = false;
								continue;
							}

							//一次会社の場合
							if (farstSecondCompanyIdDistincts.Contains(inputData.CcusCompanyId))
							{
								inputData.ImportAvailabilityMessage = "17:一次会社のため、＜番号入力する＞を選択してください。";
								inputData.IsOk = false;
								continue;
							}
						}
					}

					//報告元の法人番号が入力されている場合
					if (!string.IsNullOrEmpty(CurrentCondition.ReportingCompanyCorporateNumber))
					{
						//報告元の事業者IDを取得
						string myCcusCompanyId = GetCcusCompanyId();
						//報告元の行が共済契約者番号ではなく法人番号で届いていることを確認
						CorporateNumberInputData sendCompanyData = ComplexData.CorporateNumberInputDataList.Where(x => x.CcusCompanyId == myCcusCompanyId).FirstOrDefault<CorporateNumberInputData>();
						// The rule below applies only when the reporter's own row exists and
						// carries a corporate number without a kyosai code.
						if (sendCompanyData != null && string.IsNullOrEmpty(sendCompanyData.KyosaiKeiyakuCode) && !string.IsNullOrEmpty(sendCompanyData.CorporateNumber))
						{
							//任意組合の場合
							if (inputData.IsOptionalAssociationFromCsv || inputData.IsOptionalAssociationInput)
							{
								//元請・一次のどちらの事業者IDにも該当しない場合
								if (!(tempGenteiAndFarstList        .Any(x => x == inputData.CcusCompanyId) 
								   || farstSecondCompanyIdDistincts .Any(x => x == inputData.CcusCompanyId)))
								{
									// An optional association outside both ID lists may only
									// choose the non-target option.
									if (inputData.ImportToPrimeFlag || inputData.InputNumberFlag)
									{
										inputData.ImportAvailabilityMessage = "18:任意組合で且つ一次会社が建退共未加入のため、＜取込対象外＞を選択してください。";
										inputData.IsOk = false;
										continue;
									}
								}
							}
						}
					}
				}

				// Number entry needs exactly one of the two numbers, and each case below ends with
				// continue once it decides.
				if (inputData.InputNumberFlag)
				{
					//任意組合の場合は、番号入力を許さない
					if (inputData.IsOptionalAssociationFromCsv || inputData.IsOptionalAssociationInput)
					{
						if (ComplexData.CcusFileType == 0)
						{
							inputData.ImportAvailabilityMessage = "13:任意組合のため、＜取込対象外＞＜元請に紐づける＞のいずれかを選択してください。";
							inputData.IsOk = false;
						}
						else
						{
							inputData.ImportAvailabilityMessage = "14:任意組合のため、＜取込対象外＞＜一次に紐づける＞のいずれかを選択してください。";
							inputData.IsOk = false;
						}
						// Ends this row for both file types, so neither number is checked for an
						// optional association.
						continue;
					}

					//法人番号および共済契約者番号の未入力チェック
					if (string.IsNullOrEmpty(inputData.KyosaiKeiyakuCode) && string.IsNullOrEmpty(inputData.CorporateNumber))
					{
						// Rows with both numbers blank are rejected here; rows with both filled
						// are rejected by the next check.
						inputData.ImportAvailabilityMessage = "1：法人番号または共済契約者番号を入力してください。";
						inputData.IsOk = false;
						continue;
					}
					
					//法人番号および共済契約者番号の両方に入力チェック
					if (!string.IsNullOrEmpty(inputData.KyosaiKeiyakuCode) && !string.IsNullOrEmpty(inputData.CorporateNumber))
					{
						inputData.ImportAvailabilityMessage = "2：法人番号と共済契約者番号のどちらかをブランクにしてください。";
						inputData.IsOk = false;
						continue;
					}

					//法人番号で入力時の処理
					if (string.IsNullOrEmpty(inputData.KyosaiKeiyakuCode) && !string.IsNullOrEmpty(inputData.CorporateNumber))
					{
						//DBに法人番号で登録済みの場合は、他の番号に変更できない
						if (!string.IsNullOrEmpty(inputData.CorporateNumberFromDb) && inputData.CorporateNumberFromDb != inputData.CorporateNumber)
						{
							// A corporate number already stored in the database cannot be replaced
							// by a different one; an empty stored value allows any.
							inputData.ImportAvailabilityMessage = "10：法人番号で登録済みのため、他の番号に変更できません。";
							inputData.IsOk = false;
							continue;
						}
						
						//半角13桁で入力しているか
						if (!Regex.IsMatch(inputData.CorporateNumber, "^[0-9]{13}$"))
						{
							// Requires exactly 13 ASCII digits; full-width digits or 12 digits
							// fail.
							inputData.ImportAvailabilityMessage = "3：法人番号の書式が不正です。";
							inputData.IsOk = false;
							continue;
						}

						//同じファイル内で法人番号の重複がないか
						if (ComplexData.CorporateNumberInputDataList.Any(x => x.CorporateNumber == inputData.CorporateNumber
																				 && x.CcusCompanyId != inputData.CcusCompanyId
																				 && x.RowNumber < inputData.RowNumber))
						{
							// Only an earlier row of a different company counts as a duplicate; if
							// rows 3 and 7 share a number, row 7 gets message 5 and row 3 passes.
							inputData.ImportAvailabilityMessage = "5：法人番号の重複入力があります。";
							inputData.IsOk = false;
							continue;
						}

						//同じ法人番号で、事業者IDが違うものがDBにあるか
						DataRow forcorporateNumberRow = _dtCompanyAll.AsEnumerable().Where(x => x.Field<string>("corporate_number") == inputData.CorporateNumber).FirstOrDefault();
						if (forcorporateNumberRow != null)
						{
							string ccusCompanyIdForCorporateNumber = forcorporateNumberRow.Field<string>("ccus_company_id");
							// A database row with an empty company ID is not treated as a
							// conflict.
							if (!string.IsNullOrEmpty(ccusCompanyIdForCorporateNumber)
								&& ccusCompanyIdForCorporateNumber != inputData.CcusCompanyId)
							{
								//法人番号が他の企業のもの
								inputData.ImportAvailabilityMessage = "7：法人番号が異なる事業者IDでツールに登録済みです。";
								inputData.IsOk = false;
								continue;
							}
						}

						inputData.ImportAvailabilityMessage = "○";
						inputData.IsOk = true;
						continue;
					}
					
					//共済契約者番号で入力時の処理
					if (!string.IsNullOrEmpty(inputData.KyosaiKeiyakuCode) && string.IsNullOrEmpty(inputData.CorporateNumber))
					{
						//報告元の法人番号が入力されている場合、報告元の行は共済契約者番号で上書きできない
						if (!string.IsNullOrEmpty(CurrentCondition.ReportingCompanyCorporateNumber)       //報告元の法人番号が入力されている
						&& inputData.CcusCompanyId == ComplexData.ReporterCcusCompanyID)   //報告元のレコードのとき
						{
							// The reporter's row may keep only its corporate number while a
							// reporter corporate number is set.
							inputData.ImportAvailabilityMessage = "9：報告元の法人番号を共済契約者番号で上書きできません。";
							inputData.IsOk = false;
							continue;
						}
						
						//共済契約者番号の書式チェック
						string regTaikyo82 = "^(00)[0-9]{5}$";
						// Each pattern needs exactly 7 digits; for example, "0012345" matches the
						// first pattern, "5112345" the second and "1001234" the third.
						string regTaikyo83 = "^((5[1-9])|([6-8][0-9])|(9[0-7]))[0-9]{5}$";
						string regTaikyo10 = "^(100)[0-9]{4}$";
						if (!Regex.IsMatch(inputData.KyosaiKeiyakuCode, regTaikyo82, RegexOptions.IgnoreCase)
							 && !Regex.IsMatch(inputData.KyosaiKeiyakuCode, regTaikyo83, RegexOptions.IgnoreCase)
							 && !Regex.IsMatch(inputData.KyosaiKeiyakuCode, regTaikyo10, RegexOptions.IgnoreCase) )
						{
							inputData.ImportAvailabilityMessage = "4：共済契約者番号の書式が不正です。";
							inputData.IsOk = false;
							continue;
						}

						//同じファイル内で共済契約者番号の重複がないか
						if (ComplexData.CorporateNumberInputDataList.Any(x => x.KyosaiKeiyakuCode == inputData.KyosaiKeiyakuCode
																				 && x.CcusCompanyId != inputData.CcusCompanyId
																				 && x.RowNumber < inputData.RowNumber))
						{
							// Uses the same earlier-row rule as the corporate number check, so the
							// first occurrence passes.
							inputData.ImportAvailabilityMessage = "6：共済契約者番号の重複入力があります。";
							inputData.IsOk = false;
							continue;
						}
						
						//同じ共済契約者番号で、事業者IDが違うものがDBにあるか
						DataRow forTaikyoCodeRow = _dtCompanyAll.AsEnumerable().Where(x => x.Field<string>("kyosai_keiyaku_code") == inputData.KyosaiKeiyakuCode).FirstOrDefault();
						if (forTaikyoCodeRow != null)
						{
							string ccusCompanyIdForTaikyoCode = forTaikyoCodeRow.Field<string>("ccus_company_id");
							// As above, an empty company ID in the matching database row is not a
							// conflict.
							if (!string.IsNullOrEmpty(ccusCompanyIdForTaikyoCode) && ccusCompanyIdForTaikyoCode != inputData.CcusCompanyId)
							{
								//共済契約者番号が他の企業のもの
								inputData.ImportAvailabilityMessage = "8：共済契約者番号が異なる事業者IDでツールに登録済みです。";
								inputData.IsOk = false;
								continue;
							}
						}

						//この事業者IDが法人番号で登録済みの場合
						DataRow forCompanyIdRow = _dtCompanyAll.AsEnumerable().Where(x => x.Field<string>("ccus_company_id") == inputData.CcusCompanyId).FirstOrDefault();
						// Switching a company from corporate-number registration to kyosai-code
						// registration is allowed and marked with ▲, with IsOk still true.
						if (forCompanyIdRow != null && !string.IsNullOrEmpty(forCompanyIdRow.Field<string>("corporate_number")))
						{
							inputData.ImportAvailabilityMessage = "▲：法人番号による登録から共済契約者番号による登録に切り替えます。";
							inputData.IsOk = true;
							continue;
						}

						inputData.ImportAvailabilityMessage = "○";
						inputData.IsOk = true;
						continue;


					}

					inputData.ImportAvailabilityMessage = "○";
					inputData.IsOk = true;
				}
				else if (inputData.ImportToPrimeFlag)
				{
					//元請一時・一次全現場情報ファイルで報告元の法人番号が入力されている場合は選択不可
					if (ComplexData.CcusFileType != 0 && !string.IsNullOrEmpty(CurrentCondition.ReportingCompanyCorporateNumber))
					{
						// For non-zero file types, linking to the upper company is refused while a
						// reporter corporate number is set.
						inputData.ImportAvailabilityMessage = "15:一次会社が建退共未加入のため、＜一次に紐づける＞の選択はできません。";
						inputData.IsOk = false;
					}
					else
					{
						inputData.ImportAvailabilityMessage = "○";
						inputData.IsOk = true;
					}
				}
				else
				{
					//どれでもない場合は、問答無用でtrue(OK)
					inputData.ImportAvailabilityMessage = "○";
					// Because exactly one flag passed the first check, this branch is the
					// non-target choice.
					inputData.IsOk = true;
				}
			}
		}

		public void EventInsertSaveInput()
		{
			// Validation and save run in that order on one thread, so the model receives rows
			// already marked by DisplayImportAvailability.
			Thread backThread = new Thread(() =>
			{
				DisplayImportAvailability();
				InsertSaveInput();
			});

			backThread.IsBackground = true;
			backThread.Start();
		}

		//建設情報の保存するものだけをトランザクションを貼って一本で上書きする
		private void InsertSaveInput()
		{
			//多重起動防止ロジック用
			DateTime before = DateTime.Now;

			// Decides which completion event the finally block raises.
			bool isError = false;
			try
			{
				// Raised inside the try, on the worker thread, before the connection opens.
				EventDelegation(EventShowProgressBarOnSave);

				CurrentCondition.CurrentDbControl.OpenDb("");
				// Opening, saving and committing are sequenced so that any exception leaves no
				// partial write committed.
				CurrentCondition.CurrentDbControl.BeginTransaction();
				_inputModel.InsertSaveInput(CurrentCondition.CurrentDbControl, ComplexData);
				CurrentCondition.CurrentDbControl.CommitTransaction();
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				NLogger.Error(e.Message);
				NLogger.Error(e.StackTrace);
				// Undoes everything written in this run before the failure event is raised.
				CurrentCondition.CurrentDbControl.RollbackTransaction();
				isError = true;
			}
			finally
			{
				//コネクションクローズ
				CurrentCondition.CurrentDbControl.CloseDb("");

				//多重起動防止ロジック
				const int waitTime = 1000;
				DateTime now = DateTime.Now;
				TimeSpan ts = now.Subtract(before);
				int realWaitTime = waitTime - (int)ts.TotalMilliseconds;

				// Uses the same 1000 ms minimum as the search, so quick saves still show the
				// progress display for a moment.
				if (0 < realWaitTime)
				{
					Thread.Sleep(realWaitTime);
				}

				// Exactly one of the two events is raised per save, after the connection is closed
				// and the wait has passed.
				if (isError)
				{
					EventDelegation(EventSaveFailure);
				}
				else
				{
					EventDelegation(EventSaveDone);
				}
			}


		}
	}
}
