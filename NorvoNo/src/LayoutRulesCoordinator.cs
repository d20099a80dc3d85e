/*
 * Evaluates the parent's layout rules against current field values and applies each matching
 * rule's page actions to registered views and field definitions. It also undoes actions whose
 * rules no longer match. Views and sections are registered by id, and field updates are routed
 * through a throttler into ValidateLayout. That method builds a value map from the parent's
 * sections, tests each rule's filter and collects actions keyed by target and action family. For
 * every action it applies, it stores the opposite action so a later pass can revert the target.
 * Visibility and collapse changes are posted to the main thread, while required flags are changed
 * directly on the first field definition of the target render item.
 */
using System;
using System.Collections.Generic;
using NorvoNo.BL;
using System.Diagnostics;
using System.Linq;
using NorvoNo.Presentation;
using Xamarin.Forms;

namespace NorvoNo
{
  public class LayoutRulesCoordinator<TParent> 
    where TParent : ILayoutRulesParent, IEntitySectionParent
  {
    /// <summary>
    /// One render id can map to several views; registering the same id again replaces the whole
    /// list.
    /// </summary>
    private Dictionary<string, List<EntityRenderItemView>> renderItemViewsByRenderId;

    private Dictionary<string, ToggleStateView> sectionViewsBySectionId;
    private List<ScreenLayoutRule> layoutRules;

    private ActionThrottler throttler;

    /// <summary>
    /// Holds, per action key, the opposite of each action applied so far; these entries are what
    /// get executed to undo a rule that stopped matching.
    /// </summary>
    private Dictionary<string, ScreenLayoutRulePageAction> reversePageActions;

    /// <summary>
    /// Set when a pass applied actions, so that a later pass with no matching rule reverts once and
    /// then clears it.
    /// </summary>
    private bool isDirty;
    private TParent parent;
    private ModifiedRenderItemsTracker modifiedRenderItemsTracker;
    private Dictionary<string, List<EntityField>> lazyFieldsByRenderId;

    /// <summary>
    /// Covers exactly the six action types ExecutePageActions handles;
    /// GetReverseScreenLayoutRulePageAction throws KeyNotFoundException for any other type.
    /// </summary>
    private static readonly Dictionary<LayoutRuleActionType, LayoutRuleActionType> reverseActionTypeMapping = new Dictionary<LayoutRuleActionType, LayoutRuleActionType>
    {
      [LayoutRuleActionType.HIDE] = LayoutRuleActionType.SHOW,
      [LayoutRuleActionType.SHOW] = LayoutRuleActionType.HIDE,
      [LayoutRuleActionType.COLLAPSE_SECTION] = LayoutRuleActionType.UNCOLLAPSE_SECTION,
      [LayoutRuleActionType.UNCOLLAPSE_SECTION] = LayoutRuleActionType.COLLAPSE_SECTION,
      [LayoutRuleActionType.SET_REQUIRED] = LayoutRuleActionType.UNSET_REQUIRED,
      [LayoutRuleActionType.UNSET_REQUIRED] = LayoutRuleActionType.SET_REQUIRED
    };

    public LayoutRulesCoordinator(TParent parent, ModifiedRenderItemsTracker modifiedRenderItemsTracker = null)
    {
      this.parent = parent;
      this.modifiedRenderItemsTracker = modifiedRenderItemsTracker;
      // Rules run in id order, so when two matching rules produce the same action key, the higher
      // id's action overwrites the lower one.
      this.layoutRules = parent.LAYOUT_RULES.OrderBy(x => x.LAYOUT_RULE_ID).ToList();
      this.throttler = new ActionThrottler();
      this.reversePageActions = new Dictionary<string, ScreenLayoutRulePageAction>();
      this.renderItemViewsByRenderId = new Dictionary<string, List<EntityRenderItemView>>();
      this.sectionViewsBySectionId = new Dictionary<string, ToggleStateView>();
    }

    public void RegisterRenderItem(string renderId, params EntityRenderItemView[] editRenderItemViews)
    {
      // A null params array registers an empty list rather than leaving the id unregistered.
      this.renderItemViewsByRenderId[renderId] = editRenderItemViews?.ToList() ?? new List<EntityRenderItemView>();
    }

    public void RegisterSection(string sectionId, ToggleStateView toggleStateView)
    {
      this.sectionViewsBySectionId[sectionId] = toggleStateView;
    }

    public void FieldUpdated(string fieldId)
    {
      // The evaluation goes through the throttler with its default interval, so when and how often
      // ValidateLayout runs is decided by ActionThrottler.
      throttler.Throttle(ValidateLayout, ActionThrottler.DefaultThrottleInterval);
    }

    public void ValidateLayout()
    {
      var fieldValues = GetFieldValues();
      // With no readable field values nothing is evaluated and no stored reverse action is
      // touched, even when isDirty is set.
      if (fieldValues?.Any() != true)
      {
        return;
      }

      var pageActions = new Dictionary<string, ScreenLayoutRulePageAction>();

      foreach (var rule in layoutRules)
      {
        if (AssertionService.Assert(rule.FILTER, fieldValues))
        {
          foreach (var pageAction in rule.PAGE_ACTIONS)
          {
            // Opposite types share one key, so SHOW and HIDE on target "A" both give "A ShowHide".
            // If rule 1 shows "A" and rule 2 hides it, HIDE is kept and SHOW is stored as its
            // reverse.
            var key = GetActionKey(pageAction.TARGET, pageAction.ActionType);

            pageActions[key] = pageAction;
            reversePageActions[key] = GetReverseScreenLayoutRulePageAction(pageAction);
          }
        }
      }

      if (pageActions.Count > 0)
      {
        isDirty = true;
        // Stored reverses whose key did not come up in this pass belong to rules that stopped
        // matching. They are removed from the store and placed ahead of the current actions in the
        // execution list.
        var actions = reversePageActions.Where(x => !pageActions.Select(y => y.Key).Contains(x.Key)).Select(x => x.Value).ToList();
        foreach (var action in actions)
        {
          reversePageActions.Remove(GetActionKey(action.TARGET, action.ActionType));
        }

        actions.AddRange(pageActions.Select(x => x.Value));

        ExecutePageActions(actions);
      }
      else if (isDirty)
      {
        // No rule matches now, so every stored reverse runs to return the targets to their state
        // before the rules were applied.
        var actions = reversePageActions.Select(x => x.Value).ToList();

        if (actions.Count > 0)
        {
          reversePageActions.Clear();
          ExecutePageActions(actions);
        }

        isDirty = false;
      }
    }

    private Dictionary<string,List<EntityField>> FieldsByRenderId 
    {
      get
      {
        if (lazyFieldsByRenderId == null)
        {
          // Built once on first access, so later changes to the parent's sections are not seen.
          // Only render items with at least one non-null FIELD_ID are included, and ToDictionary
          // throws on a duplicate RENDER_ITEM_ID.
          lazyFieldsByRenderId = parent.SECTIONS.SelectMany(x => x.RENDER_ITEMS?.Where(y => y.FIELDS?.Any(z => z.FIELD_ID != null) == true) ?? Enumerable.Empty<EntityRenderItem>())
                                                .ToDictionary(k => k.RENDER_ITEM_ID, v => v.FIELDS?.Where(f => f.FIELD_ID != null)?.ToList() ?? new List<EntityField>());
        }
        return lazyFieldsByRenderId;
      }
    }

    private Dictionary<string, string> GetFieldValues()
    {
      var fields = FieldsByRenderId.Values.SelectMany(x => x);
      var values = new Dictionary<string, string>();
      foreach (var field in fields)
      {
        // When several fields share a FIELD_ID, the first non-empty value is kept; a later field
        // only fills in a missing or empty value.
        if (!values.ContainsKey(field.FIELD_ID) || string.IsNullOrEmpty(values[field.FIELD_ID]))
        {
          values[field.FIELD_ID] = field.ToStringValue();
        }
      }
      return values;
    }

    private ScreenLayoutRulePageAction GetReverseScreenLayoutRulePageAction(ScreenLayoutRulePageAction action)
    {
      // The reverse action carries only the target and the opposite type; nothing else from the
      // original is copied.
      return new ScreenLayoutRulePageAction
      {
        TARGET = action.TARGET,
        ActionType = reverseActionTypeMapping[action.ActionType]
      };
    }

    private void ExecutePageActions(IEnumerable<ScreenLayoutRulePageAction> pageActions)
    {
      foreach (var pageAction in pageActions)
      {
        switch (pageAction.ActionType)
        {
          case LayoutRuleActionType.SHOW:
            // The view lookup happens when the posted delegate runs on the main thread, and
            // targets with no registered views are ignored.
            Device.BeginInvokeOnMainThread(() =>
            {
              if (renderItemViewsByRenderId.TryGetValue(pageAction.TARGET, out var editRenderItemViews))
              {
                editRenderItemViews.ForEach(x => x.IsVisible = true);
              }
            });
            break;
          case LayoutRuleActionType.HIDE:
            Device.BeginInvokeOnMainThread(() =>
            {
              if (renderItemViewsByRenderId.TryGetValue(pageAction.TARGET, out var editRenderItemViews))
              {
                editRenderItemViews.ForEach(x => x.IsVisible = false);
              }
            });
            break;
          case LayoutRuleActionType.SET_REQUIRED:
            // Required changes run synchronously and affect only the first field of the target
            // render item; the tracker, when given, records that field as modified.
            if (FieldsByRenderId.TryGetValue(pageAction.TARGET, out var fieldsToSetReq))
            {
              var fieldToSetReq = fieldsToSetReq.FirstOrDefault();
              var definition = fieldToSetReq?.FIELD_DEFINITION;
              if (definition != null)
              {
                definition.REQUIRED = true;
                modifiedRenderItemsTracker?.AddModified(fieldToSetReq);
              }
            }
            break;
          case LayoutRuleActionType.UNSET_REQUIRED:
            if (FieldsByRenderId.TryGetValue(pageAction.TARGET, out var fieldsToUnsetReq))
            {
              var fieldToUnsetReq = fieldsToUnsetReq.FirstOrDefault();
              var definition = fieldToUnsetReq?.FIELD_DEFINITION;
              if (definition != null)
              {
                definition.REQUIRED = false;
                modifiedRenderItemsTracker?.AddModified(fieldToUnsetReq);
              }
            }
            break;
          case LayoutRuleActionType.COLLAPSE_SECTION:
            // Targets with no registered section view are ignored; collapse maps to
            // ToggleState.Collapsed and uncollapse to Expanded.
            Device.BeginInvokeOnMainThread(() =>
            {
              if (sectionViewsBySectionId.TryGetValue(pageAction.TARGET, out var sectionView))
              {
                sectionView.ToggleState = ToggleState.Collapsed;
              }
            });
            break;
          case LayoutRuleActionType.UNCOLLAPSE_SECTION:
            Device.BeginInvokeOnMainThread(() =>
            {
              if (sectionViewsBySectionId.TryGetValue(pageAction.TARGET, out var sectionView))
              {
                sectionView.ToggleState = ToggleState.Expanded;
              }
            });
            break;

        }
      }
    }

    /// <summary>
    /// Receives the action's TARGET and returns, for example, "A ShowHide" or "A Required". Any
    /// other type falls back to its enum name.
    /// </summary>
    private static string GetActionKey(string fieldName, LayoutRuleActionType type)
    {
      string actionType;
      switch (type)
      {
        case LayoutRuleActionType.SHOW:
        case LayoutRuleActionType.HIDE:
        case LayoutRuleActionType.COLLAPSE_SECTION:
        case LayoutRuleActionType.UNCOLLAPSE_SECTION:
          actionType = "ShowHide";
          break;
        case LayoutRuleActionType.SET_REQUIRED:
        case LayoutRuleActionType.UNSET_REQUIRED:
          actionType = "Required";
          break;
        default:
          actionType = type.ToString();
          break;
      }
      return $"{fieldName} {actionType}";
    }

    /// <summary>
    /// Calls to this method are removed by the compiler from builds without the DEBUG symbol.
    /// </summary>
    [Conditional("DEBUG")]
    private void DebugLogFieldValues(Dictionary<string, string> values)
    {
      foreach (var kv in values)
      {
      }
    }

    [Conditional("DEBUG")]
    private void DebugLogPageActions(IEnumerable<ScreenLayoutRulePageAction> pageActions)
    {
      foreach (var pageAction in pageActions)
      {
      }
    }
  }
}
