// Stand-in for ComponentFactory Krypton Toolkit (not served by any registry here). Written from the
// program's calls: each Krypton control is the WinForms control it resembles, and KryptonManager
// keeps the palette mode the program chooses.
using System.ComponentModel;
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
