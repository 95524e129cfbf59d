// Stand-in for ComponentFactory Krypton Toolkit (not served by any registry here). Written from the
// program's calls: each Krypton control is the WinForms control it resembles, and KryptonManager
// keeps the palette mode the program chooses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public enum PaletteModeManager
    {
        Office2007Blue,
        Office2007Black,
        Office2010Blue
    }

    public class KryptonForm : Form
    {
    }

    public class KryptonDataGridView : DataGridView
    {
        /// <summary>
        /// Mono's grid binds its data source anew when its window is made, which makes new columns;
        /// the visibility and header texts the program gave the columns before are kept.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            var columns = new Dictionary<string, Tuple<bool, string>>();
            foreach (DataGridViewColumn column in Columns)
                columns[column.Name] = Tuple.Create(column.Visible, column.HeaderText);
            base.OnHandleCreated(e);
            foreach (var column in Columns.Cast<DataGridViewColumn>().Where(c => columns.ContainsKey(c.Name)))
            {
                column.Visible = columns[column.Name].Item1;
                column.HeaderText = columns[column.Name].Item2;
            }
        }
    }

    public class KryptonDateTimePicker : DateTimePicker
    {
    }

    /// <summary>
    /// Holds the palette that Krypton controls of the application draw with.
    /// </summary>
    public class KryptonManager : Component
    {
        public PaletteModeManager GlobalPaletteMode { get; set; }
    }
}
