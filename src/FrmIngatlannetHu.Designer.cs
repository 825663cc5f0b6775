using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsalin.WebTools;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmIngatlannetHu
    {
        private IContainer components = null;
        private FlowLayoutPanel Toolbar;
        private UIComboBox Category;
        private NumericUpDown LimitResults;
        private UICheckBox SaveToList;
        private UISymbolButton BtnAddList;
        private UISymbolButton BtnRefreshList;
        private UISymbolButton BtnProses;
        private UISymbolButton BtnContinue;
        private UISymbolButton BtnOtherOptions;
        private UISymbolButton BtnActions;
        private UISymbolButton BtnExportToExcel;
        private ProgressBar Progres;
        private UILabel Waiting;
        private DataGridView Grid;
        private Timer TimerWaiting;
        private Timer timerSaveSetting;
        private Timer timerSaveToDb;

        private void InitializeComponent()
        {
            components = new Container();
            Toolbar = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Top };
            Category = new UIComboBox();
            LimitResults = new NumericUpDown { Maximum = 10000, Minimum = 1 };
            SaveToList = new UICheckBox { AutoSize = true, Text = "Save to list" };
            BtnAddList = new UISymbolButton { AutoSize = true, Text = "Add list" };
            BtnRefreshList = new UISymbolButton { AutoSize = true, Text = "Refresh lists" };
            BtnProses = new UISymbolButton { AutoSize = true, Text = "Start" };
            BtnContinue = new UISymbolButton { AutoSize = true, Text = "Continue" };
            BtnOtherOptions = new UISymbolButton { AutoSize = true, Text = "Settings" };
            BtnActions = new UISymbolButton { AutoSize = true, Text = "Actions" };
            BtnExportToExcel = new UISymbolButton { AutoSize = true, Text = "Export to Excel" };
            Progres = new ProgressBar { Visible = false };
            Waiting = new UILabel { AutoSize = true, Visible = false };
            webView2Wrapper = new WebView2Wrapper { Dock = DockStyle.Top, Height = 24 };
            Grid = new DataGridView { AllowUserToAddRows = false, Dock = DockStyle.Fill, ReadOnly = true };
            LogList = new ListBox { Dock = DockStyle.Bottom, Height = 160, HorizontalScrollbar = true };
            TimerWaiting = new Timer(components) { Interval = 1000 };
            timerSaveSetting = new Timer(components) { Interval = 10000 };
            timerSaveToDb = new Timer(components) { Interval = 60000 };

            Toolbar.Controls.AddRange(new Control[]
            {
                new UILabel { AutoSize = true, Text = "Category" }, Category,
                new UILabel { AutoSize = true, Text = "Listings at most" }, LimitResults,
                SaveToList, BtnAddList, BtnRefreshList, BtnProses, BtnContinue, BtnOtherOptions, BtnActions, BtnExportToExcel, Progres, Waiting
            });
            BtnProses.Click += BtnProses_Click;
            BtnContinue.Click += BtnContinue_Click;
            BtnOtherOptions.Click += BtnOtherOptions_Click;
            BtnExportToExcel.Click += BtnExportToExcel_Click;
            TimerWaiting.Tick += TimerWaiting_Tick;
            timerSaveSetting.Tick += timerSaveSetting_Tick;
            timerSaveToDb.Tick += timerSaveToDb_Tick;

            ClientSize = new Size(1100, 700);
            // Docked from the last added: toolbar, browser, log, then the grid fills the rest.
            Controls.Add(Grid);
            Controls.Add(LogList);
            Controls.Add(webView2Wrapper);
            Controls.Add(Toolbar);
            Text = "Ingatlan.net.hu";
            Load += FrmIngatlannetHu_Load;
            FormClosed += FrmIngatlannetHu_FormClosed;
        }
    }
}
