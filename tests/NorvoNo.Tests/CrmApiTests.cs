/*
 * Calls the app's API classes directly rather than through screens, against the shared CRM
 * replacement. Each test first signs in for an API key that every later call takes. The tests
 * check that a wrong password is refused and that an unknown key comes back unauthorized. They
 * also check that a sorted, paged list, a detail and an edit saved through the modified-items
 * tracker read back, and that a contact with no name is refused with a validation error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.SAL;
using Xunit;

namespace NorvoNo.Tests
{
	/// <summary>The app's own API code against the CRM replacement, with the services the app registers at its start.</summary>
	[Collection(AppCollection.Name)]
	public class CrmApiTests
	{
		/// <summary>
		/// The object type passed to every detail, edit and save call below.
		/// </summary>
		static readonly FullObjectType Contact = new FullObjectType("CONTACT");

		/// <summary>
		/// Single throws unless the sign-in returns exactly one user entry; that entry's ApiKey
		/// must parse as a Guid, which is the key every API call takes.
		/// </summary>
		static Guid SignIn()
		{
			var auth = AlrivanAPI.Signin(new Signin { Email = "alice@example.com", Password = "alice-pass" });
			return Guid.Parse(auth.UserInfos.Single().ApiKey);
		}

		/// <summary>
		/// Flattens sections, then render items, then fields, so an assertion can find a field
		/// whatever section it sits in.
		/// </summary>
		static IEnumerable<EntityField> Fields(Detail detail) =>
			detail.DETAIL_TAB_INFO.SECTIONS.SelectMany(s => s.RENDER_ITEMS).SelectMany(i => i.FIELDS);

		[Fact]
		public void SignInChecksThePasswordAndTheKeyReadsTheAccount()
		{
			Assert.Equal("invalid_credentials", AlrivanAPI.Signin(new Signin { Email = "alice@example.com", Password = "wrong" }).Status);

			var key = SignIn();
			var authorized = false;
			var account = AlrivanAPI.GetAccountInfo(key, ref authorized);
			Assert.True(authorized);
			Assert.Equal("alice@example.com", account.USER.EMAIL_ADDRESS);

			// Starts as true, so the assertion proves the call itself set it to false for a key
			// that was never issued.
			var unknownKeyAuthorized = true;
			AlrivanAPI.GetAccountInfo(Guid.NewGuid(), ref unknownKeyAuthorized);
			Assert.False(unknownKeyAuthorized);
		}

		[Fact]
		public void ListDetailEditAndSaveGoThroughTheAppsReaders()
		{
			var key = SignIn();
			var headers = new APIResponseHeaders();
			var rows = API.GetRecordList<ListHeader>(key, new APICollectionParameters
				{ ObjectName = "CONTACT", Skip = 0, Top = 2, CountTotal = true, FilterViewId = "ALL", SortFieldName = "LAST_NAME", SortDirection = "asc" }, headers);
			Assert.Equal(2, rows.Count);
			Assert.True(headers.TotalCount > 2);
			// Compares the last word of each title, the last name, by ordinal, so the two rows
			// must come back in ascending last-name order.
			Assert.True(string.CompareOrdinal(rows[0].TITLE.STRING_VALUE.Split(' ').Last(), rows[1].TITLE.STRING_VALUE.Split(' ').Last()) <= 0);

			var id = rows[0].ID;
			Assert.Contains(Fields(API.GetDetails(key, Contact, id, true, true)), f => f.FIELD_ID == "LAST_NAME");

			var edit = API.GetEdit(key, Contact, id);
			var tracker = new ModifiedRenderItemsTracker();
			// Only the two render items later passed to AddModified are expected in the fields
			// that GetModifiedAsEditFields returns.
			tracker.SetEditLayout(edit, false);
			var items = edit.SECTIONS.SelectMany(s => s.RENDER_ITEMS).ToDictionary(i => i.RENDER_ITEM_ID);
			items["TITLE"].FIELDS[0].STRING_VALUE = "Head of purchasing";
			// The newline checks that multi-line text survives the save and the detail read.
			items["BACKGROUND"].FIELDS[0].STRING_VALUE = "Met at the fair.\nWants a trial.";
			tracker.AddModified(items["TITLE"]);
			tracker.AddModified(items["BACKGROUND"]);
			var fields = tracker.GetModifiedAsEditFields();
			// The record's id is added by hand as a RECORD_ID field carrying a decimal value,
			// alongside the tracked fields, for the PUT.
			fields.Add(new EditField { FIELD_ID = "RECORD_ID", DECIMAL_VALUE = id });
			API.SaveEdit(key, Contact, HttpMethod.Put, fields);

			var saved = Fields(API.GetDetails(key, Contact, id, true, true)).ToList();
			Assert.Contains(saved, f => f.FIELD_ID == "TITLE" && f.STRING_VALUE == "Head of purchasing");
			Assert.Contains(saved, f => f.FIELD_ID == "BACKGROUND" && f.STRING_VALUE == "Met at the fair.\nWants a trial.");
		}

		[Fact]
		public void ARequiredFieldLeftEmptyComesBackAsTheAppsValidationError()
		{
			var key = SignIn();
			// A POST with only a title creates a contact with neither name part.
			var error = Assert.Throws<ValidationException>(() => API.SaveEdit(key, Contact, HttpMethod.Post,
				new List<EditField> { new EditField { FIELD_ID = "TITLE", STRING_VALUE = "Buyer" } }));
			Assert.Contains(error.ValidationResults, r => r.FIELD_NAME == "FULL_NAME"); // a first or a last name is enough; neither is refused
		}
	}
}
