using System;

namespace SYBEVAN.Web.Models.Account
{
    public class GoogleEventModel
    {
        public string Summary { get; set; }

        public DateTime Start { get; set; }

        public DateTime End { get; set; }

        public string Organizer { get; set; }
    }
}
