// Stand-in for the AeroWizard library (not served by any registry here). Written from the
// program's calls: a WizardControl shows its WizardPages one at a time under a header with the
// title, its icon and the page's text, and walks them with Back, Next/Finish and Cancel, raising
// each page's Commit (which may keep the page) and Initialize, and its own Cancelling and Finished.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AeroWizard
{
    public enum WizardClassicStyle
    {
        Automatic
    }

    /// <summary>
    /// Arguments of <see cref="WizardPage.Initialize"/>, raised when the page is entered.
    /// </summary>
    public class WizardPageInitEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Arguments of <see cref="WizardPage.Commit"/>; setting Cancel keeps the wizard on the page.
    /// </summary>
    public class WizardPageConfirmEventArgs : CancelEventArgs
    {
    }

    public class WizardPage : Panel
    {
        private bool _allowBack = true;
        private bool _allowNext = true;
        private bool _showNext = true;
        private bool _isFinishPage;

        public WizardPage()
        {
            Dock = DockStyle.Fill;
        }

        internal WizardControl Owner { get; set; }

        /// <summary>
        /// Raised each time the page is entered.
        /// </summary>
        public event EventHandler<WizardPageInitEventArgs> Initialize;

        /// <summary>
        /// Raised when the user leaves the page with Next or Finish.
        /// </summary>
        public event EventHandler<WizardPageConfirmEventArgs> Commit;

        /// <summary>
        /// The page that Next leads to; null means the page after this one in Pages.
        /// </summary>
        public WizardPage NextPage { get; set; }

        public bool AllowBack
        {
            get { return _allowBack; }
            set { _allowBack = value; Owner?.UpdateButtons(); }
        }

        public bool AllowNext
        {
            get { return _allowNext; }
            set { _allowNext = value; Owner?.UpdateButtons(); }
        }

        public bool ShowNext
        {
            get { return _showNext; }
            set { _showNext = value; Owner?.UpdateButtons(); }
        }

        public bool IsFinishPage
        {
            get { return _isFinishPage; }
            set { _isFinishPage = value; Owner?.UpdateButtons(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Owner?.UpdateButtons();
        }

        internal void RaiseInitialize()
        {
            Initialize?.Invoke(this, new WizardPageInitEventArgs());
        }

        /// <summary>
        /// False when a Commit handler cancelled.
        /// </summary>
        internal bool RaiseCommit()
        {
            var args = new WizardPageConfirmEventArgs();
            Commit?.Invoke(this, args);
            return !args.Cancel;
        }
    }

    public class WizardPageCollection : Collection<WizardPage>
    {
        private readonly WizardControl _owner;

        internal WizardPageCollection(WizardControl owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, WizardPage item)
        {
            base.InsertItem(index, item);
            _owner.AddPage(item);
        }
    }

    public class WizardControl : Control, ISupportInitialize
    {
        private const int HeaderHeight = 64;
        private readonly Panel _header = new Panel { Dock = DockStyle.Top, Height = HeaderHeight };
        private readonly Panel _content = new Panel { Dock = DockStyle.Fill, Padding = new Padding(12, 0, 12, 8) };
        private readonly Panel _commands = new Panel { Dock = DockStyle.Bottom, Height = 44, BackColor = SystemColors.Control };
        private readonly Button _backButton = new Button { Text = "< &Back", Anchor = AnchorStyles.Top | AnchorStyles.Right };
        private readonly Button _nextButton = new Button { Anchor = AnchorStyles.Top | AnchorStyles.Right };
        private readonly Button _cancelButton = new Button { Anchor = AnchorStyles.Top | AnchorStyles.Right };
        private readonly Stack<WizardPage> _history = new Stack<WizardPage>();
        private WizardPage _selectedPage;
        private bool _entered;
        private string _title;
        private Icon _titleIcon;
        private string _nextButtonText = "&Next";
        private string _finishButtonText = "&Finish";
        private string _cancelButtonText = "Cancel";

        public WizardControl()
        {
            Pages = new WizardPageCollection(this);
            Dock = DockStyle.Fill;
            _header.Paint += PaintHeader;
            _backButton.Click += (sender, args) => PreviousPage();
            _nextButton.Click += (sender, args) => NextPage();
            _cancelButton.Click += (sender, args) => Cancel();
            _commands.Controls.AddRange(new Control[] { _backButton, _nextButton, _cancelButton });
            _commands.Layout += (sender, args) => ArrangeButtons();
            // Docking takes the last added first, so header and commands get their space before
            // the content fills the rest.
            Controls.Add(_content);
            Controls.Add(_commands);
            Controls.Add(_header);
            ArrangeButtons();
            UpdateButtons();
        }

        public event CancelEventHandler Cancelling;

        public event EventHandler Finished;

        public WizardPageCollection Pages { get; }

        public WizardClassicStyle ClassicStyle { get; set; }

        /// <summary>
        /// Header text; without one the form's text is shown.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; _header.Invalidate(); }
        }

        public Icon TitleIcon
        {
            get { return _titleIcon; }
            set { _titleIcon = value; _header.Invalidate(); }
        }

        public string NextButtonText
        {
            get { return _nextButtonText; }
            set { _nextButtonText = value; UpdateButtons(); }
        }

        public string FinishButtonText
        {
            get { return _finishButtonText; }
            set { _finishButtonText = value; UpdateButtons(); }
        }

        public string CancelButtonText
        {
            get { return _cancelButtonText; }
            set { _cancelButtonText = value; UpdateButtons(); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            UpdateButtons();
        }

        /// <summary>
        /// Commits the current page and moves on to its next page, or finishes on the last page.
        /// </summary>
        public void NextPage()
        {
            var page = _selectedPage;
            if (page == null || !page.RaiseCommit())
                return;
            if (IsLastPage(page))
            {
                Finished?.Invoke(this, EventArgs.Empty);
                CloseForm(DialogResult.OK);
                return;
            }
            _history.Push(page);
            SelectPage(page.NextPage ?? Pages[Pages.IndexOf(page) + 1]);
        }

        /// <summary>
        /// Returns to the page the wizard came from.
        /// </summary>
        public void PreviousPage()
        {
            if (_history.Count > 0)
                SelectPage(_history.Pop());
        }

        internal void AddPage(WizardPage page)
        {
            page.Owner = this;
            page.Visible = _selectedPage == null;
            _content.Controls.Add(page);
            if (_selectedPage == null)
            {
                _selectedPage = page;
                UpdateButtons();
            }
        }

        internal void UpdateButtons()
        {
            var page = _selectedPage;
            _cancelButton.Text = _cancelButtonText;
            _backButton.Enabled = page != null && page.AllowBack && _history.Count > 0;
            _nextButton.Visible = page == null || page.ShowNext;
            _nextButton.Enabled = page != null && page.AllowNext;
            _nextButton.Text = page != null && IsLastPage(page) ? _finishButtonText : _nextButtonText;
            _header.Invalidate();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The first page is entered when the wizard is first shown.
            if (!_entered && _selectedPage != null)
            {
                _entered = true;
                _selectedPage.RaiseInitialize();
            }
        }

        private bool IsLastPage(WizardPage page)
        {
            return page.IsFinishPage || (page.NextPage == null && Pages.IndexOf(page) == Pages.Count - 1);
        }

        private void SelectPage(WizardPage page)
        {
            if (_selectedPage != null)
                _selectedPage.Visible = false;
            _selectedPage = page;
            page.Visible = true;
            _entered = true;
            UpdateButtons();
            // Last, because a handler may move on or back again.
            page.RaiseInitialize();
        }

        private void Cancel()
        {
            var args = new CancelEventArgs();
            Cancelling?.Invoke(this, args);
            if (!args.Cancel)
                CloseForm(DialogResult.Cancel);
        }

        /// <summary>
        /// Closes the form holding the wizard unless a handler already did.
        /// </summary>
        private void CloseForm(DialogResult result)
        {
            var form = FindForm();
            if (form == null || form.IsDisposed)
                return;
            if (form.Modal)
                form.DialogResult = result;
            else
                form.Close();
        }

        private void ArrangeButtons()
        {
            const int width = 85, height = 25, gap = 8;
            var top = (_commands.Height - height) / 2;
            var right = _commands.Width - 12;
            _cancelButton.SetBounds(right - width, top, width, height);
            _nextButton.SetBounds(right - 2 * width - gap, top, width, height);
            _backButton.SetBounds(right - 3 * width - gap - 2, top, width, height);
        }

        private void PaintHeader(object sender, PaintEventArgs e)
        {
            var x = 12;
            if (_titleIcon != null)
            {
                e.Graphics.DrawIcon(_titleIcon, new Rectangle(x, 8, 16, 16));
                x += 22;
            }
            var title = string.IsNullOrEmpty(_title) ? FindForm()?.Text : _title;
            TextRenderer.DrawText(e.Graphics, title ?? string.Empty, Font, new Rectangle(x, 6, _header.Width - x, 20), ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
            if (_selectedPage != null)
            {
                using (var headingFont = new Font(Font.FontFamily, Font.Size * 1.4f))
                {
                    TextRenderer.DrawText(e.Graphics, _selectedPage.Text ?? string.Empty, headingFont,
                        new Rectangle(12, 28, _header.Width - 24, HeaderHeight - 30), Color.MidnightBlue,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                }
            }
        }
    }
}
