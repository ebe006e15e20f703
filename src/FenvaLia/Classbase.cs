/*
 * Static helpers for WinForms grids: two handlers for a DataGridView's CellEndEdit event fill in a
 * missing cell of the edited row, and an extension method applies alternating row colors. The
 * handlers cast the sender to DataGridView and address cells by column index, so they fit only
 * grids whose columns follow that layout.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace FenvaLia
{
   public static class Classbase
   {
       /// <summary>
       /// Gives the edited row a sequential code in column 3 once column 1 has text and column 3 is
       /// still empty; a row that already holds a code keeps it.
       /// </summary>
       public static void tblProductTypeDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
       {
           var Datagrid = sender as DataGridView;

           if (!string.IsNullOrEmpty(Datagrid[1, e.RowIndex].Value.ToString()) 
               && string.IsNullOrEmpty(Datagrid[3, e.RowIndex].Value.ToString()))
           {
               // A row with no code above it gets MK13110001; later rows take the nearest code above,
               // strip the MK1311 prefix, add one and pad to four digits, e.g. MK13110007 becomes
               // MK13110008.
               var Previous = e.RowIndex - 1;
               // Convert.ToString turns a null cell into an empty string, so rows whose column 3
               // was never set are skipped like blank ones; the loop stops at the first coded row
               // above, or at -1 when there is none.
               while (Previous >= 0 && string.IsNullOrEmpty(Convert.ToString(Datagrid[3, Previous].Value)))
               {
                   Previous--;
               }
               // Only the nearest coded row above is read, not the highest code in the grid. If
               // the text left after removing MK1311 is not an integer, int.Parse throws
               // FormatException.
               Datagrid[3, e.RowIndex].Value =
                   (Previous < 0) ? "MK13110001" : "MK1311" + (int.Parse(Datagrid[3, Previous].Value.ToString().Replace("MK1311", "")) + 1).ToString("0000");
           }

       }

       /// <summary>
       /// When an edit ends with column 2 empty, that cell gets the current date and time as a
       /// default; a value already there is kept.
       /// </summary>
       public static void tblProductReceiveDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
       {
           var Datagrid = sender as DataGridView;

           if (string.IsNullOrEmpty(Datagrid[2, e.RowIndex].Value.ToString()))
           {
               Datagrid[2, e.RowIndex].Value = DateTime.Now;

           }
       }

       /// <summary>
       /// Extension method, so it is called as grid.SetDefaultCellStyle(); row headers stay visible
       /// unless false is passed.
       /// </summary>
       public static void SetDefaultCellStyle(this DataGridView dgv, bool RowHeadersVisible = true)
       {
           DataGridViewCellStyle DefaultCellStyle = new DataGridViewCellStyle();
           DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 192);
           DefaultCellStyle.SelectionBackColor = Color.Yellow;
           // A selected even row shows yellow with dark blue text.
           DefaultCellStyle.SelectionForeColor = Color.FromArgb(00,00,192);

           DataGridViewCellStyle AlternatingDefaultCellStyle = new DataGridViewCellStyle();
           AlternatingDefaultCellStyle.BackColor = Color.White;
           // A selected odd row turns light yellow, so it still stands out from the white
           // background.
           AlternatingDefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 255, 192);
           AlternatingDefaultCellStyle.SelectionForeColor = Color.FromArgb(0, 0, 64);
           

           // Even rows are light yellow and odd rows white.
           dgv.RowsDefaultCellStyle = DefaultCellStyle;
           dgv.AlternatingRowsDefaultCellStyle = AlternatingDefaultCellStyle;
           dgv.RowHeadersVisible = RowHeadersVisible;

       }

       
   }
}
