using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmIngatlannetHuSetting
    {
        private TableLayoutPanel OptionsLayout;

        private void InitializeComponent()
        {
            this.Tab1 = new UITabControl();
            this.TabOptions = new TabPage();
            this.TabFilters = new TabPage();
            this.OptionsLayout = new TableLayoutPanel();
            this.LblLogin = new UILabel();
            this.LblUsername = new UILabel();
            this.Username = new UITextBox();
            this.LblPassword = new UILabel();
            this.Password = new UITextBox();
            this.LblOptions = new UILabel();
            this.IsSaveOnlyHasPhone = new UICheckBox();
            this.LblPhoneFormat = new UILabel();
            this.PhoneFormat = new UIComboBox();
            this.LblFilterPhoneInitial = new UILabel();
            this.FilterPhoneInitial = new UITextBox();
            this.FilterPhoneInitialInfo = new UILabel();
            this.LblInterval = new UILabel();
            this.LblIntervalList = new UILabel();
            this.IntervalListMin = new UITextBox();
            this.uiLabel11 = new UILabel();
            this.IntervalListMax = new UITextBox();
            this.LblSecond1 = new UILabel();
            this.LblIntervalNextPage = new UILabel();
            this.IntervalNextPageMin = new UITextBox();
            this.uiLabel7 = new UILabel();
            this.IntervalNextPageMax = new UITextBox();
            this.LblSecond2 = new UILabel();
            this.LblIntervalDetail = new UILabel();
            this.IntervalDetailMin = new UITextBox();
            this.uiLabel1 = new UILabel();
            this.IntervalDetailMax = new UITextBox();
            this.LblSecond3 = new UILabel();
            this.BtnReset = new UISymbolButton();
            this.LblFilterUrls = new UILabel();
            this.FilterUrls = new UITextBox();
            // 
            // Tab1
            // 
            this.Tab1.Controls.Add(this.TabOptions);
            this.Tab1.Controls.Add(this.TabFilters);
            this.Tab1.Dock = DockStyle.Fill;
            // 
            // TabOptions
            // 
            this.TabOptions.Controls.Add(this.OptionsLayout);
            // 
            // OptionsLayout
            // 
            this.OptionsLayout.AutoSize = true;
            this.OptionsLayout.ColumnCount = 5;
            this.OptionsLayout.Controls.Add(this.LblLogin, 0, 0);
            this.OptionsLayout.Controls.Add(this.LblUsername, 0, 1);
            this.OptionsLayout.Controls.Add(this.Username, 1, 1);
            this.OptionsLayout.Controls.Add(this.LblPassword, 0, 2);
            this.OptionsLayout.Controls.Add(this.Password, 1, 2);
            this.OptionsLayout.Controls.Add(this.LblOptions, 0, 3);
            this.OptionsLayout.Controls.Add(this.IsSaveOnlyHasPhone, 1, 4);
            this.OptionsLayout.Controls.Add(this.LblPhoneFormat, 0, 5);
            this.OptionsLayout.Controls.Add(this.PhoneFormat, 1, 5);
            this.OptionsLayout.Controls.Add(this.LblFilterPhoneInitial, 0, 6);
            this.OptionsLayout.Controls.Add(this.FilterPhoneInitial, 1, 6);
            this.OptionsLayout.Controls.Add(this.FilterPhoneInitialInfo, 1, 7);
            this.OptionsLayout.Controls.Add(this.LblInterval, 0, 8);
            this.OptionsLayout.Controls.Add(this.LblIntervalList, 0, 9);
            this.OptionsLayout.Controls.Add(this.IntervalListMin, 1, 9);
            this.OptionsLayout.Controls.Add(this.uiLabel11, 2, 9);
            this.OptionsLayout.Controls.Add(this.IntervalListMax, 3, 9);
            this.OptionsLayout.Controls.Add(this.LblSecond1, 4, 9);
            this.OptionsLayout.Controls.Add(this.LblIntervalNextPage, 0, 10);
            this.OptionsLayout.Controls.Add(this.IntervalNextPageMin, 1, 10);
            this.OptionsLayout.Controls.Add(this.uiLabel7, 2, 10);
            this.OptionsLayout.Controls.Add(this.IntervalNextPageMax, 3, 10);
            this.OptionsLayout.Controls.Add(this.LblSecond2, 4, 10);
            this.OptionsLayout.Controls.Add(this.LblIntervalDetail, 0, 11);
            this.OptionsLayout.Controls.Add(this.IntervalDetailMin, 1, 11);
            this.OptionsLayout.Controls.Add(this.uiLabel1, 2, 11);
            this.OptionsLayout.Controls.Add(this.IntervalDetailMax, 3, 11);
            this.OptionsLayout.Controls.Add(this.LblSecond3, 4, 11);
            this.OptionsLayout.Controls.Add(this.BtnReset, 1, 12);
            this.OptionsLayout.SetColumnSpan(this.IsSaveOnlyHasPhone, 4);
            this.OptionsLayout.SetColumnSpan(this.PhoneFormat, 4);
            this.OptionsLayout.SetColumnSpan(this.FilterPhoneInitial, 4);
            this.OptionsLayout.SetColumnSpan(this.FilterPhoneInitialInfo, 4);
            this.OptionsLayout.Dock = DockStyle.Fill;
            this.OptionsLayout.RowCount = 13;
            // 
            // Labels
            // 
            this.LblLogin.AutoSize = true;
            this.LblUsername.AutoSize = true;
            this.LblPassword.AutoSize = true;
            this.LblOptions.AutoSize = true;
            this.LblPhoneFormat.AutoSize = true;
            this.LblPhoneFormat.Text = "Phone format";
            this.LblFilterPhoneInitial.AutoSize = true;
            this.LblFilterPhoneInitial.Text = "Phone initials";
            this.FilterPhoneInitialInfo.AutoSize = true;
            this.LblInterval.AutoSize = true;
            this.LblIntervalList.AutoSize = true;
            this.uiLabel11.AutoSize = true;
            this.uiLabel11.Text = "-";
            this.LblSecond1.AutoSize = true;
            this.LblIntervalNextPage.AutoSize = true;
            this.uiLabel7.AutoSize = true;
            this.uiLabel7.Text = "-";
            this.LblSecond2.AutoSize = true;
            this.LblIntervalDetail.AutoSize = true;
            this.uiLabel1.AutoSize = true;
            this.uiLabel1.Text = "-";
            this.LblSecond3.AutoSize = true;
            this.LblFilterUrls.AutoSize = true;
            this.LblFilterUrls.Dock = DockStyle.Top;
            // 
            // Username, Password
            // 
            this.Username.Name = "Username";
            this.Username.Width = 200;
            this.Username.TextChanged += new System.EventHandler(this.Username_TextChanged);
            this.Password.Name = "Password";
            this.Password.UseSystemPasswordChar = true;
            this.Password.Width = 200;
            this.Password.TextChanged += new System.EventHandler(this.Password_TextChanged);
            // 
            // IsSaveOnlyHasPhone
            // 
            this.IsSaveOnlyHasPhone.AutoSize = true;
            this.IsSaveOnlyHasPhone.Name = "IsSaveOnlyHasPhone";
            this.IsSaveOnlyHasPhone.CheckedChanged += new System.EventHandler(this.IsSaveOnlyHasPhone_CheckedChanged);
            // 
            // PhoneFormat
            // 
            this.PhoneFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.PhoneFormat.Items.AddRange(new object[] { new AppSettings().PhoneFormat });
            this.PhoneFormat.Name = "PhoneFormat";
            this.PhoneFormat.Width = 200;
            this.PhoneFormat.SelectedIndexChanged += new System.EventHandler(this.PhoneFormat_SelectedIndexChanged);
            // 
            // FilterPhoneInitial
            // 
            this.FilterPhoneInitial.Name = "FilterPhoneInitial";
            this.FilterPhoneInitial.Width = 200;
            this.FilterPhoneInitial.TextChanged += new System.EventHandler(this.FilterPhoneInitial_TextChanged);
            // 
            // Intervals
            // 
            this.IntervalListMin.Name = "IntervalListMin";
            this.IntervalListMin.Width = 50;
            this.IntervalListMin.TextChanged += new System.EventHandler(this.Interval_TextChanged);
            this.IntervalListMax.Name = "IntervalListMax";
            this.IntervalListMax.Width = 50;
            this.IntervalListMax.TextChanged += new System.EventHandler(this.Interval_TextChanged);
            this.IntervalNextPageMin.Name = "IntervalNextPageMin";
            this.IntervalNextPageMin.Width = 50;
            this.IntervalNextPageMin.TextChanged += new System.EventHandler(this.Interval_TextChanged);
            this.IntervalNextPageMax.Name = "IntervalNextPageMax";
            this.IntervalNextPageMax.Width = 50;
            this.IntervalNextPageMax.TextChanged += new System.EventHandler(this.Interval_TextChanged);
            this.IntervalDetailMin.Name = "IntervalDetailMin";
            this.IntervalDetailMin.Width = 50;
            this.IntervalDetailMin.TextChanged += new System.EventHandler(this.Interval_TextChanged);
            this.IntervalDetailMax.Name = "IntervalDetailMax";
            this.IntervalDetailMax.Width = 50;
            this.IntervalDetailMax.TextChanged += new System.EventHandler(this.Interval_TextChanged);
            // 
            // BtnReset
            // 
            this.BtnReset.AutoSize = true;
            this.BtnReset.Name = "BtnReset";
            this.BtnReset.Click += new System.EventHandler(this.BtnReset_Click);
            // 
            // TabFilters
            // 
            this.TabFilters.Controls.Add(this.FilterUrls);
            this.TabFilters.Controls.Add(this.LblFilterUrls);
            // 
            // FilterUrls
            // 
            this.FilterUrls.Dock = DockStyle.Fill;
            this.FilterUrls.Multiline = true;
            this.FilterUrls.Name = "FilterUrls";
            this.FilterUrls.TextChanged += new System.EventHandler(this.FilterUrls_TextChanged);
            // 
            // FrmIngatlannetHuSetting
            // 
            this.ClientSize = new Size(560, 480);
            this.Controls.Add(this.Tab1);
            this.Load += new System.EventHandler(this.FrmZooplaCoUkSetting_Load);
        }
    }
}
