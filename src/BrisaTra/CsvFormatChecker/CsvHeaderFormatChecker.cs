/*
 * Checks a CSV header line against the item names given to the constructor. It first compares the
 * number of non-null items, then compares each item by position. FileName is used only in error
 * text, so set it before calling CheckHeader. On a failure the text is stored in ErrorMessage,
 * written to the console and logged as a warning.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using NLog;

namespace BrisaTra.CsvFormatChecker
{
    /// <summary>
    /// CSVのヘッダ行が定義どおりかチェックする。
    /// </summary>
    public class CsvHeaderFormatChecker
    {
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// ファイル名 for エラー文言
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// ヘッダ行の文字列
        /// </summary>
        public List<string> HeaderItemNameList { get; set; }

        /// <summary>
        /// エラー時の文言
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// ヘッダ行の文字列でコンストラクタ
        /// </summary>
        /// <param name="headerItemNameList">定義されたヘッダ項目名</param>
        public CsvHeaderFormatChecker(List<string> headerItemNameList)
        {
            HeaderItemNameList = headerItemNameList;
        }

        /// <summary>
        /// ヘッダ行が定義通りか調べる
        /// </summary>
        /// <param name="lineNumber">行番号</param>
        /// <param name="lineHeaderList">読み込んだヘッダ項目</param>
        /// <param name="headerName">ヘッダ名</param>
        /// <returns>定義通りか</returns>
        public bool CheckHeader(int lineNumber, List<string> lineHeaderList, string headerName)
        {
            // Null entries are not counted, so a read line of ["a","b","c",null] still passes
            // against three defined names. The count shown in the message is this same non-null
            // count.
            if (HeaderItemNameList.Count != lineHeaderList.Where((x) => { return x != null; }).Count())
            {
                ErrorMessage = string.Format("{0} {1}行目 {2}の項目数異常:{3}", FileName, lineNumber, headerName, lineHeaderList.Where((x) => { return x != null; }).Count());
                Console.WriteLine(ErrorMessage);
                NLogger.Warn(ErrorMessage);
                return false;
            }

            for (int i = 0; i < HeaderItemNameList.Count; i++)
            {
                // The != operator compares strings exactly and case-sensitively. With defined
                // ["ID","Name"] and read ["ID","name"], the loop stops at i = 1, and the message
                // reports item 2 because i + 1 gives a 1-based position.
                if (HeaderItemNameList[i] != lineHeaderList[i])
                {
                    ErrorMessage = string.Format("{0} {1}行目 {2}の項目 {3}番目テキスト異常:{4}", FileName, lineNumber, headerName, i + 1, lineHeaderList[i]);

                    Console.WriteLine(ErrorMessage);
                    NLogger.Warn(ErrorMessage);
                    return false;
                }
            }

            return true;
        }


    }
}
