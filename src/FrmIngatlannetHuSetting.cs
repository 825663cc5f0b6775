/*
 * A settings form whose controls edit the session's live configuration in place: each control's
 * change handler writes its value straight into Session.Cfg, so there is no separate save step.
 * SetCfg only fills controls from a settings object, and the handlers then carry those values into
 * Session.Cfg. IsLoaded holds back the password and phone-prefix handlers until the first fill on
 * load is done. SetFilterPhoneInitial cleans the phone-prefix filter, stores it, and rebuilds a
 * preview label from it and the chosen phone format.
 */
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmIngatlannetHuSetting : UIEditForm
    {
        /// <summary>
        /// The session whose Cfg object every handler changes directly.
        /// </summary>
        private AppSession Session;
        /// <summary>
        /// False while Load runs its first SetCfg, so the handlers that check it leave the stored
        /// password and phone filter untouched.
        /// </summary>
        private bool IsLoaded = false;
        private IContainer components = null;
        private UITabControl Tab1;
        private TabPage TabOptions;
        private TabPage TabFilters;
        private UITextBox FilterUrls;
        private UILabel LblFilterUrls;
        private UILabel LblSecond1;
        private UITextBox IntervalListMin;
        private UILabel LblIntervalList;
        private UILabel LblIntervalListDash;
        private UITextBox IntervalListMax;
        private UILabel LblIntervalNextPageDash;
        private UITextBox IntervalNextPageMax;
        private UILabel LblSecond2;
        private UITextBox IntervalNextPageMin;
        private UILabel LblIntervalNextPage;
        private UILabel LblIntervalDetailDash;
        private UITextBox IntervalDetailMax;
        private UILabel LblSecond3;
        private UITextBox IntervalDetailMin;
        private UILabel LblIntervalDetail;
        private UISymbolButton BtnReset;
        private UITextBox Password;
        private UILabel LblPassword;
        private UITextBox Username;
        private UILabel LblUsername;
        private UILabel LblLogin;
        private UILabel LblInterval;
        private UILabel LblOptions;
        private UICheckBox IsSaveOnlyHasPhone;
        private UILabel FilterPhoneInitialInfo;
        private UITextBox FilterPhoneInitial;
        private UILabel LblPhoneFormat;
        private UILabel LblFilterPhoneInitial;
        private UIComboBox PhoneFormat;

        /// <summary>
        /// Joining App.TranslateForms lets TranslateForm be run on this form later, and the direct
        /// call applies the current language now. The tab pages take the form's background colour.
        /// </summary>
        public FrmIngatlannetHuSetting(AppSession session)
        {
            InitializeComponent();
            Session = session;
            TabOptions.BackColor = this.BackColor;
            TabFilters.BackColor = this.BackColor;
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This runs during SetCfg too, even before load ends, so the stored format follows
            // whatever item FindStringExact selected.
            Session.Cfg.PhoneFormat = PhoneFormat.Text;
            if (IsLoaded) SetFilterPhoneInitial();
        }
        private void FrmIngatlannetHuSetting_Load(object sender, EventArgs e)
        {
            // SetCfg runs before IsLoaded is set, so changes it causes do not re-encrypt the
            // password or rebuild the preview.
            SetCfg(Session.Cfg);
            IsLoaded = true;
            SetFilterPhoneInitial();
        }
        private void BtnReset_Click(object sender, EventArgs e)
        {
            // A fresh AppSettings supplies the defaults. Because IsLoaded is already true here,
            // every handler copies the defaults into Session.Cfg, the password included.
            SetCfg(new AppSettings());
        }
        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }
        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (IsLoaded)  SetFilterPhoneInitial();
        }

        private void Username_TextChanged(object sender, EventArgs e)
        {
            Session.Cfg.Username = Username.Text;
        }
        private void Password_TextChanged(object sender, EventArgs e)
        {
            // Not while SetCfg first clears the box, which would drop the stored password before it is read.
            if (IsLoaded) Session.Cfg.Password = Password.Text == "" ? "" : Password.Text.EncryptRSA(Module1.SERT("踎踌踄踚", 265963164));
        }
        /// <summary>
        /// Shared by all six interval boxes. Each change re-reads all of them, so one edit also
        /// re-parses the other five.
        /// </summary>
        private void Interval_TextChanged(object sender, EventArgs e)
        {
            var c = Session.Cfg;
            c.IntervalListMin = ToSeconds(IntervalListMin, c.IntervalListMin);
            c.IntervalListMax = ToSeconds(IntervalListMax, c.IntervalListMax);
            c.IntervalNextPageMin = ToSeconds(IntervalNextPageMin, c.IntervalNextPageMin);
            c.IntervalNextPageMax = ToSeconds(IntervalNextPageMax, c.IntervalNextPageMax);
            c.IntervalDetailMin = ToSeconds(IntervalDetailMin, c.IntervalDetailMin);
            c.IntervalDetailMax = ToSeconds(IntervalDetailMax, c.IntervalDetailMax);
        }
        /// <summary>The box's whole number, or the last one while the box holds none.</summary>
        private static int ToSeconds(UITextBox box, int last)
        {
            // For example "12" gives 12, while "", "1.5" or text too large for an int keep the
            // previous value.
            return int.TryParse(box.Text, out int seconds) ? seconds : last;
        }
        private void FilterUrls_TextChanged(object sender, EventArgs e)
        {
            Session.Cfg.FilterUrls = FilterUrls.Text;
        }

        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            // Clearing first makes the box end up empty when the settings hold no password,
            // because the line that decrypts is skipped in that case.
            Password.Text = "";
            // When IsLoaded is true this runs SetFilterPhoneInitial with the old phone format. The
            // PhoneFormat change that follows runs it again with the new one.
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            // FindStringExact gives -1 when no item matches, and that leaves no item selected.
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);
            if (string.IsNullOrEmpty(cfg.Password) == false) Password.Text = cfg.Password.DecryptRSA(Module1.SERT("踎踌踄踚", 265963164));
            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();
            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
            FilterUrls.Text = cfg.FilterUrls;
        }

        public void TranslateForm()
        {
            var language = BaseConfig<CT>.Current;

            Text = language.Options;
            TabOptions.Text = language.Options;
            TabFilters.Text = language.Filters;
            LblLogin.Text = language.Login;
            LblUsername.Text = language.Username;
            LblPassword.Text = language.Password;
            LblOptions.Text = language.Options;
            IsSaveOnlyHasPhone.Text = language.IsSaveOnlyHasPhone;
            LblInterval.Text = language.Interval;
            LblIntervalList.Text = language.GetList;
            LblIntervalNextPage.Text = language.NextPage;
            LblIntervalDetail.Text = language.GetDetail;
            LblSecond1.Text = language.Seconds;
            LblSecond2.Text = language.Seconds;
            LblSecond3.Text = language.Seconds;
            LblFilterUrls.Text = language.FilterBlockedUrls;
            BtnReset.Text = language.ResetDefault;
        }
        public void SetFilterPhoneInitial()
        {
            // The default preview text, kept when either field is empty or when an exception
            // occurs.
            string p = Module1.SERT("≪≷≳≹∹∹", 934421057);
            try
            {
                // Writing the cleaned text fires TextChanged and re-enters this method, and that
                // second pass finds nothing left to remove. The cleaned text is then stored in the
                // configuration.
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace(Module1.SERT("搙", 243885118), "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
                if (string.IsNullOrEmpty(PhoneFormat.Text) == false && string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                {
                    // The prefix is the part of the selected format's text found between two
                    // marker strings.
                    string format = PhoneFormat.Text.GetBetween(Module1.SERT("\uf7c6", 1180760046), Module1.SERT("蒸", 1651475601));
                    if (string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                    {
                        List<string> phones = new List<string>();
                        // Each piece of the split filter becomes one sample: the prefix, then the
                        // piece, then a fixed suffix. All the samples are joined into the preview.
                        foreach (var item in FilterPhoneInitial.Text.Split(Module1.SERT("㰺", 1828469761), StringSplitOptions.None))
                        {
                            phones.Add(format + item + Module1.SERT("\uf580\uf580", 1280767480));
                        }
                        p = string.Join(Module1.SERT("颺颶", 1263179926), phones);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and the default preview stays, so the label is still updated
                // below.
                App.Debug(Module1.SERT("", 2025273421) + ex.Message, Module1.SERT("⌟⌨⌨⌵⌨", 383394650));
            }
            // Runs whether or not the try block succeeded, adding the translated PhoneInitial text
            // after the preview.
            FilterPhoneInitialInfo.Text = p + Module1.SERT("쪙쪗", 1993067191) + BaseConfig<CT>.Current.PhoneInitial;
        }
        protected override void Dispose(bool disposing)
        {
            // Disposes the container that holds the form's components when called from Dispose
            // rather than from a finalizer, then lets the base form clean up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
