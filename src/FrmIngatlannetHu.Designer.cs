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
        private UILabel LblCategory;
        private UIComboBox Category;
        private UILabel LblLimitResults;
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
            this.components = new Container();
            this.Toolbar = new FlowLayoutPanel();
            this.LblCategory = new UILabel();
            this.Category = new UIComboBox();
            this.LblLimitResults = new UILabel();
            this.LimitResults = new NumericUpDown();
            this.SaveToList = new UICheckBox();
            this.BtnAddList = new UISymbolButton();
            this.BtnRefreshList = new UISymbolButton();
            this.BtnProses = new UISymbolButton();
            this.BtnContinue = new UISymbolButton();
            this.BtnOtherOptions = new UISymbolButton();
            this.BtnActions = new UISymbolButton();
            this.BtnExportToExcel = new UISymbolButton();
            this.Progres = new ProgressBar();
            this.Waiting = new UILabel();
            this.webView2Wrapper = new WebView2Wrapper();
            this.Grid = new DataGridView();
            this.LogList = new ListBox();
            this.TimerWaiting = new Timer(this.components);
            this.timerSaveSetting = new Timer(this.components);
            this.timerSaveToDb = new Timer(this.components);
            // 
            // Toolbar
            // 
            this.Toolbar.AutoSize = true;
            this.Toolbar.Controls.AddRange(new Control[] { this.LblCategory, this.Category, this.LblLimitResults, this.LimitResults, this.SaveToList, this.BtnAddList, this.BtnRefreshList, this.BtnProses, this.BtnContinue, this.BtnOtherOptions, this.BtnActions, this.BtnExportToExcel, this.Progres, this.Waiting });
            this.Toolbar.Dock = DockStyle.Top;
            // 
            // LblCategory
            // 
            this.LblCategory.AutoSize = true;
            this.LblCategory.Text = "Category";
            // 
            // Category
            // 
            this.Category.Name = "Category";
            // 
            // LblLimitResults
            // 
            this.LblLimitResults.AutoSize = true;
            this.LblLimitResults.Text = "Listings at most";
            // 
            // LimitResults
            // 
            this.LimitResults.Maximum = 10000;
            this.LimitResults.Minimum = 1;
            this.LimitResults.Name = "LimitResults";
            // 
            // SaveToList
            // 
            this.SaveToList.AutoSize = true;
            this.SaveToList.Text = "Save to list";
            // 
            // BtnAddList
            // 
            this.BtnAddList.AutoSize = true;
            this.BtnAddList.Text = "Add list";
            // 
            // BtnRefreshList
            // 
            this.BtnRefreshList.AutoSize = true;
            this.BtnRefreshList.Text = "Refresh lists";
            // 
            // BtnProses
            // 
            this.BtnProses.AutoSize = true;
            this.BtnProses.Name = "BtnProses";
            this.BtnProses.Text = "Start";
            this.BtnProses.Click += new System.EventHandler(this.BtnProses_Click);
            // 
            // BtnContinue
            // 
            this.BtnContinue.AutoSize = true;
            this.BtnContinue.Name = "BtnContinue";
            this.BtnContinue.Text = "Continue";
            this.BtnContinue.Click += new System.EventHandler(this.BtnContinue_Click);
            // 
            // BtnOtherOptions
            // 
            this.BtnOtherOptions.AutoSize = true;
            this.BtnOtherOptions.Name = "BtnOtherOptions";
            this.BtnOtherOptions.Text = "Settings";
            this.BtnOtherOptions.Click += new System.EventHandler(this.BtnOtherOptions_Click);
            // 
            // BtnActions
            // 
            this.BtnActions.AutoSize = true;
            this.BtnActions.Text = "Actions";
            // 
            // BtnExportToExcel
            // 
            this.BtnExportToExcel.AutoSize = true;
            this.BtnExportToExcel.Name = "BtnExportToExcel";
            this.BtnExportToExcel.Text = "Export to Excel";
            this.BtnExportToExcel.Click += new System.EventHandler(this.BtnExportToExcel_Click);
            // 
            // Progres
            // 
            this.Progres.Name = "Progres";
            this.Progres.Visible = false;
            // 
            // Waiting
            // 
            this.Waiting.AutoSize = true;
            this.Waiting.Name = "Waiting";
            this.Waiting.Visible = false;
            // 
            // webView2Wrapper
            // 
            this.webView2Wrapper.Dock = DockStyle.Top;
            this.webView2Wrapper.Height = 24;
            // 
            // Grid
            // 
            this.Grid.AllowUserToAddRows = false;
            this.Grid.Dock = DockStyle.Fill;
            this.Grid.Name = "Grid";
            this.Grid.ReadOnly = true;
            // 
            // LogList
            // 
            this.LogList.Dock = DockStyle.Bottom;
            this.LogList.Height = 160;
            this.LogList.HorizontalScrollbar = true;
            // 
            // TimerWaiting
            // 
            this.TimerWaiting.Interval = 1000;
            this.TimerWaiting.Tick += new System.EventHandler(this.TimerWaiting_Tick);
            // 
            // timerSaveSetting
            // 
            this.timerSaveSetting.Interval = 10000;
            this.timerSaveSetting.Tick += new System.EventHandler(this.timerSaveSetting_Tick);
            // 
            // timerSaveToDb
            // 
            this.timerSaveToDb.Interval = 60000;
            this.timerSaveToDb.Tick += new System.EventHandler(this.timerSaveToDb_Tick);
            // 
            // FrmIngatlannetHu
            // 
            this.ClientSize = new Size(1100, 700);
            this.Controls.Add(this.Grid);
            this.Controls.Add(this.LogList);
            this.Controls.Add(this.webView2Wrapper);
            this.Controls.Add(this.Toolbar);
            this.Text = "Ingatlan.net.hu";
            this.Load += new System.EventHandler(this.FrmIngatlannetHu_Load);
            this.FormClosed += new FormClosedEventHandler(this.FrmIngatlannetHu_FormClosed);
        }
    }
}
