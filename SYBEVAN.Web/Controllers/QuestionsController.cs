/*
 * Admin pages for survey questions and their answers. There is a list page, AJAX endpoints that
 * delete or edit one question or answer, and forms that add a question and then its answers. Each
 * action that changes data first checks that FormsAuthenticationHelper.CurrentUser is an Admin,
 * then works through the injected question and answer repositories. The AJAX actions reply with a
 * bare JSON string: "+" when the change was made, and "-" when the entity was not found or the
 * caller is not an admin.
 */
using System.Globalization;
using System.Text;
using System.Web.Mvc;
using Ninject;
using SYBEVAN.Domain.Authentification;
using SYBEVAN.Domain.Models.Entities;
using SYBEVAN.Domain.Models.Enums;
using SYBEVAN.Domain.Repositories.Interfaces;
using SYBEVAN.Web.Models.Question;

namespace SYBEVAN.Web.Controllers
{
    [Authorize]
    public partial class QuestionsController : Controller
    {
        [Inject]
        public IQuestionRepository QuestionRepository { get; set; }

        [Inject]
        public IAnswerRepository AnswerRepository { get; set; }

        public virtual ActionResult QuestionList()
        {
            var user = FormsAuthenticationHelper.CurrentUser;
            // Non-admins are redirected to AccessDenied through the T4MVC RedirectToAction
            // overload, which turns the action call into route values.
            if (user.AccountType != AccountType.Admin)
                return RedirectToAction(MVC.Error.AccessDenied());
            var model = new QuestionsModel {Questions = QuestionRepository.GetAll()};

            return View(model);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public virtual JsonResult DeleteQuestion(long id)
        {
            // The entity is fetched before the role check runs, and both failures return the same
            // "-", so the client cannot tell them apart.
            var question = QuestionRepository.GetById(id);
            if (question == null || FormsAuthenticationHelper.CurrentUser.AccountType != AccountType.Admin)
            {
                return new JsonResult
                {
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                    ContentEncoding = Encoding.UTF8,
                    Data = "-"
                };
            }
            QuestionRepository.Delete(question);

            return new JsonResult
            {
                JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                ContentEncoding = Encoding.UTF8,
                Data = "+"
            };
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public virtual JsonResult DeleteAnswer(long id)
        {
            var answer = AnswerRepository.GetById(id);
            if (answer == null || FormsAuthenticationHelper.CurrentUser.AccountType != AccountType.Admin)
            {
                return new JsonResult
                {
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                    ContentEncoding = Encoding.UTF8,
                    Data = "-"
                };
            }
            AnswerRepository.Delete(answer);

            return new JsonResult
            {
                JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                ContentEncoding = Encoding.UTF8,
                Data = "+"
            };
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public virtual JsonResult EditQuestion(long id, string newText)
        {
            var question = QuestionRepository.GetById(id);
            if (question == null || FormsAuthenticationHelper.CurrentUser.AccountType != AccountType.Admin)
            {
                return new JsonResult
                {
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                    ContentEncoding = Encoding.UTF8,
                    Data = "-"
                };
            }
            // newText is assigned exactly as posted, with no check here.
            question.QuestionText = newText;
            QuestionRepository.Save(question);

            return new JsonResult
            {
                JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                ContentEncoding = Encoding.UTF8,
                Data = "+"
            };
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public virtual JsonResult EditAnswer(long id, string newText, AnswerStyleType answerType)
        {
            var answer = AnswerRepository.GetById(id);
            if (answer == null || FormsAuthenticationHelper.CurrentUser.AccountType != AccountType.Admin)
            {
                return new JsonResult
                {
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                    ContentEncoding = Encoding.UTF8,
                    Data = "-"
                };
            }
            // Before saving, the question is reloaded by its id and reattached, so the saved
            // answer references the instance the question repository returns.
            var question = QuestionRepository.GetById(answer.Question.Id);
            answer.Question = question;
            answer.AnswerText = newText;
            answer.AnswerStyleType = answerType;
            AnswerRepository.Save(answer);

            return new JsonResult
            {
                JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                ContentEncoding = Encoding.UTF8,
                Data = "+"
            };
        }

        public virtual ActionResult AddQuestion()
        {
            var question = new Question();
            return View(question);
        }

        [HttpPost]
        public virtual ActionResult AddQuestion(Question question)
        {
            if (FormsAuthenticationHelper.CurrentUser.AccountType != AccountType.Admin)
                return RedirectToAction(MVC.Error.AccessDenied());
            // If validation fails, the form is shown again with the posted values and nothing is
            // saved.
            if (!ModelState.IsValid) return View(question);
            // The question is saved first, so that the answers created below and the redirect both
            // refer to the stored question.
            QuestionRepository.Save(question);
            if (question.Type == QuestionType.OME)
            {
                // An OME question gets ten answers with the texts "1" to "10", built from i + 1
                // with the invariant culture (i = 0 gives "1"), and skips the answer form.
                for (int i = 0; i < 10; i++)
                {
                    var answer = new Answer { AnswerText = (i + 1).ToString(CultureInfo.InvariantCulture), Question = question };
                    AnswerRepository.Save(answer);
                }
                return RedirectToAction(MVC.Questions.QuestionList());
            }
            return RedirectToAction(MVC.Questions.AddAnswer(question.Id));
        }

        public virtual ActionResult AddAnswer(long questionId)
        {
            // Only the Question reference is pre-set here, and it is null if questionId matches no
            // question.
            var question = QuestionRepository.GetById(questionId);
            var answer = new Answer {Question = question};
            return View(answer);
        }

        [HttpPost]
        public virtual ActionResult AddAnswer(Answer answer)
        {
            if (FormsAuthenticationHelper.CurrentUser.AccountType != AccountType.Admin)
                return RedirectToAction(MVC.Error.AccessDenied());
            // The question is reloaded by the posted id and attached before the ModelState check,
            // so both a redisplayed form and the saved answer use the stored question.
            var question = QuestionRepository.GetById(answer.Question.Id);
            answer.Question = question;
            if (!ModelState.IsValid) return View(answer);
            AnswerRepository.Save(answer);
            // After each save the answer form for the same question opens again, so answers can be
            // entered one after another.
            return RedirectToAction(MVC.Questions.AddAnswer(answer.Question.Id));
        }
    }
}
