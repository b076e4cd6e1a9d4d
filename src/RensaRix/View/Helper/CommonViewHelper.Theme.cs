/*
 * Adjusts controls to settings in CurrentCondition. Outside CCUS mode nothing is recoloured; in
 * CCUS mode every given control still showing the designer's pink is switched to dark blue, and so
 * are pink grid headers. It also clears both password boxes when the password-change setting is
 * each time.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;

namespace RensaRix.View.Helper
{
    /// <summary>
    /// 画面共通の処理のうち、現在の設定状態（CurrentCondition）によるもの。
    /// </summary>
    public static partial class CommonViewHelper
    {
        /// <summary>
        /// 通常モードのテーマカラー（デザイナーで設定している色）
        /// </summary>
        private static readonly Color NormalThemeColor = Color.HotPink;

        /// <summary>
        /// CCUS（一括版）モードのテーマカラー
        /// </summary>
        private static readonly Color CcusThemeColor = Color.FromArgb(0, 0, 153);

        /// <summary>
        /// 実行モードに応じたテーマカラーをコントロールに設定します。
        /// CCUSモードではデザイナーで設定したテーマカラー（ピンク）を青に置き換えます。
        /// </summary>
        /// <param name="condition">現在の設定状態</param>
        /// <param name="controls">対象のコントロール</param>
        public static void SetThemeColorToControlList(CurrentCondition condition, IEnumerable<Control> controls)
        {
            // Any run mode other than CcusMode returns before any control is touched.
            if (condition.RunMode != ApplicationConstants.RunMode.CcusMode)
            {
                return;
            }

            // Only the controls passed in are checked; their child controls are not walked.
            foreach (var control in controls)
            {
                // Compared through ToArgb because Color equality also compares names, so the same
                // ARGB built another way would not equal Color.HotPink.
                if (control.BackColor.ToArgb() == NormalThemeColor.ToArgb())
                {
                    control.BackColor = CcusThemeColor;
                }
                if (control.ForeColor.ToArgb() == NormalThemeColor.ToArgb())
                {
                    control.ForeColor = CcusThemeColor;
                }

                // Header colours are checked separately because they are not the control's own
                // BackColor and ForeColor; cell styles are left unchanged.
                if (control is DataGridView grid)
                {
                    var headerStyle = grid.ColumnHeadersDefaultCellStyle;
                    if (headerStyle.BackColor.ToArgb() == NormalThemeColor.ToArgb())
                    {
                        headerStyle.BackColor = CcusThemeColor;
                    }
                    if (headerStyle.ForeColor.ToArgb() == NormalThemeColor.ToArgb())
                    {
                        headerStyle.ForeColor = CcusThemeColor;
                    }
                }
            }
        }

        /// <summary>
        /// パスワード変更設定が「毎回」なら、パスワード入力欄を空にします。
        /// </summary>
        /// <param name="condition">現在の設定状態</param>
        /// <param name="password1">パスワード</param>
        /// <param name="password2">パスワード（確認）</param>
        public static void ChangePassWordBySetting(CurrentCondition condition, TextBox password1, TextBox password2)
        {
            if (condition.PasswordChange == ApplicationConstants.PasswordChangeEachTime)
            {
                password1.Text = "";
                password2.Text = "";
            }
        }
    }
}
