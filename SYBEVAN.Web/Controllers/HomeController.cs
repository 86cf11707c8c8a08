using System;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using Ninject;
using SYBEVAN.Domain.Repositories.Interfaces;

namespace SYBEVAN.Web.Controllers
{
    public class HomeController
        : Controller
    {
        [GeneratedCode("T4MVC", "2.0")]
        public const string NameConst = "Home";

        [Inject]
        public IUserRepository UserRepository { get; set; }
		[Inject]
		public IPMSRepository PMSRepository { get; set; }	
        [Inject]
        public IMeetingFeedbackRepository MeetingFeedbackRepository { get; set; }
        [Inject]
        public IStaticPageRepository StaticPageRepository { get; set; }

        public virtual ActionResult Index()
        {
            var page = StaticPageRepository.GetByType(Domain.Models.Enums.StaticPageType.Home);
            return View(page);
        }

        public virtual ActionResult ProblemWithMeetings()
        {
            var page = StaticPageRepository.GetByType(Domain.Models.Enums.StaticPageType.ProblemWithMeetings);
            return View(page);
        }

        public virtual ActionResult WhoIsThisFor()
        {
            var page = StaticPageRepository.GetByType(Domain.Models.Enums.StaticPageType.WhoIsThisFor);
            return View(page);
        }


        public virtual ActionResult OurSolution()
        {
            var page = StaticPageRepository.GetByType(Domain.Models.Enums.StaticPageType.OurSolution);
            return View(page);
        }

        public virtual ActionResult HowMuchTimeCanWeSave()
        {
            var page = StaticPageRepository.GetByType(Domain.Models.Enums.StaticPageType.HowMuchTimeCanWeSave);
            return View(page);
        }

        public virtual ActionResult PremiumAccess()  
        {
            var page = StaticPageRepository.GetByType(Domain.Models.Enums.StaticPageType.PremiumAccess);
            return View(page);
        }

        public virtual ActionResult AboutUs()
        {
            var page = StaticPageRepository.GetByType(Domain.Models.Enums.StaticPageType.AboutUs);
            return View(page);
        }
        public virtual ActionResult SuccessStories()
        {
            var page = StaticPageRepository.GetByType(Domain.Models.Enums.StaticPageType.SuccessStories);
            return View(page);
        }

        public virtual ActionResult ExampleAnalytics()
        {
            var page = StaticPageRepository.GetByType(Domain.Models.Enums.StaticPageType.ExampleAnalytics);
            return View(page);
        }

        public virtual ActionResult ContactUs()
        {
            var page = StaticPageRepository.GetByType(Domain.Models.Enums.StaticPageType.ContactUs);
            return View(page);
        }

        public virtual ActionResult Test()
        {
            MeetingFeedbackRepository.Test();
            return View("Test");
        }

        [GeneratedCode("T4MVC", "2.0")]
        public readonly string Area = "";
        [GeneratedCode("T4MVC", "2.0")]
        public readonly string Name = "Home";

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        public HomeController()
        {
        }

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        protected HomeController(T4MVC.Dummy d)
        {
        }

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        protected RedirectToRouteResult RedirectToAction(ActionResult result)
        {
            var callInfo = result.GetT4MVCResult();
            return RedirectToRoute(callInfo.RouteValueDictionary);
        }

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        protected RedirectToRouteResult RedirectToAction(Task<ActionResult> taskResult)
        {
            return RedirectToAction(taskResult.Result);
        }

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        protected RedirectToRouteResult RedirectToActionPermanent(ActionResult result)
        {
            var callInfo = result.GetT4MVCResult();
            return RedirectToRoutePermanent(callInfo.RouteValueDictionary);
        }

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        protected RedirectToRouteResult RedirectToActionPermanent(Task<ActionResult> taskResult)
        {
            return RedirectToActionPermanent(taskResult.Result);
        }

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        public HomeController Actions { get { return MVC.Home; } }

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        public ActionNamesClass ActionNames { get { return s_actions; } }

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        public ViewsClass Views { get { return s_views; } }

        private static readonly ActionNamesClass s_actions = new ActionNamesClass();
        private static readonly ViewsClass s_views = new ViewsClass();

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        public class ActionNamesClass
        {
            public readonly string Index = "Index";
            public readonly string ProblemWithMeetings = "ProblemWithMeetings";
            public readonly string WhoIsThisFor = "WhoIsThisFor";
            public readonly string OurSolution = "OurSolution";
            public readonly string HowMuchTimeCanWeSave = "HowMuchTimeCanWeSave";
            public readonly string PremiumAccess = "PremiumAccess";
            public readonly string AboutUs = "AboutUs";
            public readonly string SuccessStories = "SuccessStories";
            public readonly string ExampleAnalytics = "ExampleAnalytics";
            public readonly string ContactUs = "ContactUs";
        }

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        public class ActionNameConstants
        {
            public const string Index = "Index";
            public const string ProblemWithMeetings = "ProblemWithMeetings";
            public const string WhoIsThisFor = "WhoIsThisFor";
            public const string OurSolution = "OurSolution";
            public const string HowMuchTimeCanWeSave = "HowMuchTimeCanWeSave";
            public const string PremiumAccess = "PremiumAccess";
            public const string AboutUs = "AboutUs";
            public const string SuccessStories = "SuccessStories";
            public const string ExampleAnalytics = "ExampleAnalytics";
            public const string ContactUs = "ContactUs";
        }

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        public class ViewsClass
        {
            private static readonly _ViewNamesClass s_ViewNames = new _ViewNamesClass();
            public _ViewNamesClass ViewNames { get { return s_ViewNames; } }
            public class _ViewNamesClass
            {
                public readonly string AboutUs = "AboutUs";
                public readonly string ContactUs = "ContactUs";
                public readonly string ExampleAnalytics = "ExampleAnalytics";
                public readonly string Google = "Google";
                public readonly string HowMuchTimeCanWeSave = "HowMuchTimeCanWeSave";
                public readonly string Index = "Index";
                public readonly string OurSolution = "OurSolution";
                public readonly string PremiumAccess = "PremiumAccess";
                public readonly string ProblemWithMeetings = "ProblemWithMeetings";
                public readonly string SuccessStories = "SuccessStories";
                public readonly string Test = "Test";
                public readonly string WhoIsThisFor = "WhoIsThisFor";
            }
            public readonly string AboutUs = "~/Views/Home/AboutUs.cshtml";
            public readonly string ContactUs = "~/Views/Home/ContactUs.cshtml";
            public readonly string ExampleAnalytics = "~/Views/Home/ExampleAnalytics.cshtml";
            public readonly string Google = "~/Views/Home/Google.cshtml";
            public readonly string HowMuchTimeCanWeSave = "~/Views/Home/HowMuchTimeCanWeSave.cshtml";
            public readonly string Index = "~/Views/Home/Index.cshtml";
            public readonly string OurSolution = "~/Views/Home/OurSolution.cshtml";
            public readonly string PremiumAccess = "~/Views/Home/PremiumAccess.cshtml";
            public readonly string ProblemWithMeetings = "~/Views/Home/ProblemWithMeetings.cshtml";
            public readonly string SuccessStories = "~/Views/Home/SuccessStories.cshtml";
            public readonly string Test = "~/Views/Home/Test.cshtml";
            public readonly string WhoIsThisFor = "~/Views/Home/WhoIsThisFor.cshtml";
        }
    }
}
