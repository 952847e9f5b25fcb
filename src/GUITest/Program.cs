namespace GUITest
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Starts GUITest with its one window.
	/// </summary>
	public class Program
	{
		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new GDBGHiddenForm());
		}
	}
}
