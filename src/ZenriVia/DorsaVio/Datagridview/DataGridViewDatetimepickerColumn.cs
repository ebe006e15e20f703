/*
 * Adds a DataGridView column type whose cells are edited with a DateTimePicker. The column holds a
 * picker format and builds its cells from a template cell, and each cell declares DateTime as its
 * value type and the picker class as its editor. When a cell enters edit mode it loads its
 * DateTime value and its column's format into the picker. Each date change then marks the current
 * cell dirty, and the grid reads the picker's text back through the cell.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZenriVia.DorsaVio.Datagridview
{
    public class DataGridViewDatetimepickerColumn : DataGridViewColumn
    {
        /// <summary>
        /// Copied into the picker each time a cell of this column starts editing; Long by default.
        /// </summary>
        private DateTimePickerFormat _PickerFormat = DateTimePickerFormat.Long;

        public DataGridViewDatetimepickerColumn()
            : base(new DataGridViewDatetimepickerCell())
        { }

        /// <summary>
        /// These attributes show PickerFormat in the designer's property grid under Behavior.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Open Dialog is dispalyed and on success the contents of the Cell is replaced with the new  path.")]
        [Browsable(true)]
        [Category("Behavior")]

        public DateTimePickerFormat PickerFormat
        {
            get { return _PickerFormat; }
            set { _PickerFormat = value; }
        }

        /// <summary>
        /// base.Clone copies only the base column's properties, so the added format is copied here;
        /// without it a cloned column would fall back to Long.
        /// </summary>
        public override object Clone()
        {
            DataGridViewDatetimepickerColumn Clone = base.Clone() as DataGridViewDatetimepickerColumn;

            if (Clone != null)
            {
                Clone.PickerFormat = this._PickerFormat;

            }
            return Clone;
        }



        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Accepts null or a template whose type can be assigned to
                // DataGridViewDatetimepickerCell; any other cell type throws InvalidCastException.
                if (value != null && !typeof(DataGridViewDatetimepickerCell).IsAssignableFrom(value.GetType()))
                    throw new System.InvalidCastException("Must be a DataGridViewDatetimepickerCell");
                base.CellTemplate = value;
            }
        }
    }

    public class DataGridViewDatetimepickerCell : DataGridViewTextBoxCell
    {
        public DataGridViewDatetimepickerCell()
            : base()
        {

        }


        /// <summary>
        /// Runs when the cell enters edit mode, after the grid has created the control of type
        /// EditType, which the cast relies on.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {

            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            DataGridViewDatetimepickerEdit editor = (DataGridViewDatetimepickerEdit)DataGridView.EditingControl;

            // DBNull and null leave the picker at the date it already shows; any other value must
            // be a boxed DateTime or the cast throws.
            if (!object.ReferenceEquals(this.Value, System.DBNull.Value))
                if (this.Value != null)
                    editor.Value = (System.DateTime)this.Value;

            // The format is read again on each edit, so a change to PickerFormat applies from the
            // next edit; the cast throws if the cell sits in another column type.
            DataGridViewDatetimepickerColumn col = (DataGridViewDatetimepickerColumn)DataGridView.Columns[this.ColumnIndex];


            editor.Format = col.PickerFormat;
        }

        public override Type EditType
        {
            get
            {
                // return the type of the editing control that this cell uses.
                return typeof(DataGridViewDatetimepickerEdit);
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(System.DateTime);
            }
        }
    }

    /// <summary>
    /// Editing control the grid hosts while a cell is edited; the grid fills in the EditingControl
    /// properties.
    /// </summary>
    public class DataGridViewDatetimepickerEdit : DateTimePicker, IDataGridViewEditingControl
    {
        public DataGridView EditingControlDataGridView { get; set; }
        public int EditingControlRowIndex { get; set; }
        public bool EditingControlValueChanged { get; set; }
        public Cursor EditingPanelCursor { get { return Cursor; } }
        public bool RepositionEditingControlOnValueChange { get { return false; } }

        // The cell's ParseFormattedValue reads this text back into the same DateTime.
        public object EditingControlFormattedValue
        {
            get { return Value.ToString(); }
            // Convert.ToDateTime accepts a DateTime or text in the current culture's format and
            // throws FormatException on other text.
            set { Value = Convert.ToDateTime(value); }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        /// <summary>
        /// The cell's font goes to the control, and its colors go to the dropdown calendar.
        /// </summary>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            CalendarForeColor = dataGridViewCellStyle.ForeColor;
            CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // PageUp, PageDown, End, Home and the arrows change the date instead of the current cell.
            Keys key = keyData & Keys.KeyCode;
            // Any other key stays with the picker only when the grid does not claim it.
            return (key >= Keys.PageUp && key <= Keys.Down) || !dataGridViewWantsInputKey;
        }

        /// <summary>
        /// Empty, so selectAll has no effect.
        /// </summary>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            EditingControlValueChanged = true;
            // Tells the grid the current cell holds an uncommitted change, so the picked date is
            // pushed back to the cell when editing ends.
            EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}
