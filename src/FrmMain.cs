/*
 * Runs searches from a query box and shows their results in a rich text box. The user picks a
 * search mode with six radio buttons, and the chosen mode is kept in FSearchType. The search
 * button clears and hides the text box, loads the shared SearchObj with the mode and the box, and
 * then starts the search. SearchObj reports back through three events: a starting heading, each
 * result, and a closing message. The result and finish handlers re-run themselves on the UI thread
 * when needed, append coloured text by result type, and finally show the box again and hide the
 * waiting label.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using RazeiDerazim.BusinessObjects;
using RazeiDerazim.RDTypes;

#endregion

namespace RazeiDerazim
{
    public class FrmMain : Form
    {
        #region Designer generated code

        private Panel pnlTop;
        private StatusStrip statusStrip1;
        private Panel pnlRight;
        private Splitter VSplitter;
        private RadioButton rBtnGimCompleteVerse;
        private RadioButton rBtnGimCompleteWord;
        private ToolStrip toolStrip;
        private ToolStripLabel toolStripLabel1;
        private ToolStripTextBox txtQuery;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnSearch;

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmMain));
            this.pnlTop = new Panel();
            this.toolStrip = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.txtQuery = new ToolStripTextBox();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnSearch = new ToolStripButton();
            this.statusStrip1 = new StatusStrip();
            this.pnlRight = new Panel();
            this.rBtnGimSmallCompleteWord = new RadioButton();
            this.rBtnGimSmallCompleteVerse = new RadioButton();
            this.rBtnGimSpecailSuffixCompleteWord = new RadioButton();
            this.rBtnGimSpecailSuffixCompleteVerse = new RadioButton();
            this.rBtnGimCompleteWord = new RadioButton();
            this.rBtnGimCompleteVerse = new RadioButton();
            this.VSplitter = new Splitter();
            this.rteMain = new RichTextBox();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.lblLoading = new ToolStripLabel();
            this.pnlTop.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.toolStrip);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Location = new Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(740, 35);
            this.pnlTop.TabIndex = 3;
            // 
            // toolStrip
            // 
            this.toolStrip.AutoSize = false;
            this.toolStrip.BackColor = SystemColors.Control;
            this.toolStrip.Items.AddRange(new ToolStripItem[]
                                              {
                                                  this.toolStripLabel1, this.txtQuery, this.toolStripSeparator1,
                                                  this.btnSearch, this.toolStripSeparator2, this.lblLoading
                                              });
            this.toolStrip.Location = new Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new Size(740, 34);
            this.toolStrip.TabIndex = 0;
            this.toolStrip.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(57, 31);
            this.toolStripLabel1.Text = "שאילתה:";
            // 
            // txtQuery
            // 
            this.txtQuery.BorderStyle = BorderStyle.FixedSingle;
            this.txtQuery.Margin = new Padding(1, 1, 1, 0);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new Size(300, 33);
            this.txtQuery.TextChanged += new EventHandler(this.txtQuery_TextChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 34);
            // 
            // btnSearch
            // 
            this.btnSearch.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnSearch.Enabled = false;
            this.btnSearch.Image = ((Image)(resources.GetObject("btnSearch.Image")));
            this.btnSearch.ImageTransparentColor = Color.Magenta;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(37, 31);
            this.btnSearch.Text = "חפש";
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new Point(0, 502);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new Padding(16, 0, 1, 0);
            this.statusStrip1.Size = new Size(740, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = Color.FromArgb(179, 205, 249);
            this.pnlRight.Controls.Add(this.rBtnGimSmallCompleteWord);
            this.pnlRight.Controls.Add(this.rBtnGimSmallCompleteVerse);
            this.pnlRight.Controls.Add(this.rBtnGimSpecailSuffixCompleteWord);
            this.pnlRight.Controls.Add(this.rBtnGimSpecailSuffixCompleteVerse);
            this.pnlRight.Controls.Add(this.rBtnGimCompleteWord);
            this.pnlRight.Controls.Add(this.rBtnGimCompleteVerse);
            this.pnlRight.Dock = DockStyle.Right;
            this.pnlRight.Location = new Point(586, 35);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new Size(154, 467);
            this.pnlRight.TabIndex = 5;
            // 
            // rBtnGimSmallCompleteWord
            // 
            this.rBtnGimSmallCompleteWord.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.rBtnGimSmallCompleteWord.AutoSize = true;
            this.rBtnGimSmallCompleteWord.Location = new Point(21, 126);
            this.rBtnGimSmallCompleteWord.Name = "rBtnGimSmallCompleteWord";
            this.rBtnGimSmallCompleteWord.Size = new Size(121, 18);
            this.rBtnGimSmallCompleteWord.TabIndex = 5;
            this.rBtnGimSmallCompleteWord.Text = "מילה שלמה - קטן";
            this.rBtnGimSmallCompleteWord.UseVisualStyleBackColor = true;
            this.rBtnGimSmallCompleteWord.CheckedChanged +=
                new EventHandler(this.rBtn_CheckedChanged);
            // 
            // rBtnGimSmallCompleteVerse
            // 
            this.rBtnGimSmallCompleteVerse.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.rBtnGimSmallCompleteVerse.AutoSize = true;
            this.rBtnGimSmallCompleteVerse.Location = new Point(27, 102);
            this.rBtnGimSmallCompleteVerse.Name = "rBtnGimSmallCompleteVerse";
            this.rBtnGimSmallCompleteVerse.Size = new Size(115, 18);
            this.rBtnGimSmallCompleteVerse.TabIndex = 4;
            this.rBtnGimSmallCompleteVerse.Text = "פסוק שלם - קטן";
            this.rBtnGimSmallCompleteVerse.UseVisualStyleBackColor = true;
            this.rBtnGimSmallCompleteVerse.CheckedChanged +=
                new EventHandler(this.rBtn_CheckedChanged);
            // 
            // rBtnGimSpecailSuffixCompleteWord
            // 
            this.rBtnGimSpecailSuffixCompleteWord.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.rBtnGimSpecailSuffixCompleteWord.AutoSize = true;
            this.rBtnGimSpecailSuffixCompleteWord.Location = new Point(6, 78);
            this.rBtnGimSpecailSuffixCompleteWord.Name = "rBtnGimSpecailSuffixCompleteWord";
            this.rBtnGimSpecailSuffixCompleteWord.Size = new Size(136, 18);
            this.rBtnGimSpecailSuffixCompleteWord.TabIndex = 3;
            this.rBtnGimSpecailSuffixCompleteWord.Text = "מילה שלמה - סופיות";
            this.rBtnGimSpecailSuffixCompleteWord.UseVisualStyleBackColor = true;
            this.rBtnGimSpecailSuffixCompleteWord.CheckedChanged +=
                new EventHandler(this.rBtn_CheckedChanged);
            // 
            // rBtnGimSpecailSuffixCompleteVerse
            // 
            this.rBtnGimSpecailSuffixCompleteVerse.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.rBtnGimSpecailSuffixCompleteVerse.AutoSize = true;
            this.rBtnGimSpecailSuffixCompleteVerse.Location = new Point(12, 54);
            this.rBtnGimSpecailSuffixCompleteVerse.Name = "rBtnGimSpecailSuffixCompleteVerse";
            this.rBtnGimSpecailSuffixCompleteVerse.Size = new Size(130, 18);
            this.rBtnGimSpecailSuffixCompleteVerse.TabIndex = 2;
            this.rBtnGimSpecailSuffixCompleteVerse.Text = "פסוק שלם - סופיות";
            this.rBtnGimSpecailSuffixCompleteVerse.UseVisualStyleBackColor = true;
            this.rBtnGimSpecailSuffixCompleteVerse.CheckedChanged +=
                new EventHandler(this.rBtn_CheckedChanged);
            // 
            // rBtnGimCompleteWord
            // 
            this.rBtnGimCompleteWord.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.rBtnGimCompleteWord.AutoSize = true;
            this.rBtnGimCompleteWord.Checked = true;
            this.rBtnGimCompleteWord.Location = new Point(19, 30);
            this.rBtnGimCompleteWord.Name = "rBtnGimCompleteWord";
            this.rBtnGimCompleteWord.Size = new Size(123, 18);
            this.rBtnGimCompleteWord.TabIndex = 1;
            this.rBtnGimCompleteWord.TabStop = true;
            this.rBtnGimCompleteWord.Text = "מילה שלמה - רגיל";
            this.rBtnGimCompleteWord.UseVisualStyleBackColor = true;
            this.rBtnGimCompleteWord.CheckedChanged += new EventHandler(this.rBtn_CheckedChanged);
            // 
            // rBtnGimCompleteVerse
            // 
            this.rBtnGimCompleteVerse.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.rBtnGimCompleteVerse.AutoSize = true;
            this.rBtnGimCompleteVerse.Location = new Point(25, 6);
            this.rBtnGimCompleteVerse.Name = "rBtnGimCompleteVerse";
            this.rBtnGimCompleteVerse.Size = new Size(117, 18);
            this.rBtnGimCompleteVerse.TabIndex = 0;
            this.rBtnGimCompleteVerse.Text = "פסוק שלם - רגיל";
            this.rBtnGimCompleteVerse.UseVisualStyleBackColor = true;
            this.rBtnGimCompleteVerse.CheckedChanged += new EventHandler(this.rBtn_CheckedChanged);
            // 
            // VSplitter
            // 
            this.VSplitter.BackColor = Color.FromArgb(94, 150, 242);
            this.VSplitter.Dock = DockStyle.Right;
            this.VSplitter.Location = new Point(582, 35);
            this.VSplitter.Name = "VSplitter";
            this.VSplitter.Size = new Size(4, 467);
            this.VSplitter.TabIndex = 6;
            this.VSplitter.TabStop = false;
            // 
            // rteMain
            // 
            this.rteMain.AutoWordSelection = true;
            this.rteMain.BorderStyle = BorderStyle.FixedSingle;
            this.rteMain.Dock = DockStyle.Fill;
            this.rteMain.Location = new Point(0, 35);
            this.rteMain.Name = "rteMain";
            this.rteMain.ScrollBars = RichTextBoxScrollBars.Vertical;
            this.rteMain.Size = new Size(582, 467);
            this.rteMain.TabIndex = 7;
            this.rteMain.Text = "";            
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 34);
            // 
            // lblLoading
            // 
            this.lblLoading.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblLoading.ForeColor = Color.Maroon;
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new Size(83, 31);
            this.lblLoading.Text = "נא להמתין...";
            this.lblLoading.Visible = false;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(740, 524);            
            this.Controls.Add(this.rteMain);
            this.Controls.Add(this.VSplitter);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.pnlTop);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));            
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(2, 3, 2, 3);
            this.Name = "FrmMain";
            this.RightToLeft = RightToLeft.Yes;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "רזי דרזים";
            this.pnlTop.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.pnlRight.ResumeLayout(false);
            this.pnlRight.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Data Members

        private IContainer components = null;
        /// <summary>
        /// Created once in the constructor and reused for every search; Load is called again before
        /// each Search so it gets the current mode and target control.
        /// </summary>
        private SearchObj FSearchObj;
        /// <summary>
        /// Updated from CheckedChanged and read only when the search button is clicked.
        /// </summary>
        private SearchType FSearchType;
        private RichTextBox rteMain;

        private RadioButton rBtnGimSpecailSuffixCompleteWord;
        private RadioButton rBtnGimSpecailSuffixCompleteVerse;
        private RadioButton rBtnGimSmallCompleteWord;
        private RadioButton rBtnGimSmallCompleteVerse;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel lblLoading;
        /// <summary>
        /// Cached so that Invoke can re-enter the same handlers on the UI thread; assigned in the
        /// constructor, before any search can start.
        /// </summary>
        private OnFoundHandler FOnFoundDelegate;
        private OnFinishHandler FOnFinishDelegate;
        /// <summary>
        /// True when the Mono runtime type can be found; worked out once for the whole process.
        /// </summary>
        private static readonly bool FRunningOnMono = (Type.GetType("Mono.Runtime") != null);

        #endregion

        #region Methods

        public FrmMain()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Mono's tool strip lays a ToolStripTextBox out with no width; a minimum width keeps
            // the query box as wide as the designer made it.
            this.txtQuery.TextBox.MinimumSize = new Size(300, 0);

            this.FSearchObj = new SearchObj();
            this.FSearchObj.OnFound += new OnFoundHandler(this.OnFoundSearchObj);
            this.FSearchObj.OnFinish += new OnFinishHandler(this.OnFinishSearchObj);
            this.FSearchObj.OnStarting += new OnStartingHandler(this.OnStartingSearchObj);

            // change to Hebrew by default 
            var hebrewCulture = new CultureInfo(CultureInfo.GetCultureInfo("he-IL").LCID);
            Application.CurrentInputLanguage = InputLanguage.FromCulture(hebrewCulture);

            // The designer checked rBtnGimCompleteWord before attaching the handler, so no event
            // fired then; checking this button raises CheckedChanged and gives FSearchType its
            // first value.
            rBtnGimCompleteVerse.Checked = true;

            FOnFoundDelegate = OnFoundSearchObj;
            FOnFinishDelegate = OnFinishSearchObj;
        }

        /// <summary>
        /// Unlike the other two handlers, this one has no InvokeRequired check. It writes a centred
        /// dark blue heading on its own line.
        /// </summary>
        private void OnStartingSearchObj(object Sender, object Control, string DisplayData)
        {
            if (Control is RichTextBox)
            {
                var r = (RichTextBox)Control;

                r.SelectionColor = Color.DarkBlue;
                r.SelectionAlignment = HorizontalAlignment.Center;
                r.AppendText(DisplayData + Environment.NewLine);
            }
        }

        private void OnFoundSearchObj(object Sender, object Control, SearchResult Result)
        {            
            // Invoke waits until the UI thread has run this handler with the same arguments; the
            // return keeps the calling thread from touching the control itself.
            if (InvokeRequired)
            {
                this.Invoke(FOnFoundDelegate, Sender, Control, Result);
                return;
            }
            
            if (Control is RichTextBox)
            {
                var r = (RichTextBox)Control;

                // Title and General results each take a whole line. SingleMarked (orange) and
                // Single (black) are added to the current line. SingleMarkedN ends the line, and
                // NewLine ends it with no text. For example, "a" then Single "b" gives "a b",
                // while after a NewLine, "b" starts the line without a space.
                if (Result.Type == ResultType.Title)
                {
                    r.SelectionColor = Color.Red;
                    // Mono's RichTextBox throws when a colour is set on an empty right-aligned line,
                    // as the line after this heading would be, so there the heading keeps the
                    // current alignment.
                    if (!FRunningOnMono)
                        r.SelectionAlignment = HorizontalAlignment.Right;
                    r.AppendText(Result.Text + Environment.NewLine);
                }
                else if (Result.Type == ResultType.General)
                {
                    r.SelectionColor = Color.Black;                    
                    r.AppendText(Result.Text + Environment.NewLine);
                }
                else if (Result.Type == ResultType.SingleMarked)
                {
                    r.SelectionColor = Color.Orange;

                    // The last entry of Lines is empty right after a newline, so the word starts
                    // the line without a leading space.
                    if (r.Lines[r.Lines.Length - 1] == string.Empty)
                        r.AppendText(Result.Text);
                    else
                        r.AppendText(' ' + Result.Text);
                }
                else if (Result.Type == ResultType.SingleMarkedN)
                {
                    r.SelectionColor = Color.Orange;

                    if (r.Lines[r.Lines.Length - 1] == string.Empty)
                        r.AppendText(Result.Text + Environment.NewLine);
                    else
                        r.AppendText(Result.Text + Environment.NewLine);
                }
                else if (Result.Type == ResultType.Single)
                {
                    r.SelectionColor = Color.Black;

                    if (r.Lines[r.Lines.Length - 1] == string.Empty)
                        r.AppendText(Result.Text);
                    else
                        r.AppendText(' ' + Result.Text);
                }
                else if (Result.Type == ResultType.NewLine)
                {                    
                    r.AppendText(Environment.NewLine);
                }
            }
            else if (Control is ListBox)
            {
                var l = (ListBox)Control;
                l.Items.Add(Result.Text);
            }
            else
                MessageBox.Show("Other");
        }

        private void OnFinishSearchObj(object Sender, object Control, string DisplayData)
        {
            if (InvokeRequired)
            {
                this.Invoke(FOnFinishDelegate, Sender, Control, DisplayData);
                return;
            }
            
            if (Control is RichTextBox)
            {
                var r = (RichTextBox)Control;

                // Shows the box again, since btnSearch_Click hid it before the search.
                r.Visible = true;

                r.SelectionColor = Color.DarkBlue;
                r.SelectionAlignment = HorizontalAlignment.Center;
                r.AppendText(DisplayData);
            }

            // Hidden for any kind of control, once the search has finished.
            lblLoading.Visible = false;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            lblLoading.Visible = true;
            
            // The previous results are cleared before Load, and the box stays hidden until
            // OnFinishSearchObj shows it.
            this.rteMain.Clear();
            this.rteMain.Visible = false;

            this.FSearchObj.Load(this.FSearchType, this.rteMain);
            // The results then arrive through the handlers wired in the constructor.
            this.FSearchObj.Search(this.txtQuery.Text, null);
        }

        private void rBtn_CheckedChanged(object sender, EventArgs e)
        {
            // This is raised for the button being unchecked as well as for the one being checked;
            // the sender's type is stored without looking at its Checked state.
            FSearchType = this.GetSearchType((RadioButton)sender);
        }

        /// <summary>
        /// Maps each of the six radio buttons to its SearchType by reference; any other button
        /// gives TmpLastOne.
        /// </summary>
        private SearchType GetSearchType(RadioButton aButton)
        {
            if (aButton == this.rBtnGimCompleteVerse)
                return SearchType.GimCompleteVerse;
            if (aButton == this.rBtnGimCompleteWord)
                return SearchType.GimCompleteWord;
            if (aButton == this.rBtnGimSmallCompleteWord)
                return SearchType.GimSmallCompleteWord;
            if (aButton == this.rBtnGimSmallCompleteVerse)
                return SearchType.GimSmallCompleteVerse;
            if (aButton == this.rBtnGimSpecailSuffixCompleteWord)
                return SearchType.GimSpecialSuffixCompleteWord;
            if (aButton == this.rBtnGimSpecailSuffixCompleteVerse)
                return SearchType.GimSpecialSuffixCompleteVerse;
            return SearchType.TmpLastOne;
        }

        private void txtQuery_TextChanged(object sender, EventArgs e)
        {
            // Trim keeps a query made only of spaces, such as "  ", from enabling the button.
            btnSearch.Enabled = (txtQuery.Text.Trim() != string.Empty);            
        }

        #endregion
    }
}
