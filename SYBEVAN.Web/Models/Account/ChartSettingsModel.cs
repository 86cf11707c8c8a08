using System.Collections.Generic;
using System.Web.Mvc;

namespace SYBEVAN.Web.Models.Account
{
    /// <summary>
    /// The starting values of the analytics charts (the user's saved settings) and the choices they offer.
    /// </summary>
    public class ChartSettingsModel
    {
        public List<SelectListItem> TimeLines { get; set; }

        public bool UseTargetLine { get; set; }

        public double TargetLine { get; set; }

        public bool UseBenchmark { get; set; }

        public bool DivideByTypeOfMeeting { get; set; }

        public List<SelectListItem> MeetingTypes { get; set; }

        /// <summary>
        /// The user's groups, the whole-enterprise group included: Value is the id.
        /// </summary>
        public List<SelectListItem> Groups { get; set; }

        /// <summary>
        /// The base questions of the detailed analysis, the chosen one selected.
        /// </summary>
        public List<SelectListItem> Questions { get; set; }
    }
}
