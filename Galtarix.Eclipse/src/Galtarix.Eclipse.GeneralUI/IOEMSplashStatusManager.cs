/*
 * Contract to show and close a splash screen and to set its status text.
 */
namespace Galtarix.Eclipse.GeneralUI
{
	public interface IOEMSplashStatusManager
	{
		void Show();

		void Close();

		void SetStatusText(string statusText);
	}
}
