/*
 * Checks core app rules directly in the test process rather than through the launcher: auth
 * headers, feature expiry, field validation, the processors that turn render items into Forms
 * views, a layout rule and the notification sync. The class joins the shared app collection. Its
 * tests therefore run after the app has been created once, with its environment pointed at a local
 * CRM replacement, and never alongside another test of that collection. Tests that build views
 * call Forms.Init first, and the layout-rule test builds on the UI thread, then waits for that
 * thread to go idle before reading the section.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NorvoNo.BL;
using NorvoNo.Glider;
using System.Linq;
using NorvoNo.Reference;
using System.Threading;
using NorvoNo.Utility;
using NorvoNo.Validation;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace NorvoNo.Tests
{
	/// <summary>
	/// Binds the class to the AppHost fixture, whose constructor runs once for the collection and
	/// whose Dispose kills its server afterwards.
	/// </summary>
	[Collection(AppCollection.Name)]
	public class CoreRulesTests
	{
		[Fact]
		public void AuthHeadersCarryTheKeyUnlessOmittedOrReplacedByDigest()
		{
			var key = Guid.Parse("6f1c2a7e-3b1d-4c55-9e0a-1a2b3c4d5e01");

			// With no parameters the Basic credential decodes to the key followed by
			// ":FromNorvoNoApp"; the test strips the "Basic " prefix and base64-decodes the rest
			// to compare.
			var basic = API.GetAuthHeaders(key)[API.AuthorizationHeader];
			Assert.Equal(key + ":FromNorvoNoApp", Encoding.UTF8.GetString(Convert.FromBase64String(basic.Substring("Basic ".Length))));

			// A non-mobile request drops that suffix, so the decoded credential is the key's text
			// alone.
			var notMobile = API.GetAuthHeaders(key, new HTTPRequestParameters { IsMobileUser = false })[API.AuthorizationHeader];
			Assert.Equal(key.ToString(), Encoding.UTF8.GetString(Convert.FromBase64String(notMobile.Substring("Basic ".Length))));

			// Omitting the key yields an empty header collection, not an Authorization entry with
			// a blank value.
			Assert.Empty(API.GetAuthHeaders(Guid.Empty, new HTTPRequestParameters(omitAPIKey: true)));
			// The digest flag replaces the Basic value with a fixed Digest value even though a key
			// is given.
			Assert.Equal("Digest unauthorized", API.GetAuthHeaders(key, new HTTPRequestParameters(setDefaultDigestAuthHeader: true))[API.AuthorizationHeader]);
		}

		[Fact]
		public void FeatureExpiryHoldsForEveryBuildOnceItsDatePassed()
		{
			var past = DateTime.UtcNow.AddDays(-1);
			// Three settings are made in turn for the same feature and the same first argument,
			// 38; each assertion reads the result of the setting just before it, here AlwaysExpire
			// with a date a day past.
			FeatureManager.SetFeatureExpiration(38, Feature.BusinessCardScanner, BuildNumberCheck.AlwaysExpire, past);
			Assert.True(FeatureManager.IsFeatureExpired(Feature.BusinessCardScanner));

			// AllBuilds with that same past date is asserted not expired.
			FeatureManager.SetFeatureExpiration(38, Feature.BusinessCardScanner, BuildNumberCheck.AllBuilds, past);
			Assert.False(FeatureManager.IsFeatureExpired(Feature.BusinessCardScanner));

			// LessThan with a date a day ahead is asserted not expired.
			FeatureManager.SetFeatureExpiration(38, Feature.BusinessCardScanner, BuildNumberCheck.LessThan, DateTime.UtcNow.AddDays(1));
			Assert.False(FeatureManager.IsFeatureExpired(Feature.BusinessCardScanner));
		}

		[Fact]
		public void FieldValidationChecksRequiredFormatAndLength()
		{
			// Keeps only the error types, in the order Validate returns them; cases with no limit
			// pass maxLength 0 and expect no length error, such as the 22-character valid address
			// below.
			ValidationErrorType[] Errors(string value, ValidationType type, bool required, int maxLength = 0) =>
				Validator.Validate(value, type, "Field", required, maxLength).Select(e => e.ErrorType).ToArray();

			// A blank optional value gets no errors even with the email type, so it skips the
			// format check.
			Assert.Empty(Errors(" ", ValidationType.Email, false));
			// The same blank value in a required field gives FieldRequired and nothing else.
			Assert.Equal(new[] { ValidationErrorType.FieldRequired }, Errors(" ", ValidationType.None, true));
			Assert.Empty(Errors("clara@nordwind.example", ValidationType.Email, true));
			// Format and length are both reported, in that order: the 17-character value has no @
			// and exceeds the limit of 5.
			Assert.Equal(new[] { ValidationErrorType.InvalidEmail, ValidationErrorType.FieldLengthExceeded }, Errors("clara at nordwind", ValidationType.Email, true, 5));
			// A website with no scheme passes, while the next line's ftp scheme is rejected.
			Assert.Empty(Errors("www.nordwind.example", ValidationType.Website, false));
			Assert.Equal(new[] { ValidationErrorType.InvalidWebsite }, Errors("ftp://nordwind", ValidationType.Website, false));
		}

		[Fact]
		public void EmailDomainsWithNoEmailLinkFieldShowNoAddresses()
		{
			// An organisation's email-domains item holding only a TEXT field yields no view, so
			// the list comes back empty.
			var processor = new DetailTabInfoProcessor(new FullObjectType(ObjectType.Organisation), 1, null);
			var item = new EntityRenderItem { RENDER_ITEM_ID = "EMAIL_DOMAINS", RENDER_ITEM_TYPE = "EMAIL_DOMAINS",
				FIELDS = new List<EntityField> { new EntityField { FIELD_ID = "EMAIL_DOMAINS", FIELD_TYPE = "TEXT" } } };

			Assert.Empty(processor.CreateRenderTypeView(item));
		}

		[Fact]
		public void AContactEmailLinkWithAnEmptyAvatarShowsTheContactIcon()
		{
			// Forms must be initialised with the Android context before the processor creates
			// Forms views.
			Xamarin.Forms.Forms.Init(Android.App.Application.Context, null);
			var processor = new DetailTabInfoProcessor(new FullObjectType(ObjectType.Email), 1, null);
			var item = new EntityRenderItem { RENDER_ITEM_ID = "FROM", RENDER_ITEM_TYPE = "CONTACT_EMAIL_LINK", FIELDS = new List<EntityField> {
				new EntityField { FIELD_ID = "FROM_EMAIL", FIELD_TYPE = "LINK_EMAIL", STRING_VALUE = "clara@nordwind.example" },
				new EntityField { FIELD_ID = "FROM_AVATAR", FIELD_TYPE = "AVATAR", STRING_VALUE = "" } } };

			// An empty avatar string does not stop the link from being built: exactly one
			// TitleValueImageView comes back, with the email as its Value.
			Assert.Equal("clara@nordwind.example", Assert.IsType<TitleValueImageView>(Assert.Single(processor.CreateRenderTypeView(item))).Value);
		}

		[Fact]
		public void BulkEditBuildsAMultiselectEditorForAFieldWithNoOptionsList()
		{
			Xamarin.Forms.Forms.Init(Android.App.Application.Context, null);
			// A multiselect field whose definition has no options list must still get an editor
			// rather than null.
			var field = new EntityField { FIELD_ID = "EQUIPMENT", FIELD_TYPE = "MULTISELECT", FIELD_DEFINITION = new EntityFieldDefinition() };

			Assert.NotNull(new BulkEditInfoProcessor(new FullObjectType(ObjectType.Contact)).CreateView(field));
		}

		[Fact]
		public void AnEditFormBuildsAMultiselectEditorForAFieldWithNoOptionsList()
		{
			Xamarin.Forms.Forms.Init(Android.App.Application.Context, null);
			var item = new EntityRenderItem { RENDER_ITEM_ID = "EQUIPMENT", RENDER_ITEM_TYPE = "MULTISELECT", RENDER_ITEM_DEFINITION = new EntityRenderItemDefinition(), FIELDS = new List<EntityField> {
				new EntityField { FIELD_ID = "EQUIPMENT", FIELD_TYPE = "MULTISELECT", FIELD_DEFINITION = new EntityFieldDefinition() } } };

			// The edit form gets exactly one view for the same kind of field wrapped in a render
			// item.
			Assert.Single(new EditInfoProcessor(new FullObjectType(ObjectType.Contact), 1, null).CreateRenderTypeView(item));
		}

		[Fact]
		public void ALayoutRuleThatCollapsesASectionOnTheDetailTabCollapsesIt()
		{
			Xamarin.Forms.Forms.Init(Android.App.Application.Context, null);
			// One section, MORE, with one text item, plus a rule whose filter has no fields and
			// whose single action collapses the section named by its TARGET.
			var tab = new DetailTabInfo
			{
				SECTIONS = new List<EntitySection> { new EntitySection { SECTION_ID = "MORE", SECTION_LABEL = "More", RENDER_ITEMS = new List<EntityRenderItem> { new EntityRenderItem {
					RENDER_ITEM_ID = "TITLE", RENDER_ITEM_TYPE = "TEXT", FIELDS = new List<EntityField> { new EntityField { FIELD_ID = "TITLE", FIELD_TYPE = "TEXT", STRING_VALUE = "Stand-up" } } } } } },
				LAYOUT_RULES = new List<ScreenLayoutRule> { new ScreenLayoutRule { FILTER = new Filter { FILTER_FIELDS = new List<FilterField>() },
					PAGE_ACTIONS = new List<ScreenLayoutRulePageAction> { new ScreenLayoutRulePageAction { TARGET = "MORE", ACTION_TYPE = "COLLAPSE_SECTION" } } } }
			};

			// The view is built on the UI thread; its only child is the section, cast to
			// ToggleStateView so its state can be read.
			var section = (ToggleStateView)UiThread.Invoke(() => new DetailTabInfoProcessor(new FullObjectType(ObjectType.Event), 1, null).CreateView(tab)).Children.Single();
			// Waits until the UI thread has stayed idle for 100 ms, giving up after 10 s, so that
			// work queued by the build has run before the asserts.
			UiThread.WaitForIdle(TimeSpan.FromMilliseconds(100), TimeSpan.FromSeconds(10));

			// The section stays visible while its state is Collapsed.
			Assert.True(section.IsVisible);
			Assert.Equal(ToggleState.Collapsed, section.ToggleState);
		}

		[Fact]
		public void TheNextNotificationSyncAsksForWhatChangedSinceTheLastRequestStarted()
		{
			// The assertion reads what the override recorded, so each Sync must reach
			// GetNotificationsFromApi.
			var storage = new SlowNotificationStorage();
			storage.Sync();
			// Copied now, because the second Sync overwrites RequestStarted.
			var firstRequestStarted = storage.RequestStarted;
			storage.Sync();

			// Example: if the first request starts at t and its answer comes at t+50 ms, the
			// second must ask for changes after t or earlier, not after t+50 ms, so changes made
			// while the first ran are not missed. A null UpdatedAfterUtc makes the lifted <=
			// false, so the assertion also needs the second call to pass a time.
			Assert.True(storage.UpdatedAfterUtc <= firstRequestStarted);
		}

		/// <summary>Answers each request with no changes after 50 ms, as a slow server does, and keeps when the request started
		/// and the time it asked for changes after.</summary>
		class SlowNotificationStorage : NotificationStorage
		{
			/// <summary>
			/// Overwritten on each call, so it holds the start of the latest request.
			/// </summary>
			public DateTime RequestStarted;
			/// <summary>
			/// Null until a call runs, and null again whenever a call passes no time.
			/// </summary>
			public DateTime? UpdatedAfterUtc;

			public override GetNotificationsResponse GetNotificationsFromApi(long? pushRegistrationId = null, DateTime? updatedAfterUtc = null)
			{
				RequestStarted = DateTime.UtcNow;
				UpdatedAfterUtc = updatedAfterUtc;
				// The delay puts a gap between a request's start and its end, which is what lets
				// the assertion tell the two apart.
				Thread.Sleep(50);
				// The empty response carries no notifications.
				return new GetNotificationsResponse();
			}
		}
	}
}
