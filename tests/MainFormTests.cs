/*
 * xUnit tests that build a real MainForm, type into grid cells through the full edit cycle and
 * check what the CellEndEdit handlers leave in the Code and ReceiveDate columns. Other tests check
 * the date-picker editor and column directly, and the style that SetDefaultCellStyle applies.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using ZenriVia.DorsaVio.Datagridview;

namespace FenvaLia.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Sets the current cell, opens its editor, writes the text and commits it, so CellEndEdit
        /// fires as it would after typing.
        /// </summary>
        static void Type(DataGridView grid, int column, int row, string text)
        {
            grid.CurrentCell = grid[column, row];
            grid.BeginEdit(false);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        [Fact]
        public void ProductCodes()
        {
            using (MainForm form = new MainForm())
            {
                // Shown before any editing; GridStyle, which never edits, skips this.
                form.Show();
                DataGridView grid = form.tblProductTypeDataGridView;
                Type(grid, 1, 0, "Bolt");
                Type(grid, 2, 1, "kg");
                // A Unit alone leaves Code empty; the asserts expect a code only after Name is
                // typed.
                Assert.Equal(DBNull.Value, grid[3, 1].Value);
                Type(grid, 1, 2, "Washer");
                Assert.Equal("MK13110002", grid[3, 2].Value);
                // Row 1 gets a code when Nut is typed, and row 0 keeps the code it got from Bolt.
                Type(grid, 1, 1, "Nut");
                Assert.Equal("MK13110001", grid[3, 0].Value);
                Assert.Equal("MK13110002", grid[3, 1].Value);
                // Row 1 already has a code, so typing Screw must leave it unchanged even after row
                // 0 is renamed.
                grid[3, 0].Value = "MK13110005";
                Type(grid, 1, 1, "Screw");
                Assert.Equal("MK13110002", grid[3, 1].Value);
            }
        }

        [Fact]
        public void ReceiptDates()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                DataGridView grid = form.tblProductReceiveDataGridView;
                // The date is captured before and after the edit, so the expected range brackets
                // the moment the handler ran.
                DateTime before = DateTime.Now;
                Type(grid, 1, 0, "Bolt");
                Assert.InRange((DateTime)grid[2, 0].Value, before, DateTime.Now);
                DateTime date = new DateTime(2026, 1, 2);
                grid[2, 1].Value = date;
                Type(grid, 1, 1, "Nut");
                // A ReceiveDate that is already set must survive an edit to Product.
                Assert.Equal(date, grid[2, 1].Value);
            }
        }

        [Fact]
        public void DatePickerColumn()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                DataGridView grid = form.tblProductReceiveDataGridView;
                DataGridViewDatetimepickerColumn column = (DataGridViewDatetimepickerColumn)grid.Columns[2];
                grid.CurrentCell = grid[2, 0];
                DataGridViewDatetimepickerEdit editor = new DataGridViewDatetimepickerEdit { EditingControlDataGridView = grid };
                DateTime date = new DateTime(2026, 12, 14, 3, 4, 5);
                // Setting Value through the editor must mark the cell changed. Its formatted value
                // must also parse back to the same date with its time part intact.
                editor.Value = date;
                Assert.True(editor.EditingControlValueChanged);
                Assert.Equal(date, grid[2, 0].ParseFormattedValue(editor.EditingControlFormattedValue, grid[2, 0].InheritedStyle, null, null));
                column.PickerFormat = DateTimePickerFormat.Time;
                // PickerFormat must be copied by Clone. CellTemplate must reject any cell type
                // other than DataGridViewDatetimepickerCell.
                Assert.Equal(DateTimePickerFormat.Time, ((DataGridViewDatetimepickerColumn)column.Clone()).PickerFormat);
                Assert.Throws<InvalidCastException>(() => column.CellTemplate = new DataGridViewTextBoxCell());
                column.CellTemplate = new DataGridViewDatetimepickerCell();
            }
        }

        [Fact]
        public void GridStyle()
        {
            using (MainForm form = new MainForm())
            {
                DataGridView grid = form.tblProductTypeDataGridView;
                // Called with false. The asserts expect fixed row and alternating-row back colours
                // and hidden row headers.
                grid.SetDefaultCellStyle(false);
                Assert.Equal(Color.FromArgb(255, 255, 192), grid.RowsDefaultCellStyle.BackColor);
                Assert.Equal(Color.White, grid.AlternatingRowsDefaultCellStyle.BackColor);
                Assert.False(grid.RowHeadersVisible);
            }
        }
    }
}
