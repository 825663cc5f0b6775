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
            Tab1 = new UITabControl();
            TabOptions = new TabPage();
            TabFilters = new TabPage();
            OptionsLayout = new TableLayoutPanel { AutoSize = true, ColumnCount = 5, Dock = DockStyle.Fill };
            LblLogin = new UILabel { AutoSize = true };
            LblUsername = new UILabel { AutoSize = true };
            Username = new UITextBox();
            LblPassword = new UILabel { AutoSize = true };
            Password = new UITextBox { UseSystemPasswordChar = true };
            LblOptions = new UILabel { AutoSize = true };
            IsSaveOnlyHasPhone = new UICheckBox { AutoSize = true };
            LblPhoneFormat = new UILabel { AutoSize = true, Text = "Phone format" };
            PhoneFormat = new UIComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            LblFilterPhoneInitial = new UILabel { AutoSize = true, Text = "Phone initials" };
            FilterPhoneInitial = new UITextBox();
            FilterPhoneInitialInfo = new UILabel { AutoSize = true };
            LblInterval = new UILabel { AutoSize = true };
            LblIntervalList = new UILabel { AutoSize = true };
            IntervalListMin = new UITextBox();
            LblIntervalListDash = new UILabel { AutoSize = true, Text = "-" };
            IntervalListMax = new UITextBox();
            LblSecond1 = new UILabel { AutoSize = true };
            LblIntervalNextPage = new UILabel { AutoSize = true };
            IntervalNextPageMin = new UITextBox();
            LblIntervalNextPageDash = new UILabel { AutoSize = true, Text = "-" };
            IntervalNextPageMax = new UITextBox();
            LblSecond2 = new UILabel { AutoSize = true };
            LblIntervalDetail = new UILabel { AutoSize = true };
            IntervalDetailMin = new UITextBox();
            LblIntervalDetailDash = new UILabel { AutoSize = true, Text = "-" };
            IntervalDetailMax = new UITextBox();
            LblSecond3 = new UILabel { AutoSize = true };
            BtnReset = new UISymbolButton { AutoSize = true };
            LblFilterUrls = new UILabel { AutoSize = true, Dock = DockStyle.Top };
            FilterUrls = new UITextBox { Dock = DockStyle.Fill, Multiline = true };

            // Five columns filled row by row; a spanned control takes the rest of its row.
            foreach (var row in new Control[] { LblLogin, LblOptions, IsSaveOnlyHasPhone, LblInterval })
                OptionsLayout.SetColumnSpan(row, 5);
            foreach (var field in new Control[] { Username, Password, PhoneFormat, FilterPhoneInitial })
                OptionsLayout.SetColumnSpan(field, 4);
            OptionsLayout.SetColumnSpan(FilterPhoneInitialInfo, 5);
            OptionsLayout.Controls.AddRange(new Control[]
            {
                LblLogin, LblUsername, Username, LblPassword, Password,
                LblOptions, IsSaveOnlyHasPhone, LblPhoneFormat, PhoneFormat, LblFilterPhoneInitial, FilterPhoneInitial, FilterPhoneInitialInfo,
                LblInterval,
                LblIntervalList, IntervalListMin, LblIntervalListDash, IntervalListMax, LblSecond1,
                LblIntervalNextPage, IntervalNextPageMin, LblIntervalNextPageDash, IntervalNextPageMax, LblSecond2,
                LblIntervalDetail, IntervalDetailMin, LblIntervalDetailDash, IntervalDetailMax, LblSecond3,
                BtnReset
            });
            TabOptions.Controls.Add(OptionsLayout);
            TabFilters.Controls.Add(FilterUrls);
            TabFilters.Controls.Add(LblFilterUrls);
            Tab1.Controls.Add(TabOptions);
            Tab1.Controls.Add(TabFilters);
            Tab1.Dock = DockStyle.Fill;
            PhoneFormat.Items.Add(new AppSettings().PhoneFormat);

            Username.TextChanged += Username_TextChanged;
            Password.TextChanged += Password_TextChanged;
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
            foreach (var interval in new[] { IntervalListMin, IntervalListMax, IntervalNextPageMin, IntervalNextPageMax, IntervalDetailMin, IntervalDetailMax })
                interval.TextChanged += Interval_TextChanged;
            BtnReset.Click += BtnReset_Click;
            FilterUrls.TextChanged += FilterUrls_TextChanged;

            ClientSize = new Size(560, 480);
            Controls.Add(Tab1);
            Load += FrmIngatlannetHuSetting_Load;
        }
    }
}
