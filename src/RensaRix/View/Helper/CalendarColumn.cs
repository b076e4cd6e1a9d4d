/*
 * Lets a DataGridView column edit dates with a DateTimePicker. The column's template is a
 * CalendarCell, whose EditType makes the grid host a CalendarEditingControl while a cell is being
 * edited. The cell loads its value into the picker when editing starts, and the picker reports
 * changes back through its IDataGridViewEditingControl members and NotifyCurrentCellDirty. Both
 * shown and edited text use the yyyy/MM/dd pattern.
 */
using System;
using System.Windows.Forms;

namespace RensaRix.View.Helper
{
    /// <summary>
    /// 日付をカレンダー（DateTimePicker）で編集するDataGridViewの列です。
    /// </summary>
    public class CalendarColumn : DataGridViewColumn
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CalendarColumn() : base(new CalendarCell())
        {
        }

        /// <summary>
        /// セルのテンプレート（CalendarCell のみ）
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                // Null is accepted, but any other template that is not a CalendarCell throws, so
                // every cell the column creates can host the calendar.
                if (value != null && !(value is CalendarCell))
                {
                    throw new InvalidCastException("Must be a CalendarCell");
                }
                base.CellTemplate = value;
            }
        }
    }

    /// <summary>
    /// 日付をカレンダーで編集するセルです。
    /// </summary>
    public class CalendarCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// 日付書式
        /// </summary>
        public CalendarCell()
        {
            Style.Format = "yyyy/MM/dd";
        }

        /// <summary>
        /// 編集開始時に、セルの値をカレンダーに設定します（日付でなければ今日）。
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The cast holds because the grid builds its editing control from EditType.
            var ctl = (CalendarEditingControl)DataGridView.EditingControl;
            var value = GetValue(rowIndex);
            // A stored DateTime is used as is, any other value is tried as date text, and null or
            // unparsable values fall back to today.
            if (value is DateTime date)
            {
                ctl.Value = date;
            }
            else if (value != null && DateTime.TryParse(value.ToString(), out var parsed))
            {
                ctl.Value = parsed;
            }
            else
            {
                ctl.Value = DateTime.Today;
            }
        }

        public override Type EditType => typeof(CalendarEditingControl);

        /// <summary>
        /// Falls back to DateTime only when the base cell reports no value type.
        /// </summary>
        public override Type ValueType => base.ValueType ?? typeof(DateTime);

        public override object DefaultNewRowValue => DateTime.Today;
    }

    /// <summary>
    /// セル編集用のカレンダーです。
    /// </summary>
    public class CalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        private bool _valueChanged;

        public CalendarEditingControl()
        {
            Format = DateTimePickerFormat.Short;
        }

        public object EditingControlFormattedValue
        {
            // Reads back as yyyy/MM/dd text, matching the cell's display format.
            get { return Value.ToString("yyyy/MM/dd"); }
            set
            {
                // Non-string or unparsable values are ignored and the picker keeps its current
                // date.
                if (value is string s && DateTime.TryParse(s, out var date))
                {
                    Value = date;
                }
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            // Only the font and the drop-down calendar colours follow the cell style; the picker's
            // own back colour is left as it is.
            CalendarForeColor = dataGridViewCellStyle.ForeColor;
            CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Arrow, Home, End and page keys stay with the picker for moving through and changing
            // the date; other keys reach the picker only when the grid does not want them.
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        public bool RepositionEditingControlOnValueChange => false;

        public DataGridView EditingControlDataGridView { get; set; }

        public bool EditingControlValueChanged
        {
            get { return _valueChanged; }
            set { _valueChanged = value; }
        }

        public Cursor EditingPanelCursor => base.Cursor;

        /// <summary>
        /// 値が変わったことをDataGridViewに知らせます。
        /// </summary>
        protected override void OnValueChanged(EventArgs eventargs)
        {
            // The flag and the dirty notice tell the grid the cell changed so it commits the new
            // date; before the control is attached to a grid, only the flag is set.
            _valueChanged = true;
            EditingControlDataGridView?.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}
