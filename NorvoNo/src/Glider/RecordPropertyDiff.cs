/*
 * Describes one change in a RecordDiff: which property changed and, for list properties, which
 * child by key and which child property, together with the new value.
 */
using System.Collections.Generic;

namespace NorvoNo.Glider
{
  public class RecordPropertyDiff
  {
    public DiffKind Kind { set; get; }

    public string PropertyName { set; get; }

    public long? ChildMasterKey { set; get; }

    public string ChildMasterTextKey { set; get; }

    public string ChildPropertyName { set; get; }

    public object Value { set; get; }

    /// <summary>
    /// A conflict needs the same PropertyName and needs this item not to be an Add. It also needs
    /// one of two things: the same non-null child keys with exactly one side a Remove, or the same
    /// ChildPropertyName, where the child keys are not compared.
    /// </summary>
    public bool IsConflictingChange(RecordPropertyDiff diff)
    {
      return PropertyName == diff.PropertyName && Kind != DiffKind.Add &&
             ((ChildMasterKey != null && ChildMasterKey == diff.ChildMasterKey && ChildMasterTextKey == diff.ChildMasterTextKey 
              && ((Kind == DiffKind.Remove && diff.Kind != DiffKind.Remove) || (Kind != DiffKind.Remove && diff.Kind == DiffKind.Remove)))
              || ChildPropertyName == diff.ChildPropertyName);
    }
  }
}
