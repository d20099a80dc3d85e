/*
 * Builds an edit page for an object of one type, filled in from an existing object of another
 * type. The model comes from the conversion API call, and the form gets a highlighted HTML notice
 * at its top. Saving adds fields that name the source object. After a successful save, a reload
 * message for the source object is sent.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using Xamarin.Forms;
using NorvoNo.BL;
using NorvoNo.Glider;

namespace NorvoNo
{
    public class EditConvertToPage : EditPage
	{
		FullObjectType toFullObjectType;

		FullObjectType fromFullObjectType;

		long fromObjectId;

		public EditConvertToPage(FullObjectType fromFullObjectType, long fromObjectId, FullObjectType toFullObjectType, Edit editModel = null)
			: base(new EditOptions(toFullObjectType, 0L) { NavigateToDetailsWhenDone = true }, editModel)
		{
			this.toFullObjectType = toFullObjectType;
			this.fromObjectId = fromObjectId;
			this.fromFullObjectType = fromFullObjectType;
		}

		protected override Edit DownloadModel()
		{
			return API.GetEditConvertTo(AlrivanServices.UserSettings.ApiKey, fromFullObjectType, fromObjectId, toFullObjectType);
		}

		protected override void OnContentViewsCreated(StackLayout contentStackLayout)
		{
			base.OnContentViewsCreated(contentStackLayout);

			IList<View> items = contentStackLayout.Children;

			items.Insert(0, new Frame()
			{
				BorderColor = Color.FromHex("#f0c36d"),
				BackgroundColor = Color.FromHex("#f9edbe"),
				Padding = 4,
				HasShadow = false,
				Margin = 2,
				Content =
					new Label() { FontSize = 14, TextColor = Color.Black, Text = EditModel.TOP_MESSAGE, TextType = TextType.Html }
			});
		}

		protected override Detail SaveFields(List<EditField> fields)
		{
			fields.Add(new EditField() { FIELD_ID = "CONVERT_FROM_ENTITY", BOOLEAN_VALUE = true });
			// The source type name and id travel on a single field, in its string value and its
			// decimal value.
			fields.Add(new EditField() { FIELD_ID = "RELATED_ENTITY_ID", STRING_VALUE = fromFullObjectType.ObjectName, DECIMAL_VALUE = fromObjectId });
			return base.SaveFields(fields);
		}

		protected override void OnDoneSuccess()
		{
			base.OnDoneSuccess();
			// The reload targets the source object and type, not the object that was just saved.
			MessagingCenter.Send(ReloadOptions.Create(fromFullObjectType, fromObjectId, null), "Messaging_ScreenChanged");
		}
	}
}
