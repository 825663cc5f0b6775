using Sunny.UI;

namespace Obsalin
{
    /// <summary>The texts the windows show.</summary>
    public class CT : BaseConfig<CT>
    {
        public string SessionImport { get; set; } = "listings to download";
        public string GetDetail { get; set; } = "Listing";
        public string GetList { get; set; } = "Result list";
        public string DetailDataNotFound { get; set; } = "No contact found";
        public string DuplicateData { get; set; } = "Already downloaded";
        /// <summary>
        /// {ToolName} is swapped by ProcessAuto with a plain Replace, not string.Format, so this
        /// text takes no numbered slots.
        /// </summary>
        public string Completed { get; set; } = "{ToolName}: every listing is downloaded.";
        /// <summary>
        /// string.Format fills {0} with the step counter ProcessAuto had reached and {1} with the
        /// exception message.
        /// </summary>
        public string ImportException { get; set; } = "Download stopped at step {0}: {1}";
        public string Options { get; set; } = "Options";
        public string Filters { get; set; } = "Filters";
        public string Login { get; set; } = "Login";
        public string Username { get; set; } = "Username";
        public string Password { get; set; } = "Password";
        public string IsSaveOnlyHasPhone { get; set; } = "Save only advertisers with a phone";
        public string Interval { get; set; } = "Wait between";
        public string NextPage { get; set; } = "Next page";
        public string Seconds { get; set; } = "seconds";
        public string FilterBlockedUrls { get; set; } = "Blocked addresses ('*' matches any text)";
        public string ResetDefault { get; set; } = "Reset defaults";
        public string PhoneInitial { get; set; } = "phone initials kept";
        /// <summary>
        /// {0} is the seconds left; TimerWaiting rewrites the text every tick.
        /// </summary>
        public string Waiting { get; set; } = "Waiting {0} s";
        public string SessionSaved { get; set; } = "Session saved";
    }

    public class UIBaseConfig : BaseConfig<UIBaseConfig>
    {
        public string Start { get; set; } = "Start";
        public string Stop { get; set; } = "Stop";
    }
}
