using System.Collections.Generic;

namespace SYBEVAN.Web.Models.Account
{
    public class GoogleAuthCompleteModel
    {
        public bool IsTokenAccepted { get; set; }

        public string AvatarSrc { get; set; }

        public List<GoogleEventModel> Events { get; set; }
    }
}
