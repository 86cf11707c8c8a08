/*
 * How a meeting is held, numbered from one rather than zero.
 */
namespace SYBEVAN.Domain.Models.Enums
{
  public enum MeetingType
  {
    ConferenceCallOrOnline = 1,
    FaceToFace = 2,
    Combination = 3
  }
}
