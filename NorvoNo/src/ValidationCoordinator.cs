/*
 * Checks that the required parts of an edit have values and maps any errors back onto views.
 * Register is called once per field beforehand to record its render id, error view, label and
 * scroll target. Validate gathers missing required render items and fields and throws them as one
 * ValidationException. RenderValidationExceptions takes such results, scrolls to the first named
 * one, writes each message to its field's view, and collects messages with no field name into a
 * top label.
 */
using CSharpForMarkup;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NorvoNo
{
	public class ValidationCoordinator
	{
		Dictionary<string, string> renderIdToFieldId = new Dictionary<string, string>();
		Dictionary<string, IErrorMessageView> fieldIdToErrorMessageViews = new Dictionary<string, IErrorMessageView>();
		Dictionary<string, string> fieldIdToFieldLabel = new Dictionary<string, string>();
		Dictionary<string, View> scrollToTargets = new Dictionary<string, View>();

		public ValidationCoordinator()
		{
		}

		public void Register(string renderId, string fieldId, string fieldLabel, IErrorMessageView element, View scrollToTarget)
		{
			// The first field registered under a render id keeps that mapping, while the per-field
			// entries below are overwritten by the latest registration.
			if (!renderIdToFieldId.ContainsKey(renderId))
			{
				renderIdToFieldId[renderId] = fieldId;
			}

			fieldIdToErrorMessageViews[fieldId] = element;
			fieldIdToFieldLabel[fieldId] = fieldLabel;
			scrollToTargets[fieldId] = scrollToTarget;
		}

		public void Validate
		(
			NorvoNo.BL.Edit edit,
			List<NorvoNo.BL.EditField> editFields
		)
		{
			var renderItems = edit?.SECTIONS?.SelectMany(x => x.RENDER_ITEMS ?? Enumerable.Empty<NorvoNo.BL.EntityRenderItem>());
			// A required render item passes when any one of its FIELDS has a value.
			var requiredRenderItems = renderItems?.Where(x => x.RENDER_ITEM_DEFINITION?.REQUIRED ?? false);
			// A required field is a candidate when editFields has no entry with the same FIELD_ID,
			// compared case-insensitively, or that entry has no value.
			var requiredFields = renderItems?.SelectMany(x => x.FIELDS ?? Enumerable.Empty<NorvoNo.BL.EntityField>())
				?.Where(x => x?.FIELD_DEFINITION?.REQUIRED == true && (!editFields.TryGetFirstItem(y => string.Equals(x.FIELD_ID, y.FIELD_ID, StringComparison.OrdinalIgnoreCase), out var editField) || !editField.HasValue));

			var validationResults = new List<NorvoNo.BL.ValidationResult>();

			if (requiredRenderItems != null)
			{
				foreach (var renderItem in requiredRenderItems)
				{
					if (renderItem.FIELDS?.Any(x => x.HasValue) != true)
					{
						validationResults.Add(new NorvoNo.BL.ValidationResult
						{
							FIELD_NAME = renderItem.RENDER_ITEM_ID,
							MESSAGE = string.Format(ResourceName.VALIDATION_FIELD_REQUIRED.ToLocalized(), renderItem.RENDER_ITEM_LABEL)
						});
					}
				}
			}

			if (requiredFields != null)
			{
				foreach (var requiredField in requiredFields)
				{
					// A candidate is reported only if the entity field itself also has no value.
					if (!requiredField.HasValue)
					{
						validationResults.Add(new NorvoNo.BL.ValidationResult
						{
							FIELD_NAME = requiredField.FIELD_ID,
							MESSAGE = string.Format(ResourceName.VALIDATION_FIELD_REQUIRED.ToLocalized(), fieldIdToFieldLabel.TryGetValue(requiredField.FIELD_ID, out var label) ? label : requiredField.FIELD_ID)
						});
					}
				}
			}

			// Emulate a standard validation error from the platform that can be rendered in Forms
			if (validationResults.Any())
			{
				throw new NorvoNo.SAL.ValidationException(validationResults);
			}
		}

		public void RenderValidationExceptions(Label topLabel, View view, List<NorvoNo.BL.ValidationResult> validationResults)
		{
			if (validationResults != null && validationResults.Any())
			{
				// Results with an empty FIELD_NAME cannot be scrolled to, so they are skipped
				// here.
				var firstValidationResult = validationResults.FirstOrDefault(x => !string.IsNullOrEmpty(x.FIELD_NAME));

				// Scroll to the first top-level validation result
				if (view is ScrollView scrollView && scrollView != null)
				{
					if (firstValidationResult != null)
					{
						// FIELD_NAME is tried first as a field id, then as a render id mapped to
						// its field.
						if (scrollToTargets.TryGetValue(firstValidationResult.FIELD_NAME, out var scrollTarget))
						{
							// The scroll is started without awaiting, so messages are assigned
							// while it animates.
							scrollView.ScrollToAsync(scrollTarget, ScrollToPosition.Center, true);
						}
						else if (renderIdToFieldId.TryGetValue(firstValidationResult.FIELD_NAME, out var fieldId) && scrollToTargets.TryGetValue(fieldId, out var renderScrollTarget))
						{
							scrollView.ScrollToAsync(renderScrollTarget, ScrollToPosition.Center, true);
						}
					}
				}

				var sb = new StringBuilder();
				foreach (var vr in validationResults)
				{
					// Messages without a field name go to the top label, one per line.
					if (string.IsNullOrEmpty(vr.FIELD_NAME))
					{
						sb.AppendLine(vr.MESSAGE);
					}
					else
					{
						if (fieldIdToErrorMessageViews.TryGetValue(vr.FIELD_NAME, out var fieldView))
						{
							fieldView.ErrorMessage = vr.MESSAGE;
						}
						else if (renderIdToFieldId.TryGetValue(vr.FIELD_NAME, out var fieldId) && fieldIdToErrorMessageViews.TryGetValue(fieldId, out var renderView))
						{
							renderView.ErrorMessage = vr.MESSAGE;
						}
					}
				}

				// The top label is only shown and set here and is never hidden, so an earlier
				// message stays visible when this call has no general messages.
				if (topLabel != null && sb.Length > 0)
				{
					topLabel.IsVisible = true;
					topLabel.Text = sb.ToString();
				}
			}
		}
	}
}
