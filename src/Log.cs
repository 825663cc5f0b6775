using System;

namespace Obsalin
{
    public class Log
    {
        public DateTime Date { get; set; }
        public string Type { get; set; }
        public string Message { get; set; }

        public override string ToString()
        {
            // Only the time of day is shown, 24-hour, e.g. "14:05:09 [Info] text".
            return $"{Date:HH:mm:ss} [{Type}] {Message}";
        }
    }
}
