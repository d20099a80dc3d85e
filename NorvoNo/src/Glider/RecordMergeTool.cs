/*
 * Performs a three-way merge. It diffs base against theirs and base against mine, passes through
 * their items that don't conflict, and settles conflicting pairs through the settings. The
 * collected items are applied to myVersion in place. The result code stays Unchanged when nothing
 * is applied and no conflict arises.
 */
using System.Collections.Generic;
using System.Linq;

namespace NorvoNo.Glider
{
  public static class RecordMergeTool
  {
    public static MergeResult ThreeWayMerge(object baseVersion, object myVersion, object theirsVersion, IRecordMergeSettings settings)
    {
      var result = new MergeResult { Code = MergeResultCode.Unchanged };
      var theirsDiff = RecordDiffBuilder.Build(baseVersion, theirsVersion);
      var myDiff = RecordDiffBuilder.Build(baseVersion, myVersion);

      var applyDiff = new RecordDiff();

      foreach (var theirPropertyDiff in theirsDiff.Items)
      {
        // The check runs from my item's side, so the Kind and child-key rules of
        // IsConflictingChange are judged against my diff.
        var myPropertyDiff = myDiff.Items.FirstOrDefault(item => item.IsConflictingChange(theirPropertyDiff));
        if (myPropertyDiff == null)
        {
          applyDiff.Items.Add(theirPropertyDiff);
          continue;
        }

        if (myPropertyDiff.Kind == theirPropertyDiff.Kind)
        {
          // Matching kinds with equal ToString values count as the same edit and are skipped.
          // Example: both sides setting a value to 10, or both values being null.
          if (myPropertyDiff.Value?.ToString() == theirPropertyDiff.Value?.ToString())
          {
            continue;
          }
        }
        // A pair in which either side is a Remove goes to ResolveGraphConflict; all other pairs go
        // to ResolvePropertyConflict.
        var resolution = myPropertyDiff.Kind == DiffKind.Remove || theirPropertyDiff.Kind == DiffKind.Remove ? 
            settings.ResolveGraphConflict(myPropertyDiff, theirPropertyDiff) : settings.ResolvePropertyConflict(myPropertyDiff, theirPropertyDiff);
        switch (resolution)
        {
          case ConflictResolutionStrategy.UseMine:
            // Don't do anything; my diff has priority
            break;

          case ConflictResolutionStrategy.UseTheirs:
            applyDiff.Items.Add(theirPropertyDiff);
            break;

          case ConflictResolutionStrategy.CreateConflict:
            result.Code = MergeResultCode.Conflict;
            if (result.Conflicts == null)
            {
              result.Conflicts = new List<MergeConflict>();
            }
            result.Conflicts.Add(new MergeConflict { MyDiff = myPropertyDiff, TheirDiff = theirPropertyDiff });
            break;

          default:
            break;
        }
      }

      // Apply all their changes
      if (applyDiff.Items.Count > 0)
      {
        // myVersion is changed in place. If every item ended in a conflict, nothing is applied and
        // MergeDiff stays null.
        RecordDiffBuilder.Apply(myVersion, applyDiff);
        if (result.Code != MergeResultCode.Conflict)
        {
          result.Code = MergeResultCode.Merged;
        }
        result.MergeDiff = applyDiff;
      }

      return result;
    }
  }
}
