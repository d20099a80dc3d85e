/*
 * View navigator that can also navigate to a main menu preset entry.
 */
namespace NorvoNo.Presentation
{
	public interface IMainViewNavigator : IViewNavigator
	{
		void NavigateToPreset(MainMenuEntry entry);
	}
}
