/*
 * Sets up a macro picker screen with a localized title, the flat list as default, a separate
 * search list model and search as the feature passed to SetFeatures.
 */
using NorvoNo.Screens;

namespace NorvoNo.ViewModels
{
	public class SupportMacroPickerListScreenViewModel : ListScreenViewModel<BL.ListHeader>
	{
		public SupportMacroPickerListScreenViewModel()
		{
			Title = ResourceName.Macros.ToLocalized();
			UseFullObjectTypeForTitle = false;
			DefaultListModel = new SupportMacroFlatListModel();
			SearchListModel = new SupportMacroSearchListModel();
			SetFeatures(ListScreenFeature.Search);
			FullObjectType = new FullObjectType("SupportMacro");
		}
	}
}
