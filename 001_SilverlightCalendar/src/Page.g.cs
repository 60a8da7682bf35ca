// Written by hand in the form of the partial class that the build generates from Page.xaml.

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace SilverlightCalendar {
	public partial class MainPage : UserControl {

		internal Storyboard ColorBoxAnimation1;

		internal Storyboard ColorBoxAnimation2;

		internal Storyboard MainBgStoryboard;

		internal ColorAnimation MainBgColorAnimation;

		internal TextBlock ScreenTextBlock;

		internal Canvas CalendarDaysContainer;

		internal Canvas BackgroundSelectContainer;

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
			System.Windows.Application.LoadComponent(this, new System.Uri("/SilverlightCalendar;component/Page.xaml", System.UriKind.Relative));
			this.ColorBoxAnimation1 = ((Storyboard)(this.FindName("ColorBoxAnimation1")));
			this.ColorBoxAnimation2 = ((Storyboard)(this.FindName("ColorBoxAnimation2")));
			this.MainBgStoryboard = ((Storyboard)(this.FindName("MainBgStoryboard")));
			this.MainBgColorAnimation = ((ColorAnimation)(this.FindName("MainBgColorAnimation")));
			this.ScreenTextBlock = ((TextBlock)(this.FindName("ScreenTextBlock")));
			this.CalendarDaysContainer = ((Canvas)(this.FindName("CalendarDaysContainer")));
			this.BackgroundSelectContainer = ((Canvas)(this.FindName("BackgroundSelectContainer")));
		}
	}
}
