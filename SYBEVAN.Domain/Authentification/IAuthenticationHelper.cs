/*
 * Contract for signing a user in by email, optionally persistent, and out.
 */
namespace SYBEVAN.Domain.Authentification
{
  public interface IAuthenticationHelper
  {
    void Login(string email, bool isPersistent);
    void Logout();
  }
}
