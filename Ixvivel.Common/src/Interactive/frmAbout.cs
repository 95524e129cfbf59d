using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

using Ixvivel.Common.Mui;

namespace Ixvivel.Common.Interactive
{
    /// <summary>
    /// ComboBox Eintrag
    /// </summary>
    public class ComponentEntry
    {
        /// <summary>
        /// Initialisiert ein ComboBox Eintrag.
        /// </summary>
        public ComponentEntry() { }
        /// <summary>
        /// Initialisiert ein ComboBox Eintrag.
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="link">URL</param>
        public ComponentEntry(string name, string link)
        {
            this.Name = name;
            this.Link = link;
        }
        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// URL
        /// </summary>
        public string Link { get; set; }
    }

    /// <summary>
    /// Zeigt ein About Dialog an
    /// </summary>
    public partial class frmAbout : Form
    {
        #region Properties

        /// <summary>
        /// Komponenten Eintrag
        /// </summary>
        public List<ComponentEntry> Components;

        /// <summary>
        /// Sonstige Einträge
        /// </summary>
        public List<ComponentEntry> OtherInfos;

        #endregion

        #region Constructors

        /// <summary>
        /// Initialisiert einen neuen frmAbout Dialog
        /// </summary>
        /// <param name="programm">Programmname</param>
        /// <param name="version">Programmversion</param>
        public frmAbout(string programm, string version)
        {
            this.InitializeComponent();
            this.Text = $"{Lang.strAbout} {programm}";
            this.label_version.Text = version;

            int year = DateTime.Now.Year;
            // The year comes from the clock each time the dialog is built, so the notice always
            // shows the current year.
            this.label_copy.Text = year + " by M.Muster";
            
            // Both lists start empty and are never null, so callers can add to them right after
            // construction. An empty list shows an empty box.
            this.Components = new List<ComponentEntry>();
            this.OtherInfos = new List<ComponentEntry>();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Binding waits until Show or ShowDialog so that entries added after construction are
        /// included. List&lt;T&gt; raises no change notifications, so entries added after binding
        /// do not appear.
        /// </summary>
        private void SetBindings()
        {
            this.comp_box.DataSource = this.Components;
            this.comp_box.DisplayMember = "Name";
            // These strings must match the ComponentEntry property names. SelectedValue in the
            // double-click handler returns the Link value.
            this.comp_box.ValueMember = "Link";

            this.comboOther.DataSource = this.OtherInfos;
            this.comboOther.DisplayMember = "Name";
            this.comboOther.ValueMember = "Link";           
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Zeigt den Dialog an
        /// </summary>
        public new void Show()
        {
            // These methods hide Form.Show with new, so a call through a Form reference skips
            // SetBindings and shows empty lists.
            this.SetBindings();
            base.Show();
        }

        /// <summary>
        /// Zeigt den Dialog an
        /// </summary>
        public new void ShowDialog()
        {
            this.SetBindings();
            base.ShowDialog();
        }

        #endregion

        #region Eventhandler

        /// <summary>
        /// Startet die E-Mail Anwendung
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void LinkLabelMailLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("mailto:contact@author.example");
        }

        /// <summary>
        /// Startet den Browser
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void LinkLabelWebLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.author.example");
        }

        /// <summary>
        /// Startet den Browser mit der URL des zugehörigen ListBoxEintrags
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void CompBoxMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, for example in an empty list. The Link
            // is passed to the shell, which opens it with its associated program.
            if (this.comp_box.SelectedIndex != -1)
                Process.Start(this.comp_box.SelectedValue.ToString());         
        }

        #endregion
    }
}
