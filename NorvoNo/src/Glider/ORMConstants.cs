/*
 * Holds the namespace that GetTableTypes uses to pick table types out of an assembly.
 */
namespace NorvoNo.Glider
{
  public class ORMConstants
  {
    public const string TablesNamespace = "NorvoNo.BL";
  }
}
