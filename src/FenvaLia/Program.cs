/*
 * Builds a window with two data-bound grids: a product-type table docked at the top and a receipt
 * table filling the rest. Each table is seeded with three rows that set only ID, leaving every
 * other column DBNull. The product-type grid generates its columns from the table. The receipt
 * grid uses hand-built columns so ReceiveDate can use the date-picker column. Both grids send
 * CellEndEdit to static handlers on Classbase and get the shared cell style.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZenriVia.DorsaVio.Datagridview;

namespace FenvaLia
{
    public class MainForm : Form
    {
        public DataGridView tblProductTypeDataGridView = new DataGridView();
        public DataGridView tblProductReceiveDataGridView = new DataGridView();

        public MainForm()
        {
            DataTable tblProductType = new DataTable();
            tblProductType.Columns.Add("ID", typeof(int));
            tblProductType.Columns.Add("Name");
            tblProductType.Columns.Add("Unit");
            tblProductType.Columns.Add("Code");
            DataTable tblProductReceive = new DataTable();
            tblProductReceive.Columns.Add("ID", typeof(int));
            tblProductReceive.Columns.Add("Product");
            tblProductReceive.Columns.Add("ReceiveDate", typeof(DateTime));
            // Mono's grid mishandles the new-row line of a bound grid, so rows to fill in come ready.
            for (int ID = 1; ID <= 3; ID++)
            {
                // Rows.Add with one value fills only the first column, ID; Name, Unit, Code,
                // Product and ReceiveDate start as DBNull.
                tblProductType.Rows.Add(ID);
                tblProductReceive.Rows.Add(ID);
            }

            tblProductTypeDataGridView.Dock = DockStyle.Top;
            tblProductReceiveDataGridView.Dock = DockStyle.Fill;
            // The fill grid is added before the top grid because WinForms docks the last-added
            // control first; in the other order the fill grid would take the whole client area and
            // lie under the top one.
            Controls.Add(tblProductReceiveDataGridView);
            Controls.Add(tblProductTypeDataGridView);

            tblProductTypeDataGridView.DataSource = tblProductType;
            tblProductTypeDataGridView.CellEndEdit += Classbase.tblProductTypeDataGridView_CellEndEdit;
            tblProductTypeDataGridView.SetDefaultCellStyle();

            // This must be off before DataSource is set, or binding would generate columns
            // alongside the three declared below.
            tblProductReceiveDataGridView.AutoGenerateColumns = false;
            tblProductReceiveDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "ID", HeaderText = "ID" });
            tblProductReceiveDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Product", HeaderText = "Product" });
            // DataPropertyName binds this column to the DateTime ReceiveDate column of
            // tblProductReceive.
            tblProductReceiveDataGridView.Columns.Add(new DataGridViewDatetimepickerColumn { DataPropertyName = "ReceiveDate", HeaderText = "ReceiveDate" });
            tblProductReceiveDataGridView.DataSource = tblProductReceive;
            tblProductReceiveDataGridView.CellEndEdit += Classbase.tblProductReceiveDataGridView_CellEndEdit;
            tblProductReceiveDataGridView.SetDefaultCellStyle();
        }

        /// <summary>
        /// WinForms requires the UI thread to be single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
