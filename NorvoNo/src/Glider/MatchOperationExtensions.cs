/*
 * Localizes a MatchOperation by building the key "Match_" plus the enum value's text and passing
 * it to the string ToLocalized extension.
 */
using Xamarin.Forms;

using NorvoNo.BL.Contracts;

namespace NorvoNo.Glider
{
  using NorvoNo;

  public static class MatchOperationExtensions
  {
    public static string ToLocalized(this MatchOperation match)
    {
      return ("Match_" + match).ToLocalized();
    }
  }
}
