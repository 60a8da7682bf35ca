// Written by hand in the form of the partial class that the build generates from App.xaml.

using System;
using System.Windows;

namespace SilverlightCalendar {
	public partial class App : Application {

		private bool _contentLoaded;
		
		/// <summary>
		/// InitializeComponent
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void InitializeComponent() {
			if (_contentLoaded) {
				return;
			}
			_contentLoaded = true;
			System.Windows.Application.LoadComponent(this, new System.Uri("/SilverlightCalendar;component/App.xaml", System.UriKind.Relative));
		}
	}
}
